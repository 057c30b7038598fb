using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The watch menu: shows the chosen item of eq and the chosen quest of zd.
/// </summary>
public class MenedzerZegarka : MonoBehaviour
{
    public Ekwipunek eq;
    public MenedzerZadan zd;
    public int wyswietlanyItemek;
    public int wyswietlaneZadanie;

    public Text nazwaItemka;
    public Text opisItemka;
    public Image obrazekItemka;
    public Text nazwaZadania;
    public Text opisZadania;

    public void refreshEq()
    {
        Przedmiot p = eq.przedmioty[wyswietlanyItemek];
        nazwaItemka.text = p.nazwa;
        opisItemka.text = p.opis;
        obrazekItemka.sprite = p.obrazek;
    }

    public void refreshZad()
    {
        Zadanie z = zd.zadania[wyswietlaneZadanie];
        nazwaZadania.text = z.nazwa;
        opisZadania.text = z.opis;
    }
}
