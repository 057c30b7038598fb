/*
 * Checks a rotation puzzle every frame: each button in pola must have its rounded z rotation equal
 * to the matching entry of stopnie. When all match, it shows dopokazania, gives each tile a solved
 * sprite chosen by its tag (s[0] to s[3] for IBlock, LBlock, XBlock, TBlock) and sets the
 * background to s[4].
 */
using UnityEngine;
using UnityEngine.UI;

public class Hydraulik : MonoBehaviour
{
    public int[] stopnie;
    public Button[] pola;
    private Gracz_TopDown g;
    private Interakcja i;
    public GameObject h;
    public Sprite[] s;
    public Image tlo;
    public GameObject dopokazania;

    // Use this for initialization
    void Start()
    {
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Starts true and any mismatch clears it, so an empty pola counts as solved at once.
        bool czyUlozone = true;
        for (int i = 0; i < pola.Length; i++)
        {
            // Rounded because euler angles carry float error, and taken mod 360 so an angle just
            // below 360 matches 0; stopnie must use the 0 to 359 range Unity reports.
            if  (Mathf.Round(pola[i].GetComponent<RectTransform> ().rotation.eulerAngles.z) % 360 != stopnie[i])
            {
                Debug.Log("nie dziala dziala!");
                czyUlozone = false;
            }
        }
        // Runs again on every frame while solved, reapplying the same sprites.
        if(czyUlozone)
        {
            Debug.Log("Dziala dziala!");
            dopokazania.SetActive(true);
            for (int i = 0; i < pola.Length; i++)
            {
                if (Mathf.Round(pola[i].GetComponent<RectTransform>().rotation.eulerAngles.z) % 360 == stopnie[i] && pola[i].tag == "IBlock")
                {
                    pola[i].image.sprite = s[0];
                }
                if (Mathf.Round(pola[i].GetComponent<RectTransform>().rotation.eulerAngles.z) % 360 == stopnie[i] && pola[i].tag == "LBlock")
                {
                    pola[i].image.sprite = s[1];
                }
                if (Mathf.Round(pola[i].GetComponent<RectTransform>().rotation.eulerAngles.z) % 360 == stopnie[i] && pola[i].tag == "XBlock")
                {
                    pola[i].image.sprite = s[2];
                }
                if (Mathf.Round(pola[i].GetComponent<RectTransform>().rotation.eulerAngles.z) % 360 == stopnie[i] && pola[i].tag == "TBlock")
                {
                    pola[i].image.sprite = s[3];
                }
            }
            tlo.sprite = s[4];
        }
    }
}
