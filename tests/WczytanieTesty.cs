/*
 * Tests that building the example scene restores a save and that ZapiszPostac writes one. Zapis
 * makes a save for a given scene with the player at (4, 7), item 2 owned, quests 1 then 0 current
 * and quest 5 done. The tests write it, build the scene, run a frame and compare.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Save and load in the example's scene: Gracz_TopDown.Start restores the save, ZapiszPostac
/// writes it.
/// </summary>
public class WczytanieTesty : TestGry
{
    static Zapis Zapis(string scena)
    {
        Zapis z = new Zapis { nazwaSceny = scena, x = 4, y = 7 };
        z.ekwipunek[2] = true;
        z.zadaniao[0] = 1;
        // zadaniao keeps current quest ids in order; later slots hold -1, as the last test shows.
        z.zadaniao[1] = 0;
        z.zadaniaz[5] = true;
        return z;
    }

    [Fact]
    public void StartPrzywracaEkwipunekZadaniaIPozycje()
    {
        Zapisywacz.Zapisz(Zapis(ScenaPrzykladowa.Nazwa));
        ScenaPrzykladowa s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();

        Assert.True(s.zegarek.eq.ekwipunek[2]);
        Assert.Equal(new[] { 1, 0 }, s.zegarek.zd.obecneZadania);
        Assert.True(s.zegarek.zd.wykonaneZadania[5]);
        Assert.Equal(4, s.gracz.transform.position.x);
        Assert.Equal(7, s.gracz.transform.position.y);
        // The key object is off because item 2 is already owned.
        Assert.False(s.klucz.gameObject.activeSelf);
        // The save's default czcionka is false, so the dialogue font is not arial;
        // CzcionkaZmieniaFontyRozmowy covers true.
        Assert.NotEqual(s.gracz.arial, s.gracz.tekst.font);
    }

    [Fact]
    public void PozycjaZInnejScenyZostaje()
    {
        Zapisywacz.Zapisz(Zapis("LAS"));
        ScenaPrzykladowa s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();

        // A position saved for "LAS" is not applied, but the inventory still is. Loading rewrites
        // the save's scene to the current one.
        Assert.Equal(0, s.gracz.transform.position.x);
        Assert.True(s.zegarek.eq.ekwipunek[2]);
        Assert.Equal(ScenaPrzykladowa.Nazwa, Zapisywacz.Wczytaj().nazwaSceny);

        // The scene loaded again: the place from the other scene stays behind.
        Host.Reset(ScenaPrzykladowa.Nazwa);
        s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();
        Assert.Equal(0, s.gracz.transform.position.x);
    }

    [Fact]
    public void CzcionkaZmieniaFontyRozmowy()
    {
        Zapisywacz.Zapisz(new Zapis { czcionka = true });
        ScenaPrzykladowa s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();

        Gracz_TopDown g = s.gracz;
        Assert.All(new[] { g.tekst, g.tekstBO, g.b1.GetComponentInChildren<UnityEngine.UI.Text>(), g.b2.GetComponentInChildren<UnityEngine.UI.Text>(), g.imieRozmowcy.GetComponentInChildren<UnityEngine.UI.Text>() },
            t => Assert.Equal(g.arial, t.font));
    }

    [Fact]
    public void ZapiszPostacZapisujeStanGracza()
    {
        Zapisywacz.Zapisz(Zapis("LAS"));
        ScenaPrzykladowa s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();
        // Removing quest 1 leaves {0}, which is saved as 0 followed by -1 entries.
        s.zegarek.zd.obecneZadania.RemoveAt(0);
        s.zegarek.eq.ekwipunek[3] = true;
        s.zegarek.zd.wykonaneZadania[6] = true;
        s.gracz.transform.position = new Vector3(-2, 3);
        s.gracz.ZapiszPostac();

        Zapis z = Zapisywacz.Wczytaj();
        Assert.Equal(new[] { 0, -1, -1 }, z.zadaniao.Take(3));
        Assert.True(z.ekwipunek[2] && z.ekwipunek[3]);
        Assert.True(z.zadaniaz[5] && z.zadaniaz[6]);
        Assert.Equal((-2f, 3f, ScenaPrzykladowa.Nazwa), (z.x, z.y, z.nazwaSceny));
    }
}
