// The example: plays the scene "HIST1" as a player would, with scripted input, and prints what the
// player sees at each step.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "gra-przyklad");
File.Delete(Application.persistentDataPath + "/z.nre");
Host.Reset(ScenaPrzykladowa.Nazwa);
ScenaPrzykladowa s = ScenaPrzykladowa.Zbuduj();
Gracz_TopDown g = s.gracz;
Host.Frame();
Krok("Scena " + SceneManager.GetActiveScene().name + ", gracz na " + g.transform.position);

s.IdzDo(2.2f);
Krok("Podchodzę do kowala");
ScenaPrzykladowa.Nacisnij(KeyCode.E);
Krok("E");
g.b1a.SetActive(true); // the option button "Tak", as the scene's button would
Host.Frame();
Krok("Odpowiadam: " + g.b1.GetComponentInChildren<Text>().text);
ScenaPrzykladowa.Nacisnij(KeyCode.Return);
Krok("Enter");
ScenaPrzykladowa.Nacisnij(KeyCode.Return);
Krok("Enter, koniec rozmowy");

s.IdzDo(5.2f);
Krok("Podchodzę do klucza");
ScenaPrzykladowa.Nacisnij(KeyCode.E);
Krok("E");
Host.Play(3);
Krok("3 s później, klucz na scenie: " + (GameObject.Find("Klucz") != null));

s.IdzDo(8.2f);
Krok("Podchodzę do drzwi");
ScenaPrzykladowa.Nacisnij(KeyCode.E);
Krok("E");
s.drzwi.LScene(); // the panel's button "Wejdź", as the scene's button would
Host.Frame();
Console.WriteLine("== Wejdź: wczytana scena " + SceneManager.GetActiveScene().name + ", gracz na scenie: " + (GameObject.Find("Player") != null));
Console.WriteLine("Zapis: " + Application.persistentDataPath + "/z.nre");

// Prints what is on the screen now.
void Krok(string opis)
{
    Console.WriteLine("== " + opis);
    if (g.podpowiedzi.gameObject.activeSelf) Console.WriteLine("  podpowiedź: " + g.tekst_podpowiedz.text);
    if (g.dymekZO.activeSelf) Console.WriteLine("  " + g.imieRozmowcy.GetComponent<Text>().text + ": " + g.tekst.text + " [" + g.b1.GetComponentInChildren<Text>().text + " | " + g.b2.GetComponentInChildren<Text>().text + "]");
    if (g.dymekBO.activeSelf) Console.WriteLine("  " + g.imieRozmowcy.GetComponent<Text>().text + ": " + g.tekstBO.text.Replace("\n", " / "));
    if (g.oz.gameObject.activeSelf && g.tt.text != "") Console.WriteLine("  zadania: " + g.tt.text.Trim().Replace("\n", ", "));
    if (g.panelNazwyItemka.activeSelf) Console.WriteLine("  " + g.tekstNazwyItemka.text);
    if (s.drzwi.pc.gameObject.activeSelf) Console.WriteLine("  panel: " + s.drzwi.pc.nazwa.text + " – " + s.drzwi.pc.opis.text + " [" + s.drzwi.pc.przycisk.GetComponentInChildren<Text>().text + "]");
}
