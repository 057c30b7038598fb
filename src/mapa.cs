/*
 * Runs a puzzle where typed answers must match expected strings. When the interaction flag is set
 * while the puzzle is unsolved, it opens a panel. Once every field matches, it marks the puzzle
 * solved, records that in the save file and advances task 31 to task 32.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mapa : MonoBehaviour
{
    public int id;
    
    bool nierozwiazana = true;//UWAGA
    public string[] wyniki;
    public InputField[] pola;
    Gracz_TopDown g;
    Interakcja i;

    public GameObject o;
    public Sprite s;
    public Image tlo;
    
    void Start()
    {
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        i = gameObject.GetComponent<Interakcja>();

        Zapis z = Zapisywacz.Wczytaj();
        // dodatkoweDane[id] carries the solved state across scene loads.
        if (z.dodatkoweDane[id]) Rozwiazano();
    }

    void Update()
    {
        if (i.e && nierozwiazana)
        {
            o.SetActive(true);
            i.e = false;
        }
        i.e = false;//by nie zaczelo sie od razu
        bool wsio = true;
        for(int j = 0; j < pola.Length; ++j)
        {
            // Only the typed text is lowercased, so entries in wyniki must already be lowercase to
            // match; an empty pola array counts as solved.
            if (pola[j].text.ToLower() != wyniki[j]) wsio = false;
        }
        if(wsio && nierozwiazana)
        {
            Rozwiazano();
            Zapis z = Zapisywacz.Wczytaj();
            z.dodatkoweDane[id] = true;
            Zapisywacz.Zapisz(z);

            // Each current task equal to 31 is marked done and replaced by 32.
            for (int i = 0; i < g.mz.zd.obecneZadania.Count; ++i)//odpowiedz w mapie rozwiazana
            {
                if(g.mz.zd.obecneZadania[i] == 31)
                {
                    g.mz.zd.wykonaneZadania[g.mz.zd.obecneZadania[i]] = true;
                    g.mz.zd.obecneZadania[i] = 32;
                }
            }
            g.ZapiszPostac();
        }
    }

    void Rozwiazano()
    {
        nierozwiazana = false;
        Debug.Log("Jest ok");
        tlo.sprite = s;
    }
}
