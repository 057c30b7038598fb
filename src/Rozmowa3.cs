/*
 * Runs the same kind of bubble-chain conversation as Rozmowa, with panels taken from the Player
 * object, but talking is always allowed. When id is non-negative and the save's porozmawiano[id]
 * is false, Start adds a pulsing exclamation mark; the first talk removes it and stores the flag.
 * handlerKodow treats the whole Kod as one action, with only "if", "add" and "mark" handled, and
 * there is no pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rozmowa3 : MonoBehaviour
{
    /// <summary>
    /// Index into the save's porozmawiano; a negative value turns off the exclamation mark and the
    /// talk tracking.
    /// </summary>
    public int id = -1;
    public string imie="Nieznajomy" ;
    private Interakcja i;
    [HideInInspector] private bool wo1, wo2;
    private GameObject dymekZO, dymekBO;
    private Text tekst;
    private Button b1, b2;
    private Text tekstBO;
    private Image postacDialog;
    private GameObject b1a, b2a;
    private Dymek obecnyDymek;
    public Dymek Ds;
    private SpriteRenderer sp, sr;
    private bool czyTrwaRozmowa;
    public string obecnyKod;
    private Gracz_TopDown g;
    private GameObject wyk;
    private GameObject imieRozmowcy;
    public GameObject wykrzyknik;
    private Canvas c;
    private Text t;
    // Start is called before the first frame update
    void Start()
    {
        i = gameObject.GetComponent<Interakcja>();
        // The mark is made once, from the saved flag read at scene start, and is not recreated
        // during the scene.
        if (id >= 0 && !Zapisywacz.Wczytaj().porozmawiano[id])
        {
            wyk = Instantiate(GameObject.Find("Wykrzyknik"));
            wyk.transform.parent = transform;
            wyk.transform.localPosition = new Vector3(0f, 1.2f, 0f);
            wyk.GetComponent<SpriteRenderer>().enabled = true;
            sr = wyk.GetComponent<SpriteRenderer>();
        }
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        dymekZO = g.dymekZO;
        dymekBO = g.dymekBO;
        tekst = g.tekst;
        tekstBO = g.tekstBO;
        b1 = g.b1;
        b2 = g.b2;
        b1a = g.b1a;
        b2a = g.b2a;
        postacDialog = g.postacDialog;
        imieRozmowcy = g.imieRozmowcy;
        sp = gameObject.GetComponent<SpriteRenderer>();
        if(sp == null)
        {
            sp = gameObject.GetComponentsInChildren<SpriteRenderer>()[0];
        }
        t = g.tekst_podpowiedz;
        c = g.podpowiedzi;
    }

    // Update is called once per frame
    void Update()
    {
        // The hint is requested whenever i.czyGracz is set, since talking here is never gated.
        if (i.czyGracz)
        {
            g.tekpod = "Kliknij E, aby porozmawiać";
            g.czypokazacpodpowiedz = true;
            i.czyGracz = false;
        }
        // Only y is animated, as (sin(2t)+1)/4 + 1.1, in the range 1.1 to 1.6; x and z keep their
        // current values. Brightness sin(2t)/4 + 0.75 stays in 0.5 to 1.0.
        if (id != -1 && wyk != null)
        {
            sr.color = new Color(Mathf.Sin(Time.fixedTime * 2) / 4 + 0.5f + 0.25f, Mathf.Sin(Time.fixedTime * 2) / 4 + 0.5f + 0.25f, Mathf.Sin(Time.fixedTime * 2) / 4 + 0.5f + 0.25f);
            sr.transform.localPosition = new Vector3(sr.transform.localPosition.x,(Mathf.Sin(Time.fixedTime * 2) + 1)/ 4 + 0.5f + 0.6f,sr.transform.localPosition.z);
        }
        // The talked-to flag is saved before the dialog opens, so after a reload Start finds
        // porozmawiano[id] true and adds no mark.
        if (i.e)
        {
            Destroy(wyk);
            Zapis z = Zapisywacz.Wczytaj();
            if(id >= 0)
            {
                z.porozmawiano[id] = true;
            }
            Zapisywacz.Zapisz(z);
            
            rozmowa();
            i.e = false;
        }
        if(obecnyDymek != null)
        {
            // An active marker picks d1 or d2 and is then switched off, so it counts once; no Kod
            // is run for option bubbles.
            if (b1a.active)
            {
                obecnyKod = obecnyDymek.Kod;
                generujDymek(obecnyDymek.d1);
                b1a.SetActive(false);
            }
            if (b2a.active)
            {
                obecnyKod = obecnyDymek.Kod;
                generujDymek(obecnyDymek.d2);
                b2a.SetActive(false);
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Space))
            {
                // Enter, keypad Enter or Space advance only bubbles without options; there is no
                // pause check here.
                if (!obecnyDymek.czyDymekMaOpcje)
                {
                    obecnyKod = obecnyDymek.Kod;
                    // A true result means the action already showed a bubble or must hold the
                    // current one, so the normal advance is skipped.
                    if (!handlerKodow(obecnyKod))
                    {
                        if (obecnyDymek.czyToDymekKoncowy)
                        {
                            dymekZO.SetActive(false);
                            dymekBO.SetActive(false);
                            postacDialog.gameObject.SetActive(false);
                            imieRozmowcy.SetActive(false);
                            // The panels are hidden and the player unlocked before obecnyDymek is
                            // cleared, and the save comes last.
                            czyTrwaRozmowa = false;
                            g.blokGracza = false;
                            obecnyDymek = null;
                            g.ZapiszPostac();
                            Debug.Log("graczUwolniony");
                        }
                        else
                        {
                            generujDymek(obecnyDymek.d1);
                        }
                    }
                }
            }
            // The portrait copies the NPC's current sprite each frame of the talk.
            if(czyTrwaRozmowa == true && sp != null)
            {
                postacDialog.sprite = sp.sprite;
            }
        }
        
    }
    void rozmowa()
    {
        Debug.Log("graczZatrzymany");
        generujDymek(Ds);
        // obecnyKod is not reset here and generujDymek does not set it, so the log shows the last
        // code followed by "000".
        Debug.Log(obecnyKod + "000");
        czyTrwaRozmowa = true;
        g.blokGracza = true;
    }
    /// <summary>
    /// Shows one panel, with the option text and both labels or with the plain text, and turns
    /// "&lt;br&gt;" into line breaks.
    /// </summary>
    void generujDymek(Dymek d)
    {
        dymekZO.SetActive(false);
        dymekBO.SetActive(false);
        obecnyDymek = d;
        if (d.czyDymekMaOpcje)
        {
            tekst.text = d.tekst.Replace("<br>", "\n");
            b1.GetComponentInChildren<Text>().text = d.no1;
            b2.GetComponentInChildren<Text>().text = d.no2;
            dymekZO.SetActive(true);
            postacDialog.gameObject.SetActive(true);
            imieRozmowcy.SetActive(true);
            imieRozmowcy.GetComponentInChildren<Text>().text = imie;
        }
        else
        {
            tekstBO.text = d.tekst.Replace("<br>", "\n");
            dymekBO.SetActive(true);
            postacDialog.gameObject.SetActive(true);
            imieRozmowcy.SetActive(true);
            imieRozmowcy.GetComponentInChildren<Text>().text = imie;
        }
    }
    bool handlerKodow(string kod) //Metoda obsługująca wykonywanie kodów dotyczących rozmów; zwraca czy modyfikuje ona dymek, z którego wywołana została
    {
        // The whole Kod is one action: it is split only on '|', never on '&'. An empty Kod matches
        // no case and returns false.
        string[] skladowe = kod.Split('|'); //podział na    ewentualne składowe kodu
        switch (skladowe[0])
        {
            case "if": //1) Jeżeli|a zostanie spełnione to wykonaj c. W przeciwnym wypadku wykonaj c lub b
                {
                        // Every "if" action returns true, even one with an unknown condition; that
                        // case shows no new bubble, so Enter leaves the current one in place.
                        switch (skladowe[1])
                        {
                            case "item"://a) Posiadanie przedmiotu o wskazanym indeksie. skladowe[2]
                                if (g.mz.eq.ekwipunek[int.Parse(skladowe[2])])
                                {
                                    generujDymek(obecnyDymek.d1);
                                }
                                else
                                {
                                    generujDymek(obecnyDymek.d2);
                                }
                                break;
                            case "zadanie":
                                switch (skladowe[2])
                                {
                                    case "wykonane": //b) Wykonanie zadania o wskazanym indeksie. skladowe[3]
                                        if (g.mz.zd.wykonaneZadania[int.Parse(skladowe[3])])
                                        {
                                            generujDymek(obecnyDymek.d1);
                                        }
                                        else
                                        {
                                            generujDymek(obecnyDymek.d2);
                                        }
                                        break;
                                    case "robione"://c) Czy jest obecnie wykonywane zadanie o wskazanym indeksie? skladowe[3]
                                        for (int i = 0; i < g.mz.zd.obecneZadania.Count; i++)
                                        {
                                            if (g.mz.zd.obecneZadania[i] == int.Parse(skladowe[3]))
                                            {
                                                generujDymek(obecnyDymek.d1);
                                                return true;
                                            }
                                        }
                                        generujDymek(obecnyDymek.d2);
                                        break;
                                }
                                break;
                            case "quiz":
                                // "if|quiz|1|3" shows d1 when the saved quizy[1] is at least 3,
                                // and d2 otherwise.
                                if(Zapisywacz.Wczytaj().quizy[int.Parse(skladowe[2])] >= int.Parse(skladowe[3]))
                                {
                                    generujDymek(obecnyDymek.d1);
                                } else
                                {
                                    generujDymek(obecnyDymek.d2);
                                }
                                return true;
                        }
                        return true;
                }
            case "add":
                {
                    switch (skladowe[1])
                    {
                        case "item": //2) Dodaj przedmiot o wskazanym indeksie.
                            {
                                g.mz.eq.ekwipunek[int.Parse(skladowe[2])] = true;
                                break;
                            }
                        case "zadanie": //3) Dodaj zadanie o wskazanym indeksie i powiąż do niego dymek, jeżeli go nie ma w pamięci
                            {
                                // A task already current returns false, which the caller handles
                                // like any other plain advance.
                                for (int i = 0; i < g.mz.zd.obecneZadania.Count; i++)
                                {
                                    if (g.mz.zd.obecneZadania[i] == int.Parse(skladowe[2]))
                                    {
                                        return false;
                                    }
                                }
                                g.mz.zd.obecneZadania.Add(int.Parse(skladowe[2]));
                                break;
                            }
                        default:
                            // An unknown "add" kind counts as handled, so the bubble is not
                            // advanced.
                            return true;
                    }
                    break;
                }
            case "mark":
                {
                    switch (skladowe[1])
                    {
                        case "zadanie": //3) Oznacz jako wykonane o wskazanym indeksie
                            {
                                    // Removes the task from obecneZadania and sets its completion
                                    // flag even if it was not current.
                                    for (int i = 0; i < g.mz.zd.obecneZadania.Count; i++)
                                    {
                                        if (g.mz.zd.obecneZadania[i] == int.Parse(skladowe[2]))
                                        {
                                            g.mz.zd.obecneZadania.RemoveAt(i);
                                        }
                                    }
                                    g.mz.zd.wykonaneZadania[int.Parse(skladowe[2])] = true;
                                break;
                            }
                        default:
                            // An unknown "mark" kind counts as handled and holds the bubble in
                            // place.
                            return true;
                    }
                    break;
                }
        }
        
        // Reached after "add" or "mark" actions and unknown first parts; the caller then ends the
        // talk or moves on to d1.
        return false;
    }
}
