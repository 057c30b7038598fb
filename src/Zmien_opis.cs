/*
 * Writes its id into the watch manager's displayed item or task, then refreshes that view. Start
 * takes the manager from the Player.
 */
using UnityEngine;

public class Zmien_opis : MonoBehaviour
{
    public int id;

    MenedzerZegarka mz;
    private void Start()
    {
        mz = GameObject.Find("Player").GetComponent<Gracz_TopDown>().mz;
    }

    //DO ZMIANY W EKWIPUNKU
    public void zmienEq()
    {
        mz.wyswietlanyItemek = id;
        mz.refreshEq();
    }

    public void zmienZ()
    {
        mz.wyswietlaneZadanie = id;
        mz.refreshZad();
    }
}
