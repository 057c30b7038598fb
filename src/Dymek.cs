/*
 * Asset for one node of a branching chain: a text, two strings paired with two next nodes, two
 * flags and a code.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "nowyDymek", menuName = "Rozmowa")]
public class Dymek : ScriptableObject
{
    public string tekst;
    public string no1;
    public string no2;
    public Dymek d1;
    public Dymek d2;
    public bool czyDymekMaOpcje = false;
    public bool czyToDymekKoncowy = false;
    public string Kod;
}
