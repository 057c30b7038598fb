/*
 * Tests of the player in the example scene. The constructor builds the scene and runs one frame
 * for each test. Each test then sets input or fields, advances simulated time with Host.Frame or
 * Host.Play, and reads back movement, camera, interaction, hints, location banners and the quest
 * list.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The player: walk, room camera, interact, location banner, quest list.
/// </summary>
public class GraczTesty : TestGry
{
    readonly ScenaPrzykladowa s;

    public GraczTesty()
    {
        s = ScenaPrzykladowa.Zbuduj();
        Host.Frame();
    }

    [Fact]
    public void OsieRuszajaGraczemABlokGoZatrzymuje()
    {
        Gracz_TopDown g = s.gracz;
        Input.SetAxis("Horizontal", -1);
        Host.Frame();
        // An axis of -1 gives a velocity of exactly -3, so walking speed is 3 per unit of axis;
        // moving left also flips the sprite.
        Assert.Equal(-3, g.rb.velocity.x);
        Assert.True(g.transform.position.x < 0);
        Assert.True(g.GetComponent<SpriteRenderer>().flipX);
        Assert.True(g.an.GetBool("CzyIdzie"));

        Input.SetAxis("Horizontal", 1);
        Host.Frame();
        Assert.False(g.GetComponent<SpriteRenderer>().flipX);

        // Blocking overrides input: the axis is still 1 here, yet velocity drops to 0 and CzyIdzie
        // is cleared.
        g.blokGracza = true;
        Host.Frame();
        Assert.Equal(0, g.rb.velocity.x);
        Assert.False(g.an.GetBool("CzyIdzie"));
    }

    [Fact]
    public void KameraJedzieDoSrodkaPokoju()
    {
        // From (20, 12) the camera ends within 0.05 of (18, 10), not of the player, and it needs
        // seconds of play to get there.
        s.gracz.transform.position = new Vector3(20, 12);
        Host.Play(3);
        Assert.Equal(18, s.gracz.camera.position.x, 0.05f);
        Assert.Equal(10, s.gracz.camera.position.y, 0.05f);
    }

    [Fact]
    public void BliskiCelDostajeEIPodpowiedz()
    {
        // Targets are made at 0.5 and 1.5; only the first may count the player as near.
        InterakcjaTest t = ScenaPrzykladowa.Interaktywny("Tablica", 0.5f).AddComponent<InterakcjaTest>();
        t.i = t.GetComponent<Interakcja>();
        Interakcja daleki = ScenaPrzykladowa.Interaktywny("Daleka", 1.5f).GetComponent<Interakcja>();
        // Console output is captured and restored, so the check below can prove one press over a
        // second of play printed "E" exactly once.
        StringWriter wyjscie = new StringWriter();
        TextWriter stare = Console.Out;
        Console.SetOut(wyjscie);
        ScenaPrzykladowa.Nacisnij(KeyCode.E);
        Host.Play(1);
        Console.SetOut(stare);

        Assert.True(t.i.czyGracz);
        Assert.False(daleki.czyGracz || daleki.e);
        Assert.Equal(new[] { "E" }, wyjscie.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));

        s.gracz.tekpod = "Podpowiedź";
        s.gracz.czypokazacpodpowiedz = true;
        Host.Frame();
        Assert.True(s.gracz.podpowiedzi.gameObject.activeSelf);
        Assert.Equal("Podpowiedź", s.gracz.tekst_podpowiedz.text);
        // The hint lasts only for the frame in which czypokazacpodpowiedz was set; the next frame
        // hides it again.
        Host.Frame();
        Assert.False(s.gracz.podpowiedzi.gameObject.activeSelf);
    }

    [Fact]
    public void NazwyLokacjiPokazujaSieKolejno()
    {
        Text t = s.gracz.panelNazwyLokacji.GetComponentInChildren<Text>();
        s.gracz.DodajTekstDoKolejki("Wioska");
        s.gracz.DodajTekstDoKolejki("Las");
        // Names queue rather than replace each other. "Wioska" is mid-fade at 0.5 s and opaque by
        // 2.5 s; "Las" reaches the same mid-fade at 5.5 s, about five seconds later; by 10.5 s
        // text and panel are fully transparent.
        Host.Play(0.5f);
        Assert.Equal("Wioska", t.text);
        Assert.InRange(t.color.a, 0.3f, 0.6f);
        Host.Play(2);
        Assert.Equal(1, t.color.a, 0.01f);

        Host.Play(3);
        Assert.Equal("Las", t.text);
        Assert.InRange(t.color.a, 0.3f, 0.6f);
        Host.Play(5);
        Assert.Equal(0, t.color.a);
        Assert.Equal(0, s.gracz.panelNazwyLokacji.GetComponent<Image>().color.a);
    }

    [Fact]
    public void ListaZadanZnikaGdyGraczZablokowany()
    {
        // Quest ids 1 then 0 are listed in that order, each name followed by a newline.
        s.zegarek.zd.obecneZadania.AddRange(new[] { 1, 0 });
        Host.Frame();
        Assert.True(s.gracz.oz.gameObject.activeSelf);
        Assert.Equal("Znajdź klucz\nPorozmawiaj z kowalem\n", s.gracz.tt.text);

        s.gracz.blokGracza = true;
        Host.Frame();
        Assert.False(s.gracz.oz.gameObject.activeSelf);
    }
}
