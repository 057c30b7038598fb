/*
 * Plays a Dymek bubble chain on panels assigned in the inspector. The interaction flag shows Ds,
 * an active b1a or b2a picks d1 or d2, and Enter or keypad Enter moves plain bubbles along d1. No
 * Kod actions are run and the player is not locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rozmowa2 : MonoBehaviour
{
    private Interakcja i;
    [HideInInspector] private bool wo1, wo2;
    public GameObject dymekZO, dymekBO;
    public Text tekst;
    public Button b1, b2;
    public Text tekstBO;
    private Dymek obecnyDymek;
    public Dymek Ds;
    public GameObject b1a,b2a;
    public string obecnyKod;
    // Start is called before the first frame update
    void Start()
    {
        i = gameObject.GetComponent<Interakcja>();
    }

    // Update is called once per frame
    void Update()
    {
        if (i.e)
        {
            rozmowa();
            // The flag is cleared here so one press opens Ds once.
            i.e = false;
        }
        if (b1a.active)
        {
            obecnyKod = obecnyDymek.Kod;
            generujDymek(obecnyDymek.d1);
            // Each marker is switched off after use so one activation follows one branch.
            b1a.SetActive(false);
        }
        if (b2a.active)
        {
            obecnyKod = obecnyDymek.Kod;
            generujDymek(obecnyDymek.d2);
            b2a.SetActive(false);
        }
        // Bubbles with options ignore Enter; only the markers move on from them.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (obecnyDymek != null && !obecnyDymek.czyDymekMaOpcje)
            {
                obecnyKod = obecnyDymek.Kod;
                // The final bubble only hides the panels; obecnyDymek stays set, so Enter keeps
                // acting on it.
                if (obecnyDymek.czyToDymekKoncowy == true)
                {
                    dymekZO.SetActive(false);
                    dymekBO.SetActive(false);
                    Debug.Log("graczUwolniony");
                }
                else
                {
                    generujDymek(obecnyDymek.d1);
                }
            }
        }
    }
    void rozmowa()
    {
        Debug.Log("graczZatrzymany");
        generujDymek(Ds);
        
    }
    /// <summary>
    /// Leaves only one of the two panels visible: the option panel with the text and both button
    /// labels, or the plain panel. Text is shown as written, without "&lt;br&gt;" replacement.
    /// </summary>
    void generujDymek(Dymek d)
    {
        dymekZO.SetActive(false);
        dymekBO.SetActive(false);
        obecnyDymek = d;
        if (d.czyDymekMaOpcje)
        {
            tekst.text = d.tekst;
            b1.GetComponentInChildren<Text>().text = d.no1;
            b2.GetComponentInChildren<Text>().text = d.no2;
            dymekZO.SetActive(true);
        }
        else
        {
            tekstBO.text = d.tekst;
            dymekBO.SetActive(true);
        }
    }
}
