/*
 * Holds 32 ownership flags indexed by item id, plus an array of Przedmiot.
 */
using UnityEngine;

public class Ekwipunek : MonoBehaviour
{
    public bool[] ekwipunek = new bool[32];      // maksymalnie 32 przedmioty
    public Przedmiot[] przedmioty;
}
