using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene in one of four ways: after a timer, on interaction, on trigger contact, or when
/// the Rozmowa on the same object reaches the codes "load" or "lst".
/// </summary>
public class ZaladujLvl : MonoBehaviour
{
    public string nazwa;
    private Rozmowa roz;
    public bool uruchomPoChwili, przyInterakcji;
    private Interakcja i;
    public float poJakiejChwili;
    private float timer;
    public Animator transition;
    public float transitionTime = 1f;
    public string sciezkaJsona;
    public static string path;
    public Vector3 kierunekTeleportacji;
    private Gracz_TopDown g;
    public bool czytel, czyPrzyKol;
    // Start is called before the first frame update
    void Start()
    {
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        if (uruchomPoChwili)
        {
            timer = poJakiejChwili;
        }
        else if (przyInterakcji)
        {
            i = gameObject.GetComponent<Interakcja>();
        }
        else
        {
            // Rozmowa is only looked up when neither the timer nor interaction mode is used, so
            // code-driven loads work only in that case.
            roz = gameObject.GetComponent<Rozmowa>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The code is cleared once acted on, so the load is started once.
        if(roz != null && roz.obecnyKod == "load")
        {
            roz.obecnyKod = "";
            Zaladuj_level(nazwa);
        }
        if (roz != null && roz.obecnyKod == "lst")
        {
            roz.obecnyKod = "";
            Zapis z = Zapisywacz.Wczytaj();
            z.x = kierunekTeleportacji.x;
            z.y = kierunekTeleportacji.y;
            Zapisywacz.Zapisz(z);
            // "lst" reloads the current scene and first stores the teleport x,y as the saved
            // position.
            Zaladuj_level(SceneManager.GetActiveScene().name, false);
        }
        if (uruchomPoChwili && timer <= 0)
        {
            uruchomPoChwili = false;
            Zaladuj_level(nazwa);
        }
        if(przyInterakcji && i.e)
        {
            i.e = false;
            Zaladuj_level(nazwa);
        }
        // i.e is cleared above, so this adds no second load; Zaladuj_level itself stores the
        // teleport target when czytel is set.
        if(czytel && przyInterakcji && i.e)
        {
            Zaladuj_level(nazwa);
        }
        if (przyInterakcji && i.czyGracz)
        {
            g.tekpod = "Kliknij E, aby wykonać akcję";
            g.czypokazacpodpowiedz = true;
            i.czyGracz = false;
        }
        timer -= Time.deltaTime;
    }
    public void Zaladuj_level(string st,bool czyZapisac = true)
    {
        if (czyZapisac == true && g != null)
        {
            g.ZapiszPostac();
        }
        if (czytel == true)
        {
            Zapis z = Zapisywacz.Wczytaj();
            z.x = kierunekTeleportacji.x;
            z.y = kierunekTeleportacji.y;
            z.nazwaSceny = nazwa;
            Zapisywacz.Zapisz(z);
        }
        StartCoroutine(laduj_Level(st));
    }
    /// <summary>
    /// Waits transitionTime seconds; the animator must have a "Start" trigger.
    /// </summary>
    IEnumerator laduj_Level(string level)
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(level);
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(czyPrzyKol && collision.tag == "Player")
        {
            Zaladuj_level(nazwa);
        }
    }
}
