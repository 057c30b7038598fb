using UnityEngine;

/// <summary>
/// Shows doPokazania when the interactable is used.
/// </summary>
public class Pokazywacz : MonoBehaviour
{
    public GameObject doPokazania;
    private Interakcja i;
    // Use this for initialization
    void Start()
    {
        i = gameObject.GetComponent<Interakcja>();
    }

    // Update is called once per frame
    void Update()
    {
        if (i.e)
        {
            doPokazania.SetActive(true);
            i.e = false;
        }
    }
}
