/*
 * Logs "E" once per E press on the linked Interakcja, then clears its flag.
 */
using UnityEngine;

public class InterakcjaTest : MonoBehaviour
{
    public Interakcja i;
    void Update()
    {
        if (i.e)
        {
            Debug.Log("E");
            i.e = false;
        }
    }
}
