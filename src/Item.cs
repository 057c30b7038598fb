/*
 * A pickup tied to an inventory slot by id. At start it hides itself if the player's Ekwipunek
 * already marks that slot. While the player is in range it pulses its colour and requests a hint
 * from Gracz_TopDown. On E it marks the slot, shows a notice panel, and removes its collider and
 * sprite. 2.5 seconds later it hides the panel and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
    public Interakcja i;
    private Ekwipunek eq;
    public int id;
    private SpriteRenderer sr;
    private GameObject p;
    private Text nazwa;
    private Text t;
    private Canvas c;
    private Gracz_TopDown g;

    // Use this for initialization
    void Start()
    {
        i = gameObject.GetComponent<Interakcja>();
        sr = gameObject.GetComponent<SpriteRenderer>();
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();

        p = g.panelNazwyItemka;
        nazwa = g.tekstNazwyItemka;
        t = g.tekst_podpowiedz;
        c = g.podpowiedzi;

		if (GameObject.Find("Player").GetComponent< Ekwipunek>().ekwipunek[id])
		{
			gameObject.SetActive(false);
		}
	}

    // Update is called once per frame
    void Update()
    {
        // sr reads as null once the sprite is destroyed after pickup, which stops all handling
        // while the coroutine waits.
        if(sr != null)
        {
			if (i.czyGracz == true)
			{
				g.tekpod = "Kliknij E, aby podnieść przedmiot";
				g.czypokazacpodpowiedz = true;
                // Grey level (sin+1)/4+0.5 swings between 0.5 and 1.
                sr.color = new Color((Mathf.Sin(Time.fixedTime * 2) + 1) / 4 + 0.5f, (Mathf.Sin(Time.fixedTime * 2) + 1) / 4 + 0.5f, (Mathf.Sin(Time.fixedTime * 2) + 1) / 4 + 0.5f);
				i.czyGracz = false;
			}
			else
			{
				sr.color = Color.white;
			}
			if (i.e == true)
			{
				i.e = false;
				GameObject.Find("Player").GetComponent<Ekwipunek>().ekwipunek[id] = true;
				StartCoroutine(wylaczob());
				p.gameObject.SetActive(true);
				nazwa.text = "Dodano nowy przedmiot do ekwipunku - " + gameObject.name;
				Destroy(gameObject.GetComponent<Collider2D>());
				Destroy(gameObject.GetComponent<SpriteRenderer>());
			} 
        }
    }

	IEnumerator wylaczob()
	{
		yield return new WaitForSeconds(2.5f);
		p.gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
