/*
 * Panel asset: name, description, target scene, and required item id, where -1 means none.
 */
using UnityEngine;


[CreateAssetMenu(fileName ="nowyPanel", menuName ="Panel")]
public class Panel : ScriptableObject
{
    public string nazwa;
    public string opis;
    public string scenaDocelowa;
    public int idPrzed = -1;
}
