/*
 * References to the name and description texts and the button PokażPanel fills in.
 */
using UnityEngine;
using UnityEngine.UI;

public class PContainer : MonoBehaviour
{
    public Text nazwa;
    public Text opis;
    public GameObject przycisk;
}
