/*
 * Tests of the screens outside play: the main menu's scene buttons, the settings panel and the
 * watch's item and quest panels. Ustawienia builds the settings component and its controls by
 * hand, then runs one frame so it can read the save. The test then calls its handlers and checks
 * Screen, QualitySettings, the AudioMixer and the save file.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static ScenaPrzykladowa;

/// <summary>
/// Screens: main menu, settings, the watch.
/// </summary>
public class MenuTesty : TestGry
{
    static string Scena => SceneManager.GetActiveScene().name;

    [Fact]
    public void MenuPrzechodziMiedzyScenami()
    {
        menu m = Obiekt("Menu").AddComponent<menu>();
        // With no save, wzn starts at HIST1; once a save names "LAS", wzn resumes there.
        m.wzn();
        Assert.Equal("HIST1", Scena);
        Zapisywacz.Zapisz(new Zapis { nazwaSceny = "LAS" });
        m.wzn();
        Assert.Equal("LAS", Scena);
        m.quiz();
        Assert.Equal("Quiz", Scena);
        m.wyjdm();
        Assert.Equal("Menu", Scena);
        m.pdm();
        Assert.Equal("HIST1", Scena);
        m.wyj();
        // wyj only requests quitting, which shows up in Host.QuitRequested.
        Assert.True(Host.QuitRequested);
    }

    static ustawienia Ustawienia()
    {
        ustawienia u = Obiekt("Ustawienia").AddComponent<ustawienia>();
        u.s = Ui<Slider>("Dzwiek");
        u.am = new AudioMixer();
        u.rozd = Ui<Dropdown>("Rozdzielczosc");
        u.jak = Ui<Dropdown>("Jakosc");
        u.jak.AddOptions(new List<string> { "Niska", "Średnia", "Wysoka" });
        u.czcionka = Ui<Toggle>("Czcionka");
        u.fullscreen = Ui<Toggle>("PelnyEkran");
        // This frame lets the component fill its controls from the save before the test reads
        // them.
        Host.Frame();
        return u;
    }

    [Fact]
    public void UstawieniaWczytujaStosujaIZapisuja()
    {
        Screen.resolutions = new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        Screen.currentResolution = Screen.resolutions[2];
        Zapisywacz.Zapisz(new Zapis { rozdzielczosc = 99, jakoscTex = 2, dzwiek = -10, czcionka = true, fullscreen = true });
        ustawienia u = Ustawienia();
        // 800 x 600 is left out of the list, so only two options remain. The saved 99 becomes 1
        // through the Dropdown clamp: Max(0, Min(99, 2 - 1)) = 1.
        Assert.Equal(new[] { "1280 x 720", "1920 x 1080" }, u.rozd.options.Select(o => o.text));
        Assert.Equal(1, u.rozd.value);
        Assert.Equal((2, -10f, true, true), (u.jak.value, u.s.value, u.czcionka.isOn, u.fullscreen.isOn));
        Assert.True(Screen.fullScreen);

        // A save with default fields turns full screen off.
        Zapisywacz.Zapisz(new Zapis { rozdzielczosc = 0 });
        u = Ustawienia();
        Assert.Equal(0, u.rozd.value);
        Assert.False(Screen.fullScreen);

        // Index 1 means the second listed option, 1920 x 1080, not Screen.resolutions[1], because
        // 800 x 600 was dropped.
        u.ustawrozdzielczosc(1);
        Assert.Equal(1080, Screen.currentResolution.height);
        u.fullscreen.isOn = true;
        u.ustawFullscreen();
        Assert.True(Screen.fullScreen);
        u.ustawjakosc(1);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        u.ustawdzwiek(-20);
        // The slider value goes straight into the mixer's "volume" parameter.
        Assert.True(u.am.GetFloat("volume", out float glosnosc) && glosnosc == -20);

        u.czcionka.isOn = true;
        u.ZmienCzcionke();
        // The font toggle is saved at once, without ZapiszIWyjdz.
        Assert.True(Zapisywacz.Wczytaj().czcionka);
        u.rozd.value = 1;
        u.jak.value = 2;
        u.s.value = -5;
        // ZapiszIWyjdz takes its values from the controls' current state.
        u.ZapiszIWyjdz();
        Zapis z = Zapisywacz.Wczytaj();
        Assert.Equal((1, 2, -5f, true), (z.rozdzielczosc, z.jakoscTex, z.dzwiek, z.fullscreen));

        // reset writes a save equal to a new Zapis and returns to the menu.
        u.reset();
        Assert.Equivalent(new Zapis(), Zapisywacz.Wczytaj(), strict: true);
        Assert.Equal("Menu", Scena);
    }

    [Fact]
    public void ZegarekPokazujePrzedmiotIZadanie()
    {
        ScenaPrzykladowa s = Zbuduj();
        Zmien_opis opis = Obiekt("Pozycja", s.zegarek.transform).AddComponent<Zmien_opis>();
        // Id 1 selects item 1 ("Mapa") for zmienEq and quest 1 ("Znajdź klucz") for zmienZ.
        opis.id = 1;
        Host.Play(0.1f);
        opis.zmienEq();
        MenedzerZegarka mz = s.zegarek;
        Assert.Equal(("Mapa", "Mapa okolicy."), (mz.nazwaItemka.text, mz.opisItemka.text));
        Assert.Equal(mz.eq.przedmioty[1].obrazek, mz.obrazekItemka.sprite);
        opis.zmienZ();
        Assert.Equal(("Znajdź klucz", "Kowal zgubił klucz przy drzwiach."), (mz.nazwaZadania.text, mz.opisZadania.text));
    }
}
