/*
 * Tests for the pipe puzzle, the map puzzle, quest completion on arrival and the end-of-game
 * trigger. Each test builds its components by hand on the sample scene and drives them with key
 * presses or direct calls. It advances time with Host.Frame or Host.Play, then checks shown
 * objects, sprites, the player's quest lists and what Zapisywacz saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ScenaPrzykladowa;

/// <summary>
/// Puzzles and quests: pipes, map, MarkQuestScena, KoniecGry.
/// </summary>
public class ZagadkiTesty : TestGry
{
    readonly ScenaPrzykladowa s;
    Gracz_TopDown g => s.gracz;

    /// <summary>
    /// xUnit creates a new instance for each test, so each test starts from a freshly built scene.
    /// </summary>
    public ZagadkiTesty() => s = Zbuduj();

    /// <summary>
    /// Returns a button-backed tile whose tag marks its shape; czyprosta marks it as a straight
    /// piece.
    /// </summary>
    static hydraulik_guzik Kafelek(string tag, bool prosty)
    {
        Button b = Przycisk("Kafelek", null);
        b.gameObject.tag = tag;
        hydraulik_guzik k = b.gameObject.AddComponent<hydraulik_guzik>();
        k.czyprosta = prosty;
        return k;
    }

    [Fact]
    public void RurySieObracajaAUlozoneDajaNagrode()
    {
        hydraulik_guzik prosty = Kafelek("IBlock", true), kolano = Kafelek("LBlock", false), trojnik = Kafelek("TBlock", false);
        // Just short of a full turn: the tee tile is never rotated, yet the reward still appears,
        // so this angle counts as matching its target of 0.
        trojnik.transform.rotation = Quaternion.Euler(0, 0, 359.9999f);
        Hydraulik h = Obiekt("Hydraulik").AddComponent<Hydraulik>();
        h.pola = new[] { prosty.GetComponent<Button>(), kolano.GetComponent<Button>(), trojnik.GetComponent<Button>() };
        // Target angles, by index, for the tiles in pola.
        h.stopnie = new[] { 90, 270, 0 };
        h.s = Enumerable.Range(0, 5).Select(_ => new Sprite()).ToArray();
        h.tlo = Ui<Image>("Tlo");
        h.dopokazania = Obiekt("Nagroda", aktywny: false);
        Host.Frame();

        // Two turns bring the straight tile back to 0; the third turn leaves it at its 90 target.
        prosty.obrotkafelka();
        prosty.obrotkafelka();
        Assert.Equal(0, prosty.transform.rotation.eulerAngles.z);
        prosty.obrotkafelka();
        kolano.obrotkafelka();
        kolano.obrotkafelka();
        Host.Frame();
        // The elbow has had only two turns, short of its 270 target, so the puzzle is not solved
        // yet.
        Assert.False(h.dopokazania.activeSelf);
        kolano.obrotkafelka();
        Host.Frame();
        Assert.True(h.dopokazania.activeSelf);
        // Once solved, the tiles and the background are given sprites from s.
        Assert.Equal(h.s[0], prosty.GetComponent<Image>().sprite);
        Assert.Equal(h.s[1], kolano.GetComponent<Image>().sprite);
        Assert.Equal(h.s[3], trojnik.GetComponent<Image>().sprite);
        Assert.Equal(h.s[4], h.tlo.sprite);
    }

    static mapa Mapa()
    {
        mapa m = Interaktywny("Mapa", 0.5f).AddComponent<mapa>();
        m.id = 4;
        m.wyniki = new[] { "kraków", "wisła" };
        m.pola = new[] { Ui<InputField>("Miasto"), Ui<InputField>("Rzeka") };
        m.o = Obiekt("PanelMapy", aktywny: false);
        m.s = new Sprite();
        m.tlo = Ui<Image>("TloMapy");
        return m;
    }

    [Fact]
    public void MapaRozwiazanaZostajeRozwiazana()
    {
        mapa m = Mapa();
        Host.Frame();
        // The map only accepts answers while quest 31 is current.
        g.mz.zd.obecneZadania.Add(31);
        Nacisnij(KeyCode.E);
        Assert.True(m.o.activeSelf);
        // Answers match without regard to letter case, so "KRAKÓW" and "Wisła" both count.
        m.pola[0].text = "KRAKÓW";
        Host.Frame();
        // One correct field is not enough to solve the map.
        Assert.Null(m.tlo.sprite);
        m.pola[1].text = "Wisła";
        Host.Frame();
        Assert.Equal(m.s, m.tlo.sprite);
        Assert.True(g.mz.zd.wykonaneZadania[31]);
        Zapis z = Zapisywacz.Wczytaj();
        Assert.True(z.dodatkoweDane[4]);
        // Solving quest 31 saves 32 as the current quest, and id 4 marks the map as solved.
        Assert.Equal(32, z.zadaniao[0]);

        // After a reset and rebuild, the saved flag restores the solved sprite, and E no longer
        // opens the panel.
        Host.Reset(Nazwa);
        Zbuduj();
        m = Mapa();
        Host.Frame();
        Nacisnij(KeyCode.E);
        Assert.Equal(m.s, m.tlo.sprite);
        Assert.False(m.o.activeSelf);
    }

    [Fact]
    public void ZadanieWykonanePoPrzybyciu()
    {
        Zapis z = new Zapis();
        z.zadaniao[0] = 1;
        z.zadaniao[1] = 0;
        Zapisywacz.Zapisz(z);
        // Quests 1 and 0 are current, but 5 is not, so its marker has no effect.
        foreach (int id in new[] { 1, 0, 5 }) Obiekt("Cel").AddComponent<MarkQuestScena>().id = id;
        Host.Frame();
        // Completing 1 and 0 leaves 2 as the only current quest.
        Assert.Equal(new[] { 2 }, g.mz.zd.obecneZadania);
        Assert.True(g.mz.zd.wykonaneZadania[1] && g.mz.zd.wykonaneZadania[0]);
        Assert.False(g.mz.zd.wykonaneZadania[5]);
        Assert.Equal(new[] { 2, -1 }, Zapisywacz.Wczytaj().zadaniao.Take(2));
    }

    [Fact]
    public void KoniecGryPoTrzechZadaniach()
    {
        KoniecGry k = Obiekt("Koniec").AddComponent<KoniecGry>();
        k.DoPokazania = Obiekt("Napisy", aktywny: false);
        Host.Frame();
        // Two of the three required quests, 32, 29 and 20, are done, so the credits stay hidden.
        g.mz.zd.wykonaneZadania[32] = g.mz.zd.wykonaneZadania[29] = true;
        Host.Play(1.1f);
        Assert.False(k.DoPokazania.activeSelf);
        g.mz.zd.wykonaneZadania[20] = true;
        Host.Play(1.1f);
        Assert.True(k.DoPokazania.activeSelf);
    }
}
