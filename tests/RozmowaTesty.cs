/*
 * Tests of the dialogue components with the example scene's player UI. Each test gives a speaker a
 * bubble chain (Dymek) built in code and runs a frame. The player then goes up to the speaker and
 * presses E, and the talk is stepped with Return, KeypadEnter or Space, or by activating b1a or
 * b2a to pick an option. Checks cover bubble text, the player's block flag, quests, the save, and
 * the codes that bubbles carry.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ScenaPrzykladowa;

/// <summary>
/// Dialogues: Rozmowa (options, Enter and Space, the end, the quest gate, the codes, pauza),
/// Rozmowa2, Rozmowa3, the code listeners.
/// </summary>
public class RozmowaTesty : TestGry
{
    readonly ScenaPrzykladowa s;
    Gracz_TopDown g => s.gracz;

    public RozmowaTesty() => s = Zbuduj();

    [Fact]
    public void RozmowaZOpcjaDajeZadanieIZapisuje()
    {
        // Kowal gets a sprite so the dialogue portrait can be compared with it.
        s.kowal.GetComponent<SpriteRenderer>().sprite = new Sprite();
        Host.Frame();
        g.transform.position = new Vector3(2.2f, 0);
        Host.Play(0.1f);
        Assert.Equal("Kliknij E, aby porozmawiać", g.tekst_podpowiedz.text);
        Assert.True(g.podpowiedzi.gameObject.activeSelf);

        Nacisnij(KeyCode.E);
        Assert.True(g.dymekZO.activeSelf);
        Assert.Equal("Dzień dobry! Pomożesz mi?", g.tekst.text);
        Assert.Equal("Nie", g.b2.GetComponentInChildren<Text>().text);
        Assert.Equal("Kowal", g.imieRozmowcy.GetComponent<Text>().text);
        Assert.Equal(s.kowal.GetComponent<SpriteRenderer>().sprite, g.postacDialog.sprite);
        Assert.True(g.blokGracza);
        // Return does not leave a bubble with options; only an option choice does.
        Nacisnij(KeyCode.Return);
        Assert.True(g.dymekZO.activeSelf);

        // Activating b1a stands for choosing the first option. The dialogue switches it back off
        // on the next frame and moves to the bubble without options.
        g.b1a.SetActive(true);
        Host.Frame();
        Assert.False(g.b1a.activeSelf);
        Assert.True(g.dymekBO.activeSelf && !g.dymekZO.activeSelf);
        Assert.Equal("Zgubiłem klucz gdzieś przy drzwiach.\nPrzynieś mi go, proszę.", g.tekstBO.text);
        Nacisnij(KeyCode.Return);
        Assert.Equal("Dziękuję!", g.tekstBO.text);
        Assert.Equal(new[] { 1 }, g.mz.zd.obecneZadania);
        // Space also steps the dialogue. At the end the bubble, portrait and name hide, the block
        // lifts, and quest 1 is saved as the first entry of zadaniao.
        Nacisnij(KeyCode.Space);
        Assert.False(g.dymekBO.activeSelf || g.postacDialog.gameObject.activeSelf || g.imieRozmowcy.activeSelf);
        Assert.False(g.blokGracza);
        Assert.Equal(1, Zapisywacz.Wczytaj().zadaniao[0]);
    }

    [Fact]
    public void ZIdsRozmowaTylkoPrzyZadaniuIZeZnacznikiem()
    {
        // With ids {1}, Kowal will not talk, show a hint or get a marker until quest 1 is current.
        s.kowal.ids = new[] { 1 };
        Host.Frame();
        RozmawiajZKowalem(s);
        Host.Play(1.1f);
        Assert.False(g.dymekZO.activeSelf || g.podpowiedzi.gameObject.activeSelf);
        Assert.Null(GameObject.Find("Wykrzyknik(Clone)"));

        g.mz.zd.obecneZadania.Add(1);
        Host.Play(1.1f);
        // The marker is a clone of the Wykrzyknik prefab, parented to Kowal and placed 1.1 to 1.6
        // above him.
        Transform znacznik = GameObject.Find("Wykrzyknik(Clone)").transform;
        Assert.Equal(s.kowal.transform, znacznik.parent);
        Assert.True(znacznik.GetComponent<SpriteRenderer>().enabled);
        Assert.InRange(znacznik.localPosition.y, 1.1f, 1.6f);
        Nacisnij(KeyCode.E);
        Assert.True(g.dymekZO.activeSelf);
        // Unity's bool test on a destroyed object gives false, so starting the talk destroys the
        // marker.
        Assert.False(znacznik);
    }

    [Theory]
    [InlineData("if|item|2", "tak")]
    [InlineData("if|item|3", "nie")]
    [InlineData("if|zadanie|wykonane|3", "tak")]
    [InlineData("if|zadanie|wykonane|4", "nie")]
    [InlineData("if|zadanie|robione|4", "tak")]
    [InlineData("if|zadanie|robione|3", "nie")]
    [InlineData("if|quiz|1|8", "tak")]
    [InlineData("if|quiz|1|9", "nie")]
    public void KodIfWybieraGalaz(string kod, string galaz)
    {
        // The first child bubble "tak" is the true branch and the second, "nie", the false one.
        // The state is set so each pair differs only in its number: item 2 is owned, quest 3 is
        // done, quest 4 is current and quiz 1 scored 8.
        s.kowal.Ds = Dymek("start", kod, Dymek("tak"), Dymek("nie"));
        Host.Frame();
        g.mz.eq.ekwipunek[2] = true;
        g.mz.zd.wykonaneZadania[3] = true;
        g.mz.zd.obecneZadania.Add(4);
        // The quiz score is set through the save file; items and quests are set on the watch's
        // components.
        Zapis z = Zapisywacz.Wczytaj();
        z.quizy[1] = 8;
        Zapisywacz.Zapisz(z);
        RozmawiajZKowalem(s);
        Nacisnij(KeyCode.KeypadEnter);
        Assert.Equal(galaz, g.tekstBO.text);
    }

    [Fact]
    public void KodyPoAmpersandzieDodajaOznaczajaUstawiajaIWylaczaja()
    {
        GameObject beczka = Obiekt("Beczka");
        beczka.tag = "Beczka";
        GameObject magia = Obiekt("Magia");
        magia.tag = "Magia";
        GameObject iskry = Obiekt("Iskry", magia.transform, false);
        // Trace: item 5 is added. Quest 4 is added twice but listed once. mark moves quest 1 from
        // current to done, leaving {4}. dodatkoweDane[3] is set, objects tagged Beczka are
        // switched off, and the inactive child of the Magia-tagged object is shown, then hidden
        // again within 1.1 s.
        s.kowal.Ds = Dymek("start", "add|item|5&add|zadanie|4&add|zadanie|4&mark|zadanie|1&set|dd|3|t&off|objekt|Beczka&pierwszyraz|Magia", Dymek("dalej"));
        Host.Frame();
        g.mz.zd.obecneZadania.Add(1);
        RozmawiajZKowalem(s);
        Nacisnij(KeyCode.Return);

        Assert.Equal("dalej", g.tekstBO.text);
        Assert.True(g.mz.eq.ekwipunek[5]);
        Assert.Equal(new[] { 4 }, g.mz.zd.obecneZadania);
        Assert.True(g.mz.zd.wykonaneZadania[1]);
        Assert.True(Zapisywacz.Wczytaj().dodatkoweDane[3]);
        Assert.False(beczka.activeSelf);
        Assert.True(iskry.activeSelf);
        Host.Play(1.1f);
        Assert.False(iskry.activeSelf);
    }

    [Fact]
    public void PauzaTrzymaDoPauzujRozmoweFalse()
    {
        // After pauza leads to "czekam", neither Return nor an option moves on until
        // PauzujRozmowe(false) is called.
        s.kowal.Ds = Dymek("start", "pauza", Dymek("czekam", "", Dymek("koniec", koncowy: true)));
        Host.Frame();
        RozmawiajZKowalem(s);
        Nacisnij(KeyCode.Return);
        Assert.Equal("czekam", g.tekstBO.text);
        Nacisnij(KeyCode.Return);
        g.b1a.SetActive(true);
        Host.Frame();
        Assert.Equal("czekam", g.tekstBO.text);

        s.kowal.PauzujRozmowe(false);
        Nacisnij(KeyCode.Return);
        Assert.Equal("koniec", g.tekstBO.text);
    }

    [Fact]
    public void Rozmowa2NaWlasnymUi()
    {
        Rozmowa2 r = Interaktywny("Stroz", 0.5f).AddComponent<Rozmowa2>();
        // Rozmowa2 gets its own bubbles and buttons instead of the player's.
        r.dymekZO = Obiekt("ZO2", aktywny: false);
        r.tekst = Ui<Text>("Tekst", r.dymekZO.transform);
        r.b1 = Przycisk("B1", r.dymekZO.transform);
        r.b2 = Przycisk("B2", r.dymekZO.transform);
        r.dymekBO = Obiekt("BO2", aktywny: false);
        r.tekstBO = Ui<Text>("Tekst", r.dymekBO.transform);
        r.b1a = Obiekt("b1a2", aktywny: false);
        r.b2a = Obiekt("b2a2", aktywny: false);
        r.Ds = Dymek("Stój!", d2: Dymek("Idź dalej.", "", Dymek("Żegnaj.", koncowy: true)));
        r.Ds.czyDymekMaOpcje = true;
        // no2 becomes the label of the second option button.
        r.Ds.no2 = "Idę";
        Host.Frame();
        // Enter before the first talk does nothing and throws nothing.
        TextWriter stderr = Console.Error;
        StringWriter bledy = new StringWriter();
        Console.SetError(bledy);
        Nacisnij(KeyCode.Return);
        Console.SetError(stderr);
        Assert.Equal("", bledy.ToString());
        Nacisnij(KeyCode.E);
        Assert.True(r.dymekZO.activeSelf);
        Assert.Equal("Stój!", r.tekst.text);
        Assert.Equal("Idę", r.b2.GetComponentInChildren<Text>().text);

        // The second option leads to the bubble given as d2.
        r.b2a.SetActive(true);
        Host.Frame();
        Assert.Equal("Idź dalej.", r.tekstBO.text);
        Nacisnij(KeyCode.Return);
        Assert.Equal("Żegnaj.", r.tekstBO.text);
        Nacisnij(KeyCode.Return);
        Assert.False(r.dymekZO.activeSelf || r.dymekBO.activeSelf);
        // The player's shared bubble stays hidden throughout.
        Assert.False(g.dymekBO.activeSelf);
    }

    Rozmowa3 Mnich(Dymek ds)
    {
        GameObject o = Interaktywny("Mnich", 0.5f);
        o.transform.position = new Vector3(0.5f, -0.5f);
        o.AddComponent<SpriteRenderer>();
        Rozmowa3 r = o.AddComponent<Rozmowa3>();
        // Id 3 is the index this speaker uses in the save's porozmawiano.
        r.id = 3;
        r.imie = "Mnich";
        r.Ds = ds;
        return r;
    }

    [Fact]
    public void Rozmowa3ZnacznikDoPierwszejRozmowy()
    {
        // A marker shows until the first talk; E removes it and records porozmawiano[3]. Two
        // Returns end the talk, and the bubble's add|zadanie|2 leaves quest 2 as the first saved
        // quest.
        Rozmowa3 r = Mnich(Dymek("Witaj.", "add|zadanie|2", Dymek("Idź z Bogiem.", koncowy: true)));
        Host.Play(0.5f);
        Transform znacznik = GameObject.Find("Wykrzyknik(Clone)").transform;
        Assert.Equal(r.transform, znacznik.parent);
        Assert.InRange(znacznik.localPosition.y, 1.1f, 1.6f);

        Nacisnij(KeyCode.E);
        Assert.False(znacznik);
        Assert.True(Zapisywacz.Wczytaj().porozmawiano[3]);
        Assert.Equal("Mnich", g.imieRozmowcy.GetComponent<Text>().text);
        Assert.True(g.blokGracza);
        Nacisnij(KeyCode.Return);
        Nacisnij(KeyCode.Return);
        Assert.False(g.blokGracza || g.dymekBO.activeSelf);
        Assert.Equal(2, Zapisywacz.Wczytaj().zadaniao[0]);

        // The scene is rebuilt with the same chain; the save already says this speaker was talked
        // to, so no marker appears.
        Host.Reset(Nazwa);
        Zbuduj();
        Mnich(r.Ds);
        Host.Frame();
        Assert.Null(GameObject.Find("Wykrzyknik(Clone)"));
    }

    [Theory]
    [InlineData("if|item|2", "tak")]
    [InlineData("if|zadanie|robione|1", "tak")]
    [InlineData("add|zadanie|1", "tak")]
    [InlineData("add|inne|1", "start")]
    [InlineData("mark|zadanie|1", "tak")]
    [InlineData("mark|inne|1", "start")]
    [InlineData("if|inne", "start")]
    public void Rozmowa3KodPrzesuwaAlboZatrzymuje(string kod, string dymek)
    {
        // Rozmowa3 moves on to "tak" when an if holds or when add or mark names a zadanie. With an
        // unknown kind ("inne") the talk stays on "start".
        Mnich(Dymek("start", kod, Dymek("tak"), Dymek("nie")));
        Host.Frame();
        g.mz.eq.ekwipunek[2] = true;
        g.mz.zd.obecneZadania.Add(1);
        Nacisnij(KeyCode.E);
        Nacisnij(KeyCode.Return);
        Assert.Equal(dymek, g.tekstBO.text);
    }

    [Fact]
    public void SluchaczeKodowReaguja()
    {
        NewBehaviourScript wp = s.kowal.gameObject.AddComponent<NewBehaviourScript>();
        wp.g = Obiekt("Most", aktywny: false);
        Podmiana pd = s.kowal.gameObject.AddComponent<Podmiana>();
        pd.sr = s.kowal.GetComponent<SpriteRenderer>();
        pd.s = new Sprite();
        PokazywaczoUkrywacz pu = s.kowal.gameObject.AddComponent<PokazywaczoUkrywacz>();
        pu.go = Obiekt("Duch", aktywny: false);
        pu.timer = 2;
        // Bubbles 1 to 5 carry codes, one per Return: wp, zsrr, pok, uk, pokt. The extra frame
        // after each Return lets the listeners react before the check.
        s.kowal.Ds = Dymek("1", "add|item|1&wp", Dymek("2", "zsrr", Dymek("3", "pok", Dymek("4", "uk", Dymek("5", "pokt", koncowy: true)))));
        Host.Frame();
        RozmawiajZKowalem(s);

        Nacisnij(KeyCode.Return);
        Host.Frame();
        Assert.True(wp.g.activeSelf);
        Nacisnij(KeyCode.Return);
        Host.Frame();
        Assert.Equal(pd.s, pd.sr.sprite);
        Nacisnij(KeyCode.Return);
        Host.Frame();
        Assert.True(pu.go.activeSelf);
        Nacisnij(KeyCode.Return);
        Host.Frame();
        Assert.False(pu.go.activeSelf);
        Nacisnij(KeyCode.Return);
        Host.Frame();
        // pokt shows the object and hides it again once the 2 s timer has run.
        Assert.True(pu.go.activeSelf);
        Host.Play(2.1f);
        Assert.False(pu.go.activeSelf);
    }
}
