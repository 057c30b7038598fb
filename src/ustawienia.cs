/*
 * Drives a settings screen. Start fills the resolution dropdown, adjusts and re-saves the stored
 * settings, then pushes them into the controls. The setter methods apply each change immediately,
 * and ZapiszIWyjdz writes the control values back to the save file.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class ustawienia : MonoBehaviour
{

    public Slider s;
    public AudioMixer am;

    public Dropdown rozd;
    public Dropdown jak;

    Resolution[] rozdzielczosci;

    public Toggle czcionka;

    public Toggle fullscreen;

    // Start is called before the first frame update
    void Start()
    {
        rozdzielczosci = Screen.resolutions;
        rozd.ClearOptions();
        List<string> opcje = new List<string>();
        int obecnarozd = 0;
        // The loop starts at index 1 and skips the first reported resolution, so dropdown entry k
        // corresponds to rozdzielczosci[k+1].
        for(int i = 1; i < rozdzielczosci.Length; ++i)
        {
            string opcja = rozdzielczosci[i].width.ToString() + " x " + rozdzielczosci[i].height.ToString();
            opcje.Add(opcja);
            if(rozdzielczosci[i].width == Screen.currentResolution.width)
            {
                if (rozdzielczosci[i].height == Screen.currentResolution.height)
                    obecnarozd = i - 1;

            }
            
        }
        Zapis z = Zapisywacz.Wczytaj();
        // Only values above the array length are replaced with the current resolution's entry, and
        // the result is saved before the controls are set.
        if (z.rozdzielczosc > rozdzielczosci.Length)
            z.rozdzielczosc = obecnarozd;
        Zapisywacz.Zapisz(z);

        rozd.AddOptions(opcje);
        rozd.RefreshShownValue();


        czcionka.isOn = z.czcionka;
        rozd.value = z.rozdzielczosc;
        jak.value = z.jakoscTex;
        s.value = z.dzwiek;
        fullscreen.isOn = z.fullscreen;

        Screen.fullScreen = fullscreen.isOn;
    }

    public void ustawrozdzielczosc (int rozdzielczoscIn)
    {
        // Adds 1 to undo the dropdown offset, so dropdown entry 2 applies rozdzielczosci[3].
        Resolution res = rozdzielczosci[rozdzielczoscIn + 1];
        Screen.SetResolution(res.width, res.height, Screen.fullScreen);
    }

    public void ustawFullscreen()
    {
        Screen.fullScreen = fullscreen.isOn;
    }

    public void ustawjakosc(int jakoscIn)
    {
        QualitySettings.SetQualityLevel(jakoscIn);
    }
    public void ustawdzwiek(float glosnosc)
    {
        am.SetFloat("volume", glosnosc);
    }

    public void reset()
    {
        // Overwrites the save with a default Zapis, then returns to the menu.
        Zapisywacz.Zapisz(new Zapis());
        SceneManager.LoadScene("Menu");
    }

    public void ZmienCzcionke()
    {
        Zapis z = Zapisywacz.Wczytaj();
        z.czcionka = czcionka.isOn;
        Zapisywacz.Zapisz(z);
    }

    public void ZapiszIWyjdz()
    {
        Zapis z = Zapisywacz.Wczytaj();
        z.czcionka = czcionka.isOn;
        z.rozdzielczosc = rozd.value;
        z.jakoscTex = jak.value;
        z.dzwiek = s.value;
        z.fullscreen = fullscreen.isOn;
        Zapisywacz.Zapisz(z);
    }
}
