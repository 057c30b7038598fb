/*
 * Holds current task numbers and 64-slot task and completion arrays indexed by task number.
 */
using System.Collections.Generic;
using UnityEngine;


public class MenedzerZadan : MonoBehaviour
{
    public List<int> obecneZadania;
    public Zadanie[] zadania = new Zadanie[64];
    public bool[] wykonaneZadania = new bool[64];
}
