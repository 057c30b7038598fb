/*
 * Builds the scene in code and then drives it. Zbuduj makes every object with the small helpers
 * below and hands the UI objects, the watch managers and the door panel to the components that use
 * them. Each object takes the handle of the scene that is active when it is made, and Host.Frame
 * destroys root objects of any other scene, so Host.Reset(Nazwa) must come before Zbuduj. Nothing
 * runs until Host.Frame calls Start and Update. IdzDo and Nacisnij set input and play the frames
 * that read it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for one scene, "HIST1": builds its objects and joins the game's classes as the
/// scene file would. The player starts at x = 0; the NPC Kowal stands at x = 3 and gives quest 1
/// "Znajdź klucz", the key (item 2) lies at x = 6, and the door at x = 9 is locked until the key is
/// owned. The example and the tests get the same scene from here.
/// </summary>
public class ScenaPrzykladowa
{
    /// <summary>
    /// This is the name Host.Reset makes the active scene before Zbuduj, so the objects built here
    /// belong to it.
    /// </summary>
    public const string Nazwa = "HIST1";

    public Gracz_TopDown gracz;
    public MenedzerZegarka zegarek;
    public Rozmowa kowal;
    public Item klucz;
    public PokażPanel drzwi;

    public static ScenaPrzykladowa Zbuduj()
    {
        ScenaPrzykladowa s = new ScenaPrzykladowa();

        GameObject p = new GameObject("Player") { tag = "Player" };
        Gracz_TopDown g = s.gracz = p.AddComponent<Gracz_TopDown>();
        Ekwipunek eq = p.AddComponent<Ekwipunek>();
        // Index 2 holds the key; klucz.id and the door's idPrzed use the same number, so change
        // them together.
        eq.przedmioty = new[] { Przedmiot("Moneta", "Stara moneta."), Przedmiot("Mapa", "Mapa okolicy."), Przedmiot("Klucz", "Klucz do kuźni.") };
        g.rb = p.AddComponent<Rigidbody2D>();
        g.an = p.AddComponent<Animator>();
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Collider2D>();
        g.speed = 3;
        g.wygladzanie = 5;
        g.camera = Obiekt("Main Camera").transform;
        g.camera.position = new Vector3(0, 0, -10);

        g.panelNazwyLokacji = Ui<Image>("PanelNazwyLokacji").gameObject;
        Ui<Text>("NazwaLokacji", g.panelNazwyLokacji.transform);
        // The speech bubbles, the portrait, the speaker's name and the option buttons start
        // hidden, and Krok in the example prints each one only while it is active.
        g.dymekZO = Obiekt("DymekZOpcjami", aktywny: false);
        g.tekst = Ui<Text>("Tekst", g.dymekZO.transform);
        g.b1 = Przycisk("Opcja1", g.dymekZO.transform);
        g.b2 = Przycisk("Opcja2", g.dymekZO.transform);
        g.dymekBO = Obiekt("DymekBezOpcji", aktywny: false);
        g.tekstBO = Ui<Text>("Tekst", g.dymekBO.transform);
        g.postacDialog = Ui<Image>("PostacDialog");
        g.postacDialog.gameObject.SetActive(false);
        g.imieRozmowcy = Ui<Text>("ImieRozmowcy").gameObject;
        g.imieRozmowcy.SetActive(false);
        g.b1a = Obiekt("b1a", aktywny: false);
        g.b2a = Obiekt("b2a", aktywny: false);
        g.podpowiedzi = Ui<Canvas>("Podpowiedzi");
        g.tekst_podpowiedz = Ui<Text>("TekstPodpowiedzi", g.podpowiedzi.transform);
        g.oz = Ui<Canvas>("ObecneZadania");
        g.tt = Ui<Text>("ListaZadan", g.oz.transform);
        g.panelNazwyItemka = Obiekt("PanelNazwyItemka", aktywny: false);
        g.tekstNazwyItemka = Ui<Text>("NazwaItemka", g.panelNazwyItemka.transform);
        g.arial = new Font { name = "Arial" };

        // The watch: Gracz_TopDown.Start activates it.
        GameObject zeg = Obiekt("Zegarek", aktywny: false);
        MenedzerZadan zd = zeg.AddComponent<MenedzerZadan>();
        // The array index is the quest id: the dialogue's "add|zadanie|1" and the 2 passed as the
        // next quest both point into these slots.
        zd.zadania[0] = Zadanie("Porozmawiaj z kowalem", "Kowal czeka w wiosce.");
        zd.zadania[1] = Zadanie("Znajdź klucz", "Kowal zgubił klucz przy drzwiach.", 2);
        zd.zadania[2] = Zadanie("Wejdź do kuźni", "Otwórz drzwi kluczem.");
        // The player and the scene object share one watch manager.
        MenedzerZegarka mz = s.zegarek = g.mz = zeg.AddComponent<MenedzerZegarka>();
        mz.eq = eq;
        mz.zd = zd;
        mz.nazwaItemka = Ui<Text>("NazwaItemka", zeg.transform);
        mz.opisItemka = Ui<Text>("OpisItemka", zeg.transform);
        mz.obrazekItemka = Ui<Image>("ObrazekItemka", zeg.transform);
        mz.nazwaZadania = Ui<Text>("NazwaZadania", zeg.transform);
        mz.opisZadania = Ui<Text>("OpisZadania", zeg.transform);

        // The quest marker's template: found by name, so active, with its renderer off.
        GameObject w = Obiekt("Wykrzyknik");
        w.transform.position = new Vector3(0, -50);
        w.AddComponent<SpriteRenderer>().enabled = false;

        GameObject k = Interaktywny("Kowal", 3);
        k.AddComponent<SpriteRenderer>();
        s.kowal = k.AddComponent<Rozmowa>();
        s.kowal.imie = "Kowal";
        // Option 1 (Tak) leads to the bubble with the code add|zadanie|1 and then to a final
        // thanks; option 2 (Nie) ends at once.
        Dymek start = Dymek("Dzień dobry! Pomożesz mi?",
            d1: Dymek("Zgubiłem klucz gdzieś przy drzwiach.<br>Przynieś mi go, proszę.", "add|zadanie|1", Dymek("Dziękuję!", koncowy: true)),
            d2: Dymek("Szkoda.", koncowy: true));
        start.czyDymekMaOpcje = true;
        start.no1 = "Tak";
        start.no2 = "Nie";
        s.kowal.Ds = start;

        GameObject klucz = Interaktywny("Klucz", 6);
        klucz.AddComponent<SpriteRenderer>();
        s.klucz = klucz.AddComponent<Item>();
        s.klucz.id = 2;

        GameObject d = Interaktywny("Drzwi", 9);
        s.drzwi = d.AddComponent<PokażPanel>();
        s.drzwi.i = d.GetComponent<Interakcja>();
        s.drzwi.p = ScriptableObject.CreateInstance<Panel>();
        s.drzwi.p.nazwa = "Kuźnia";
        s.drzwi.p.opis = "Drzwi do kuźni kowala.";
        // HIST2 is only a name: the stub SceneManager makes it active without loading anything,
        // and every root object built here is destroyed at the end of that frame.
        s.drzwi.p.scenaDocelowa = "HIST2";
        s.drzwi.p.idPrzed = 2;
        s.drzwi.pc = Ui<PContainer>("PanelDrzwi");
        s.drzwi.pc.gameObject.SetActive(false);
        s.drzwi.pc.nazwa = Ui<Text>("Nazwa", s.drzwi.pc.transform);
        s.drzwi.pc.opis = Ui<Text>("Opis", s.drzwi.pc.transform);
        s.drzwi.pc.przycisk = Przycisk("Wejdz", s.drzwi.pc.transform).gameObject;
        s.drzwi.im = Ui<Image>("Obrazek", s.drzwi.pc.transform);
        s.drzwi.s = new Sprite { name = "kuznia" };
        return s;
    }

    /// <summary>
    /// Walks the player along x, with the axis held, until it reaches x; then lets go.
    /// </summary>
    public void IdzDo(float x)
    {
        // The direction is the sign of the gap: going from 0 to 2.2 gives 1, and the loop runs
        // while (2.2 - x) × 1 is positive. It stops on the first frame at or past the target, so
        // the player can end slightly beyond it; the 1000-frame cap ends a walk that never
        // arrives.
        float kierunek = x < gracz.transform.position.x ? -1 : 1;
        Input.SetAxis("Horizontal", kierunek);
        for (int n = 0; n < 1000 && (x - gracz.transform.position.x) * kierunek > 0; n++) Host.Frame();
        // One more frame is played with the axis at 0 before the method returns.
        Input.SetAxis("Horizontal", 0);
        Host.Frame();
    }

    /// <summary>
    /// Presses a key and plays the frame that reads it.
    /// </summary>
    public static void Nacisnij(KeyCode klawisz)
    {
        // The key becomes down at the start of the next Host.Frame and stays down for that frame
        // only, so each press is read once.
        Input.PressKey(klawisz);
        Host.Frame();
    }

    public static GameObject Obiekt(string nazwa, Transform rodzic = null, bool aktywny = true)
    {
        GameObject o = new GameObject(nazwa);
        // Setting a parent keeps the world position, so a child made here stays at the world
        // origin, with a local position opposite to its parent's.
        o.transform.parent = rodzic;
        // An inactive object is skipped by GameObject.Find, and neither its components nor those
        // of its children get Start or Update.
        o.SetActive(aktywny);
        return o;
    }

    public static T Ui<T>(string nazwa, Transform rodzic = null) where T : Component => Obiekt(nazwa, rodzic).AddComponent<T>();

    public static Button Przycisk(string nazwa, Transform rodzic)
    {
        Button b = Ui<Button>(nazwa, rodzic);
        // The label is a child named "Text"; the example reads it with
        // GetComponentInChildren<Text>.
        b.gameObject.AddComponent<Image>();
        Ui<Text>("Text", b.transform);
        return b;
    }

    /// <summary>
    /// An object that the player can target: Interakcja and a collider, at x on the floor.
    /// </summary>
    public static GameObject Interaktywny(string nazwa, float x)
    {
        GameObject o = Obiekt(nazwa);
        o.transform.position = new Vector3(x, 0);
        o.AddComponent<Interakcja>();
        // Physics2D.OverlapCircleAll finds an object by its position and returns the object's
        // Collider2D, so an object without one is never found.
        o.AddComponent<Collider2D>();
        return o;
    }

    public static Dymek Dymek(string tekst, string kod = "", Dymek d1 = null, Dymek d2 = null, bool koncowy = false)
    {
        Dymek d = ScriptableObject.CreateInstance<Dymek>();
        d.tekst = tekst;
        d.Kod = kod;
        d.d1 = d1;
        d.d2 = d2;
        d.czyToDymekKoncowy = koncowy;
        return d;
    }

    /// <summary>
    /// A nastepne of -1 ends the quest chain.
    /// </summary>
    public static Zadanie Zadanie(string nazwa, string opis, int nastepne = -1)
    {
        Zadanie z = ScriptableObject.CreateInstance<Zadanie>();
        z.nazwa = nazwa;
        z.opis = opis;
        z.nastepneZadanie = nastepne;
        return z;
    }

    public static Przedmiot Przedmiot(string nazwa, string opis)
    {
        Przedmiot p = ScriptableObject.CreateInstance<Przedmiot>();
        p.nazwa = nazwa;
        p.opis = opis;
        p.obrazek = new Sprite { name = nazwa };
        return p;
    }
}
