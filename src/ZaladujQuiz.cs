using UnityEngine;

/// <summary>
/// Sets the static path to this object's quiz file before loading the "Quiz" scene; the static
/// value carries across the scene load. It needs a ZaladujLvl on the same object.
/// </summary>
public class ZaladujQuiz : MonoBehaviour
{
    public string sciezkaJsona;
    public static string path;
    public bool czyPrzyInterakcji;
    private ZaladujLvl zl;
    private Rozmowa r;
    private Interakcja i;
    // Start is called before the first frame update
    void Start()
    {
        if (czyPrzyInterakcji)
        {
            i = gameObject.GetComponent<Interakcja>();
        }
        r = gameObject.GetComponent<Rozmowa>();
        zl = gameObject.GetComponent<ZaladujLvl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (czyPrzyInterakcji && i.e)
        {
            i.e = false;
            path = sciezkaJsona;
            zl.Zaladuj_level("Quiz");
        }
        // The code is cleared once acted on, as "load" is in ZaladujLvl.
        if (r != null && r.obecnyKod == "ls")
        {
            r.obecnyKod = "";
            Debug.Log("00221");
            path = sciezkaJsona;
            zl.Zaladuj_level("Quiz");
        }
    }
}
