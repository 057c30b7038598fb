/*
 * Holds an Ekwipunek reference and an integer id, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class idopisu : MonoBehaviour
{
    public Ekwipunek eq;
    public int id;
}
