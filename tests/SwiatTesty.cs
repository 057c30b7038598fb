/*
 * Tests of world objects in the example scene: picking up the key, the door panel, objects shown
 * or toggled by E or Escape, the stall, and the scrolling strips. The constructor builds the scene
 * and runs one frame. PodejdzDo places the player 0.8 to the left of a given x and runs another
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The world: item, door, Pokazywacz, stall, Esc, ZchowajPoPok, scrolling.
/// </summary>
public class SwiatTesty : TestGry
{
    readonly ScenaPrzykladowa s;

    public SwiatTesty()
    {
        s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();
    }

    void PodejdzDo(float x)
    {
        s.gracz.transform.position = new Vector3(x - 0.8f, 0);
        Host.Frame();
    }

    [Fact]
    public void PrzedmiotTrafiaDoEkwipunkuIZnika()
    {
        PodejdzDo(6);
        Host.Frame();
        Assert.Equal("Kliknij E, aby podnieść przedmiot", s.gracz.tekst_podpowiedz.text);
        // The item in reach is tinted away from white.
        Assert.NotEqual(Color.white, s.klucz.GetComponent<SpriteRenderer>().color);

        ScenaPrzykladowa.Nacisnij(KeyCode.E);
        // Picking up puts the key in slot 2 and opens the banner. The SpriteRenderer goes at once,
        // but the object lasts about 2.5 s: it is still there at 2.4 s and gone by 2.6 s, when the
        // banner hides too.
        Assert.True(s.gracz.GetComponent<Ekwipunek>().ekwipunek[2]);
        Assert.True(s.gracz.panelNazwyItemka.activeSelf);
        Assert.Equal("Dodano nowy przedmiot do ekwipunku - Klucz", s.gracz.tekstNazwyItemka.text);
        Assert.Null(s.klucz.GetComponent<SpriteRenderer>());
        Host.Play(2.4f);
        Assert.True(s.klucz);
        Host.Play(0.2f);
        Assert.False(s.gracz.panelNazwyItemka.activeSelf);
        Assert.False(s.klucz);
    }

    [Fact]
    public void DrzwiZamknieteBezPrzedmiotuOtwarteZNim()
    {
        PContainer pc = s.drzwi.pc;
        Sprite obrazek = s.drzwi.s;
        // With no sprite, the locked door's panel image must end fully transparent.
        s.drzwi.s = null;
        PodejdzDo(9);
        ScenaPrzykladowa.Nacisnij(KeyCode.E);
        Assert.True(pc.gameObject.activeSelf);
        Assert.Equal("Kuźnia", pc.nazwa.text);
        Assert.Equal("Drzwi do kuźni kowala.", pc.opis.text);
        // Without item 2 the panel still opens, but its button is disabled, reads "Drzwi
        // zablokowane", and the player stays blocked.
        Assert.Equal(0, s.drzwi.im.color.a);
        Assert.False(pc.przycisk.GetComponent<Button>().interactable);
        Assert.Equal("Drzwi zablokowane", pc.przycisk.GetComponentInChildren<Text>().text);
        Assert.True(s.gracz.blokGracza);

        // The block is released so the second E press starts from the same state as the first.
        s.drzwi.OdblokGracza();
        s.gracz.mz.eq.ekwipunek[2] = true;
        s.drzwi.s = obrazek;
        ScenaPrzykladowa.Nacisnij(KeyCode.E);
        Assert.Equal(obrazek, s.drzwi.im.sprite);
        Assert.Equal(1, s.drzwi.im.color.a);
        Assert.True(pc.przycisk.GetComponent<Button>().interactable);
        Assert.Equal("Wejdź", pc.przycisk.GetComponentInChildren<Text>().text);

        // LScene loads HIST2, and the old player is destroyed.
        s.drzwi.LScene();
        Host.Frame();
        Assert.Equal("HIST2", SceneManager.GetActiveScene().name);
        Assert.False(s.gracz);
    }

    [Fact]
    public void PokazywaczPokazujeNaE()
    {
        GameObject skrzynia = ScenaPrzykladowa.Interaktywny("Skrzynia", 0.5f);
        Pokazywacz p = skrzynia.AddComponent<Pokazywacz>();
        p.doPokazania = ScenaPrzykladowa.Obiekt("Skarb", aktywny: false);
        ScenaPrzykladowa.Nacisnij(KeyCode.E);
        Host.Frame();
        Assert.True(p.doPokazania.activeSelf);
    }

    [Fact]
    public void StraganSprzedajeTylkoZPrzedmiotem8()
    {
        Stragan st = ScenaPrzykladowa.Interaktywny("Stragan", 0.5f).AddComponent<Stragan>();
        st.UiStraganu = ScenaPrzykladowa.Obiekt("UiStraganu", aktywny: false);
        ScenaPrzykladowa.Nacisnij(KeyCode.E);
        Host.Frame();
        Assert.True(st.UiStraganu.activeSelf);

        bool[] eq = s.gracz.mz.eq.ekwipunek;
        // Item 5 is granted only while item 8 is owned; the first call leaves the inventory
        // unchanged.
        st.DodajItem(5);
        Assert.False(eq[5]);
        eq[8] = true;
        st.DodajItem(5);
        Assert.True(eq[5]);
    }

    [Fact]
    public void EscPrzelaczaMenu()
    {
        Esc esc = ScenaPrzykladowa.Obiekt("Esc").AddComponent<Esc>();
        esc.escMenu = ScenaPrzykladowa.Obiekt("MenuEsc", aktywny: false);
        Host.Frame();
        // Each Escape press toggles the menu.
        ScenaPrzykladowa.Nacisnij(KeyCode.Escape);
        Assert.True(esc.escMenu.activeSelf);
        ScenaPrzykladowa.Nacisnij(KeyCode.Escape);
        Assert.False(esc.escMenu.activeSelf);
    }

    [Fact]
    public void ZchowajPoPokChowaPoStartachInnych()
    {
        GameObject du = ScenaPrzykladowa.Obiekt("Opis");
        Zmien_opis opis = du.AddComponent<Zmien_opis>();
        opis.id = 2;
        ScenaPrzykladowa.Obiekt("Chowacz").AddComponent<ZchowajPoPok>().du = du;
        // du is hidden after one frame, yet its Zmien_opis still shows item 2 ("Klucz"), so it was
        // set up before being hidden.
        Host.Frame();
        Assert.False(du.activeSelf);
        opis.zmienEq();
        Assert.Equal("Klucz", s.zegarek.nazwaItemka.text);
    }

    [Fact]
    public void PaskiPrzewijajaSieWKolko()
    {
        Animacja_matritx m = ScenaPrzykladowa.Obiekt("Matrix").AddComponent<Animacja_matritx>();
        m.rt = ScenaPrzykladowa.Obiekt("Kolumna").transform;
        m.speed = 4;
        m.lok = 2;
        Animacja_paska p = ScenaPrzykladowa.Obiekt("Pasek").AddComponent<Animacja_paska>();
        p.rt = ScenaPrzykladowa.Ui<Image>("Obraz").GetComponent<RectTransform>();
        p.rt.anchoredPosition = new Vector2(0, 50);
        p.speed = 1000;
        Host.Play(3);

        // t is the elapsed time less one fixed step and one frame. The column moves from lok 2 at
        // speed 4 and wraps every 10 units: for t = 2.9, 11.6 % 10 = 1.6, giving y = 3.6. The
        // strip moves from -1580 at 1000 per second and wraps every 2550, while its y stays at 50.
        float t = Time.fixedTime - 1 / 60f - Time.deltaTime;
        Assert.Equal(2 + t * 4 % 10, m.rt.localPosition.y, 0.001f);
        Assert.Equal(-1580 + t * 1000 % 2550, p.rt.anchoredPosition.x, 0.01f);
        Assert.Equal(50, p.rt.anchoredPosition.y);
    }
}
