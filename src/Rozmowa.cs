/*
 * Runs an NPC conversation as a chain of Dymek bubbles on dialog panels taken from the Player
 * object. A coroutine allows talking only while one of the ids tasks is in g.mz.zd.obecneZadania,
 * or always when ids is empty, and keeps a pulsing exclamation mark over the NPC meanwhile. An
 * interaction press locks the player and shows Ds. Update then follows d1 or d2 when b1a or b2a
 * becomes active, or runs a plain bubble's Kod through handlerKodow and advances it on Enter or
 * Space. A final bubble hides the panels, unlocks the player and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Rozmowa : MonoBehaviour
{
    /// <summary>
    /// Name written into the name plate each time a bubble is shown.
    /// </summary>
    public string imie="Nieznajomy";
    /// <summary>
    /// Task numbers that make this NPC talkable while any of them is current; left empty, the NPC
    /// can always be talked to.
    /// </summary>
    public int[] ids;
    private Interakcja i;
    [HideInInspector] private bool wo1, wo2;
    private GameObject dymekZO, dymekBO;
    private Text tekst;
    private Button b1, b2;
    private Text tekstBO;
    private Image postacDialog;
    private GameObject b1a, b2a;
    /// <summary>
    /// Bubble now on screen; bubble input in Update is handled only while it is non-null, and the
    /// final bubble sets it back to null.
    /// </summary>
    private Dymek obecnyDymek;
    public Dymek Ds;
    private SpriteRenderer sp, sr;
    private bool czyTrwaRozmowa;
    /// <summary>
    /// Set from the bubble being acted on; ZaladujLvl and ZaladujQuiz on the same object read it
    /// and reset it to empty after acting on "load", "lst" or "ls".
    /// </summary>
    public string obecnyKod;
    private Gracz_TopDown g;
    /// <summary>
    /// Clone of the "Wykrzyknik" object, parented to this NPC while a matching task is current; sr
    /// holds its SpriteRenderer.
    /// </summary>
    private GameObject wyk;
    private GameObject imieRozmowcy;
    public GameObject wykrzyknik;
    private Canvas c;
    private Text t;
    /// <summary>
    /// Starts false and is kept up to date by sprawdzMozliwoscRozmowy; Start sets it true for an
    /// empty ids.
    /// </summary>
    private bool czyMoznaRozmawiac = false;
    // Start is called before the first frame update
    void Start()
    {
        i = gameObject.GetComponent<Interakcja>();
        if(ids.Length == 0) {
            czyMoznaRozmawiac = true;
        }
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        // The coroutine runs its first check at once, up to its first yield, so g has to be
        // assigned before this line.
        StartCoroutine(sprawdzMozliwoscRozmowy());
        // Every NPC copies the same references, so all conversations share one set of panels,
        // buttons and portrait.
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
        if(sp == null) {
            // Falls back to the first SpriteRenderer among the children; Update copies its sprite
            // into the portrait.
            sp = gameObject.GetComponentsInChildren<SpriteRenderer>()[0];
        }
        t = g.tekst_podpowiedz;
        c = g.podpowiedzi;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, both option markers are switched off every frame, before they are checked
        // below, so a button press cannot move the dialog on.
        if(czyRozmowaJestPauzowana == true) {
            b1a.SetActive(false);
            b2a.SetActive(false);
        }
        // i.czyGracz is cleared after the hint is requested, so the hint is asked for again only
        // when the flag is set anew.
        if (i.czyGracz && czyMoznaRozmawiac)
        {
            g.tekpod = "Kliknij E, aby porozmawiać";
            g.czypokazacpodpowiedz = true;
            i.czyGracz = false;
        }
        // Clearing both flags every frame while talking is off keeps a press made then from
        // opening the dialog later.
        if (czyMoznaRozmawiac == false)
        {
            i.e = false;
            i.czyGracz = false;
        }
        // Pulses the mark with s = sin(2t): brightness s/4 + 0.75 stays in 0.5 to 1.0 and height
        // (s+1)/4 + 1.1 in 1.1 to 1.6, e.g. at s = 0 the values are 0.75 and 1.35. This overrides
        // the 1.2 height set when the mark is made.
        if (ids.Length != 0 && wyk != null)
        {
            sr.color = new Color(Mathf.Sin(Time.fixedTime * 2) / 4 + 0.5f + 0.25f, Mathf.Sin(Time.fixedTime * 2) / 4 + 0.5f + 0.25f, Mathf.Sin(Time.fixedTime * 2) / 4 + 0.5f + 0.25f);
            sr.transform.localPosition = new Vector3(0f, (Mathf.Sin(Time.fixedTime * 2) + 1)/ 4 + 0.5f + 0.6f,0f);
        }
        if (i.e && czyMoznaRozmawiac)
        {
            // The mark is destroyed when talk starts; the coroutine recreates it on a later check
            // while the task is still current and the player is no longer blocked.
            Destroy(wyk);
            Zapis z = Zapisywacz.Wczytaj();
            Zapisywacz.Zapisz(z);
            
            rozmowa();
            i.e = false;
        }
        if(obecnyDymek != null)
        {
            // An active b1a means the first option was chosen: the dialog follows d1 and the
            // marker is switched off so one activation counts once. handlerKodow is not run for
            // option bubbles.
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
                // Enter, keypad Enter or Space move on only from a bubble without options and only
                // while not paused.
                if (!czyRozmowaJestPauzowana && !obecnyDymek.czyDymekMaOpcje)
                {
                    obecnyKod = obecnyDymek.Kod;
                    // handlerKodow returns true when an "if" code has already shown a branch
                    // bubble; the normal advance is then skipped.
                    if (!handlerKodow(obecnyKod))
                    {
                        if (obecnyDymek.czyToDymekKoncowy)
                        {
                            dymekZO.SetActive(false);
                            dymekBO.SetActive(false);
                            postacDialog.gameObject.SetActive(false);
                            imieRozmowcy.SetActive(false);
                            // Ending order matters: the UI is hidden and the player unlocked
                            // before obecnyDymek is cleared, and the state is saved last.
                            czyTrwaRozmowa = false;
                            g.blokGracza = false;
                            obecnyDymek = null;
                            g.ZapiszPostac();
                            Debug.Log("graczUwolniony");
                        }
                        else
                        {
                            // A plain bubble that is not final always continues to d1.
                            generujDymek(obecnyDymek.d1);
                        }
                    }
                }
            }
            // The portrait copies the NPC's current sprite every frame of the talk, so sprite
            // changes show in it.
            if(czyTrwaRozmowa == true && sp != null)
            {
                postacDialog.sprite = sp.sprite;
            }
        }
        
    }
    void rozmowa()
    {
        Debug.Log("graczZatrzymany");
        // Emptied so that a code left from an earlier talk does not stay visible to readers;
        // generujDymek does not set it, so the log prints just "000".
        obecnyKod = "";
        generujDymek(Ds);
        Debug.Log(obecnyKod + "000");
        czyTrwaRozmowa = true;
        // While blokGracza is true the coroutine skips its checks, so the mark and the talk
        // permission stay as they are until the talk ends.
        g.blokGracza = true;
    }
    /// <summary>
    /// Hides both panels, then shows either the option panel, with the text and both button labels,
    /// or the plain panel. "&lt;br&gt;" markers in the text become line breaks, and the portrait
    /// and name plate are shown for both kinds.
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
        // Kod grammar: actions joined by '&', parts of one action by '|'. For example
        // "add|zadanie|5&mark|zadanie|3" adds task 5, then completes task 3, in that order. An
        // empty Kod splits into one empty action that matches no case.
        string[] kody = kod.Split('&'); //podział na poszczególne kody
        foreach (string pojedynczyKod in kody)
        {
            string[] skladowe = pojedynczyKod.Split('|'); //podział na    ewentualne składowe kodu
            // An action with an unknown first part is ignored and the loop goes on to the next
            // one.
            switch (skladowe[0])
            {
                case "if": //1) Jeżeli|a zostanie spełnione to wykonaj c. W przeciwnym wypadku wykonaj c lub b
                    {
                        // A known condition shows d1 when it holds and d2 when it does not, then
                        // returns true at once, so any '&' actions after it are not run. An
                        // unknown condition falls through to the next action.
                        switch (skladowe[1])
                        {
                            case "quiz":
                                // "if|quiz|2|5" shows d1 when the saved quizy[2] is at least 5,
                                // and d2 otherwise.
                                if (Zapisywacz.Wczytaj().quizy[int.Parse(skladowe[2])] >= int.Parse(skladowe[3]))
                                {
                                    generujDymek(obecnyDymek.d1);
                                }
                                else
                                {
                                    generujDymek(obecnyDymek.d2);
                                }
                                return true;
                            case "item"://a) Posiadanie przedmiotu o wskazanym indeksie. skladowe[2]
                                if (g.mz.eq.ekwipunek[int.Parse(skladowe[2])])
                                {
                                    generujDymek(obecnyDymek.d1);
                                }
                                else
                                {
                                    generujDymek(obecnyDymek.d2);
                                }
                                return true;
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
                                        return true;
                                    case "robione"://c) Czy jest obecnie wykonywane zadanie o wskazanym indeksie? skladowe[3]
                                        // d1 is shown if the task number appears anywhere in
                                        // obecneZadania, and d2 if the whole list holds no match.
                                        for(int i=0;i<g.mz.zd.obecneZadania.Count;i++)
                                        {
                                            if(g.mz.zd.obecneZadania[i] == int.Parse(skladowe[3]))
                                            {
                                                generujDymek(obecnyDymek.d1);
                                                return true;
                                            }
                                        }
                                        generujDymek(obecnyDymek.d2);
                                        return true;
                                }
                                break;
                        }
                        break;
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
                                // "add|zadanie|7" adds task 7 only when it is not already current,
                                // so the list holds no duplicates from this action.
                                bool czyDodawac=true;
                                for (int i = 0; i < g.mz.zd.obecneZadania.Count; i++)
                                {
                                    if(g.mz.zd.obecneZadania[i] == int.Parse(skladowe[2]))
                                    {
                                        czyDodawac = false;
                                    }
                                }
                                if (czyDodawac == false)
                                {
                                    break;
                                }
                                    g.mz.zd.obecneZadania.Add(int.Parse(skladowe[2]));
                                break;
                            }
                        }
                    break;
                }
                    case "mark":
                        {
                            switch (skladowe[1])
                            {
                                case "zadanie": //3) Oznacz jako wykonane o wskazanym indeksie
                                    {
                                        // Removes the task from obecneZadania and then sets its
                                        // completion flag, whether or not it was current.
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
                            }
                            break;
                        }
                    case "off": // 4) Wyłącza obiekt z scenie
                        {
                            switch (skladowe[1])
                            {
                                case "objekt":
                                    {
                                        // "off|objekt|Tag" deactivates the object found by that
                                        // tag.
                                        GameObject.FindGameObjectWithTag(skladowe[2]).SetActive(false);
                                        break;
                                    }
                            }
                            break;
                        }
                    case "pierwszyraz": // 5) jeżeli npc porozmawiano po raz pierwszy to pojawia się magia
                        {
                            // "pierwszyraz|Tag" switches on the first child of the tagged object
                            // for one second through czekaj.
                            StartCoroutine(czekaj(skladowe[1]));
                            break;
                        }
                    case "set": // 6) ustawianie wartości dodatkowych
                        {
                            switch (skladowe[1])
                            {
                                case "dd":
                                {
                                    // "set|dd|4|t" sets dodatkoweDane[4] to true and "f" sets it
                                    // to false. Any other last part leaves the value unchanged,
                                    // but the save is still written back and logged.
                                    Zapis z = Zapisywacz.Wczytaj();
                                    if (skladowe[3] == "t")
                                    {
                                        z.dodatkoweDane[int.Parse(skladowe[2])] = true;
                                    }
                                    else if (skladowe[3] == "f")
                                    {
                                        z.dodatkoweDane[int.Parse(skladowe[2])] = false;
                                    }
                                    Zapisywacz.Zapisz(z);
                                    Debug.Log("Ustawiono " + skladowe[2] + " na " + z.dodatkoweDane[int.Parse(skladowe[2])]);
                                    break;
                                }
                            }
                            break;
                        }
                    case "pauza": // n) pausuj rozmowe
                        {
                            // Only PauzujRozmowe can clear this flag; until then Enter, Space and
                            // the option markers do nothing.
                            czyRozmowaJestPauzowana = true;
                            break;
                        }
            }
        }
        // False means the bubble was not redirected, so the caller ends the talk or moves on to
        // d1.
        return false;
    }
    IEnumerator czekaj(string a)
    {
        GameObject.FindGameObjectWithTag(a).transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        GameObject.FindGameObjectWithTag(a).transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// When ids is empty the coroutine ends at once and talking stays allowed as Start set it.
    /// Otherwise, once a second while the player is not blocked, it looks for the first ids entry
    /// that is current: on a match it recreates the mark and allows talking, and with no match it
    /// removes the mark and forbids talking.
    /// </summary>
    IEnumerator sprawdzMozliwoscRozmowy()
    {
        if (ids.Length != 0)
        {
            while (true)
            {
                if (g.blokGracza == false)
                {
                    bool znaleziono = false;
                    for (int i = 0; i < ids.Length && !znaleziono; i++)
                    {
                        for (int j = 0; j < g.mz.zd.obecneZadania.Count; j++)
                        {
                            if (ids[i] == g.mz.zd.obecneZadania[j])
                            {
                                // The old mark is destroyed before cloning, so at most one mark
                                // exists on each check.
                                Destroy(wyk);
                                wyk = Instantiate(GameObject.Find("Wykrzyknik"));
                                wyk.transform.parent = transform;
                                wyk.transform.localPosition = new Vector3(0f, 1.2f, 0f);
                                wyk.GetComponent<SpriteRenderer>().enabled = true;
                                sr = wyk.GetComponent<SpriteRenderer>();
                                czyMoznaRozmawiac = true;
                                znaleziono = true;
                                // Breaking here and setting znaleziono end both loops at the first
                                // match.
                                break;
                            }
                        }
                    }
                    if (!znaleziono)
                    {
                        Destroy(wyk);
                        czyMoznaRozmawiac = false;
                    }
                }
                yield return new WaitForSeconds(1f);
            }
        }
    }
    /// <summary>
    /// Set by a "pauza" code or by PauzujRozmowe; only PauzujRozmowe(false) clears it.
    /// </summary>
    private bool czyRozmowaJestPauzowana = false;
    public void PauzujRozmowe(bool b)
    {
        czyRozmowaJestPauzowana = b;
    }
}
