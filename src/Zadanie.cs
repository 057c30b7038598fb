using UnityEngine;

[CreateAssetMenu(fileName = "noweZadanie", menuName = "Zadanie")]
public class Zadanie : ScriptableObject
{
    public string nazwa;
    public string opis;
    /// <summary>
    /// The quest that replaces this one once it is done; a negative id ends the chain.
    /// </summary>
    public int nastepneZadanie = -1;
}
