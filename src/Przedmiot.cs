/*
 * Holds one item's name, description and picture as an asset, which MenedzerZegarka shows.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "nowyPrzedmiot", menuName = "Przedmiot")]
public class Przedmiot : ScriptableObject
{
    public string nazwa;
    public string opis;
    public Sprite obrazek;
}
