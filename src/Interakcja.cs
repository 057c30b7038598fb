/*
 * Flags Gracz_TopDown raises: czyGracz when in range, e on an E press.
 */
using UnityEngine;

public class Interakcja : MonoBehaviour
{
    public bool czyGracz;
    public bool e;
}
