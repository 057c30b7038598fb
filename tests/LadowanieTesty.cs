/*
 * Tests of the components that change scene. Ladowacz attaches a ZaladujLvl that uses one shared
 * Animator as its transition and waits half a second. Each trigger (timer, E press, collider
 * entry, dialogue code) should set the animator's "Start" flag. The scene should switch only after
 * the transition time has passed, and several tests also check what the save holds by then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static ScenaPrzykladowa;

/// <summary>
/// Scene loading: ZaladujLvl, ZaladujQuiz, level_loader and loader.
/// </summary>
public class LadowanieTesty : TestGry
{
    readonly ScenaPrzykladowa s;
    /// <summary>
    /// Shared by every loader in a test; its "Start" bool shows that a transition began.
    /// </summary>
    readonly Animator przejscie;

    public LadowanieTesty()
    {
        s = Zbuduj();
        przejscie = Obiekt("Przejscie").AddComponent<Animator>();
    }

    static string Scena => SceneManager.GetActiveScene().name;

    ZaladujLvl Ladowacz(GameObject o, string nazwa)
    {
        ZaladujLvl zl = o.AddComponent<ZaladujLvl>();
        zl.nazwa = nazwa;
        zl.transition = przejscie;
        // This 0.5 s is why the tests play 0.6 s before expecting the new scene.
        zl.transitionTime = 0.5f;
        return zl;
    }

    /// <summary>
    /// Talks with Kowal through one last bubble that carries kod, then waits for the transition.
    /// </summary>
    static void KodKowala(ScenaPrzykladowa s, string kod)
    {
        s.kowal.Ds = Dymek("Ruszaj!", kod, koncowy: true);
        Host.Frame();
        RozmawiajZKowalem(s);
        Nacisnij(KeyCode.Return);
        Host.Play(0.6f);
    }

    [Fact]
    public void PoChwiliZapisujeIWczytujePoPrzejsciu()
    {
        ZaladujLvl zl = Ladowacz(Obiekt("Czasomierz"), "LAS");
        // Timeline: the timer fires between 1.9 s and 2.1 s. Moving the player to x = -1 after
        // that still leaves x = 1 in the save, so the position is written when the transition
        // starts. The scene is still the example at 2.2 s and is "LAS" by 2.6 s.
        zl.uruchomPoChwili = true;
        zl.poJakiejChwili = 2;
        Host.Frame();
        s.gracz.transform.position = new Vector3(1, 2);
        Host.Play(1.9f);
        Assert.False(przejscie.GetBool("Start"));
        Host.Play(0.2f);
        Assert.True(przejscie.GetBool("Start"));
        s.gracz.transform.position = new Vector3(-1, 2);
        Host.Play(0.1f);
        Assert.Equal(1, Zapisywacz.Wczytaj().x);
        Assert.Equal(Nazwa, Scena);
        Host.Play(0.4f);
        Assert.Equal("LAS", Scena);
    }

    [Fact]
    public void NaEZPodpowiedziaICzytelZapisujeCel()
    {
        ZaladujLvl zl = Ladowacz(Interaktywny("Brama", 0.5f), "LAS");
        zl.przyInterakcji = true;
        zl.czytel = true;
        zl.kierunekTeleportacji = new Vector3(7, 8);
        Host.Play(0.1f);
        Assert.Equal("Kliknij E, aby wykonać akcję", s.gracz.tekst_podpowiedz.text);
        Nacisnij(KeyCode.E);
        // After the press is handled, Interakcja.e is already false again.
        Assert.False(zl.GetComponent<Interakcja>().e);
        Host.Play(0.6f);
        Assert.Equal("LAS", Scena);
        Zapis z = Zapisywacz.Wczytaj();
        // With czytel set, the save gets the target scene and kierunekTeleportacji instead of the
        // player's current place.
        Assert.Equal(("LAS", 7f, 8f), (z.nazwaSceny, z.x, z.y));
    }

    [Fact]
    public void WejscieGraczaWWyzwalacz()
    {
        ZaladujLvl zl = Ladowacz(Obiekt("Wyjscie"), "LAS");
        zl.czyPrzyKol = true;
        Host.Frame();
        // Kowal's collider entering does not load the scene; only the player's does.
        zl.OnTriggerEnter2D(s.kowal.GetComponent<Collider2D>());
        Host.Play(0.6f);
        Assert.Equal(Nazwa, Scena);
        zl.OnTriggerEnter2D(s.gracz.GetComponent<Collider2D>());
        Host.Play(0.6f);
        Assert.Equal("LAS", Scena);
    }

    [Fact]
    public void KodLoadWczytujeScene()
    {
        ZaladujLvl zl = Ladowacz(s.kowal.gameObject, "LAS");
        // A one-second transition outlasts the 0.6 s played in KodKowala, so the load only happens
        // within the next 0.5 s. The saved x is 2.2, where RozmawiajZKowalem put the player, not
        // -3.
        zl.transitionTime = 1;
        KodKowala(s, "load");
        s.gracz.transform.position = new Vector3(-3, 0);
        Host.Play(0.5f);
        Assert.Equal("LAS", Scena);
        Assert.Equal(2.2f, Zapisywacz.Wczytaj().x);
    }

    [Fact]
    public void KodLstPrzenosiGraczaWTejSamejScenie()
    {
        // An empty scene name with "lst" keeps the same scene. A scene built afterwards places its
        // player at (30, 4).
        ZaladujLvl zl = Ladowacz(s.kowal.gameObject, "");
        zl.kierunekTeleportacji = new Vector3(30, 4);
        KodKowala(s, "lst");

        ScenaPrzykladowa nowa = Zbuduj();
        Host.Frame();
        Assert.Equal(Nazwa, Scena);
        Assert.Equal(30, nowa.gracz.transform.position.x);
        Assert.Equal(4, nowa.gracz.transform.position.y);
    }

    [Fact]
    public void QuizNaEINaKodLs()
    {
        GameObject stol = Interaktywny("Stol", 0.5f);
        Ladowacz(stol, "");
        ZaladujQuiz zq = stol.AddComponent<ZaladujQuiz>();
        zq.czyPrzyInterakcji = true;
        zq.sciezkaJsona = "quiz1.json";
        Host.Frame();
        Nacisnij(KeyCode.E);
        Host.Play(0.6f);
        // The E press switches to "Quiz" and leaves the JSON path in the static ZaladujQuiz.path
        // for that scene.
        Assert.Equal(("Quiz", "quiz1.json"), (Scena, ZaladujQuiz.path));

        // This restarts in the example scene, so the second case starts from a fresh scene.
        Host.Reset(Nazwa);
        ScenaPrzykladowa s2 = Zbuduj();
        Ladowacz(s2.kowal.gameObject, "");
        s2.kowal.gameObject.AddComponent<ZaladujQuiz>().sciezkaJsona = "quiz2.json";
        KodKowala(s2, "ls");
        Assert.Equal(("Quiz", "quiz2.json"), (Scena, ZaladujQuiz.path));
    }

    [Fact]
    public void LoaderyWczytuja()
    {
        level_loader ll = Obiekt("LevelLoader").AddComponent<level_loader>();
        ll.transition = przejscie;
        // Zaladuj_level raises "Start" at once, and the scene switches between 1.9 s and 2.1 s,
        // matching transitionTime 2.
        ll.transitionTime = 2;
        Host.Frame();
        ll.Zaladuj_level("LAS");
        Assert.True(przejscie.GetBool("Start"));
        Host.Play(1.9f);
        Assert.Equal(Nazwa, Scena);
        Host.Play(0.2f);
        Assert.Equal("LAS", Scena);

        Obiekt("Loader").AddComponent<loader>().Load("Menu");
        // loader.Load switches within the call, without any transition or wait.
        Assert.Equal("Menu", Scena);
    }
}
