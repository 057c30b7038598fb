/*
 * Shows DoPokazania once wykonaneZadania entries 32, 29 and 20 are all true, checked once a second
 * by a coroutine that Start begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KoniecGry : MonoBehaviour
{
    public GameObject DoPokazania;
    private Gracz_TopDown g;
    // Start is called before the first frame update
    void Start()
    {
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        StartCoroutine(check());
    }

    IEnumerator check()
    {
        while (true)
        {
            if (g.mz.zd.wykonaneZadania[32] && g.mz.zd.wykonaneZadania[29] && g.mz.zd.wykonaneZadania[20])
            {
                DoPokazania.SetActive(true);
                // Leaving the loop ends the coroutine, so the object is shown once and the polling
                // stops.
                break;
            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
    }
}
