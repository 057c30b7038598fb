using UnityEngine;
using Xunit;

/// <summary>
/// J6, the load half: Gracz_TopDown.Start restores the save in the example's scene.
/// </summary>
public class WczytanieTesty : TestGry
{
    static Zapis Zapis(string scena)
    {
        Zapis z = new Zapis { nazwaSceny = scena, x = 4, y = 7 };
        z.ekwipunek[2] = true;
        z.zadaniao[0] = 1;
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
        Assert.False(s.klucz.gameObject.activeSelf);
        Assert.NotEqual(s.gracz.arial, s.gracz.tekst.font);
    }

    [Fact]
    public void PozycjaZInnejScenyZostaje()
    {
        Zapisywacz.Zapisz(Zapis("LAS"));
        ScenaPrzykladowa s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();

        Assert.Equal(0, s.gracz.transform.position.x);
        Assert.True(s.zegarek.eq.ekwipunek[2]);
        Assert.Equal(ScenaPrzykladowa.Nazwa, Zapisywacz.Wczytaj().nazwaSceny);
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
}
