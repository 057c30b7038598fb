/*
 * Rotates a tile by 90 degrees per call. Straight tiles wrap modulo 180, so they toggle between 0
 * and 90; other tiles cycle through four orientations.
 */
using UnityEngine;

public class hydraulik_guzik : MonoBehaviour
{


    public bool czyprosta;
    public void obrotkafelka()
    {
        if (czyprosta)
        {
            transform.rotation = Quaternion.Euler(0, 0, (transform.rotation.eulerAngles.z + 90f) % 180);
        }
        else
        {

            transform.rotation = Quaternion.Euler(0, 0, (transform.rotation.eulerAngles.z + 90f) % 360);
        }
    }
}
