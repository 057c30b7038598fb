/*
 * Drives the top-down player. Start loads the save into mz; each frame it moves the body unless
 * blokGracza is set, flags a nearby Interakcja, steps the camera between fixed cells, fades queued
 * location names, and shows the hint and quest-list canvases. Other scripts talk to it through
 * public fields: they set tekpod and czypokazacpodpowiedz on each frame they want a hint, and set
 * blokGracza to freeze movement and interaction. ZapiszPostac writes inventory, quests and
 * position back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gracz_TopDown : MonoBehaviour
{
	public Rigidbody2D rb;
	public float speed;
	public Transform camera;
	public float wygladzanie;
	/// <summary>
	/// Half the width and height of a camera cell, so cells are 18 by 10 units, centred on
	/// multiples of 18 and 10.
	/// </summary>
	private float camx = 9;
	private float camy = 5;
	private int curcamx;
	private int curcamy;

	[HideInInspector]
	public List<GameObject> celeWPoluE = new List<GameObject>();
    [HideInInspector]
    public bool[] uBools = new bool[6];
    /// <summary>
    /// Set on an E press and cleared only when nothing is in range, so the used target gets no hint
    /// flag again until the player leaves.
    /// </summary>
    private bool czyEklik;

    public Animator an;

	public GameObject panelNazwyLokacji;
	private Image obrazPaneluLokacji;
	private Text tekstPaneluLokacji;
	/// <summary>
	/// Seconds the front queue entry has been shown; reset when an entry ends or a new one is
	/// queued.
	/// </summary>
	private float ttl;
	private List<string> kolejkaLokacji = new List<string>();

	// Rozmowa
	public GameObject dymekZO;
	public GameObject dymekBO;
	public Text tekst;
	public Button b1;
	public Button b2;
	public Text tekstBO;
	public Image postacDialog;
	public GameObject b1a;
	public GameObject b2a;
	public GameObject imieRozmowcy;

	public MenedzerZegarka mz;

	public bool blokGracza;

    public Canvas podpowiedzi;
    public Text tekst_podpowiedz;
    public bool czypokazacpodpowiedz;
    public string tekpod;

	public Canvas oz;
	public bool czypokazacoz;
	string nazwy;

	public Text tt;
	public GameObject panelNazwyItemka;
	public Text tekstNazwyItemka;
	public Font arial;

	void Start()
    {
		mz.gameObject.SetActive(true);

		rb = rb.GetComponent<Rigidbody2D>();
		obrazPaneluLokacji = panelNazwyLokacji.GetComponent<Image>();
		tekstPaneluLokacji = panelNazwyLokacji.GetComponentInChildren<Text>();


		Zapis zap = Zapisywacz.Wczytaj();


		mz.eq.ekwipunek = zap.ekwipunek;
		// -1 marks an empty saved slot, so only real ids are appended to obecneZadania.
		for (int i = 0; i < zap.zadaniao.Length; i++)
		{
            if (zap.zadaniao[i] != -1)
            {
                mz.zd.obecneZadania.Add(zap.zadaniao[i]);
            }
		}
		mz.zd.wykonaneZadania = zap.zadaniaz;

		// The saved position is applied only if the save was made in this scene.
		if (zap.nazwaSceny == SceneManager.GetActiveScene().name)
		{
			transform.position = new Vector3(zap.x, zap.y);
		}

		if (zap.czcionka)
		{
			tekstBO.font = arial;
			tekst.font = arial;
			b1.GetComponentInChildren<Text>().font = arial;
			b2.GetComponentInChildren<Text>().font = arial;
			imieRozmowcy.GetComponentInChildren<Text>().font = arial;
		}



		// Rewrites the save with the current scene name and the player's place in it, so a later
		// load of this scene puts the player here and not at a place from another scene.
		zap.nazwaSceny = SceneManager.GetActiveScene().name;
		zap.x = transform.position.x;
		zap.y = transform.position.y;
		Zapisywacz.Zapisz(zap);



		czypokazacoz = true;
	}

	// Update is called once per frame
	void Update()
    {
		if (!blokGracza)
		{
			float mx = speed * Input.GetAxisRaw("Horizontal");
			float my = speed * Input.GetAxisRaw("Vertical");

			rb.velocity = new Vector2(mx, my);

			if (rb.velocity.x > 0)
			{
				gameObject.GetComponent<SpriteRenderer>().flipX = false;
			}
			if (rb.velocity.x < 0)
			{
				gameObject.GetComponent<SpriteRenderer>().flipX = true;
			}

			if (mx == 0 && my == 0)
			{
				an.SetBool("CzyIdzie", false);
			}
			else
			{
				an.SetBool("CzyIdzie", true);
			}

            FindVisibleTargetsE();
            // Only the first collider returned gets the hint flag and the E press.
            if (celeWPoluE.Count != 0)
            {
                if (!czyEklik)
                    celeWPoluE[0].GetComponent<Interakcja>().czyGracz = true;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    celeWPoluE[0].GetComponent<Interakcja>().e = true;
                    czyEklik = true;
                }
            }
            else
            {
                czyEklik = false;
            }
		}
		else
		{
			rb.velocity = new Vector2(0, 0);
			an.SetBool("CzyIdzie", false);
		}

		Kamera();

		if (czypokazacpodpowiedz)
		{
			tekst_podpowiedz.text = tekpod;
			podpowiedzi.gameObject.SetActive(true);
		}
		else
		{
			podpowiedzi.gameObject.SetActive(false);
		}

        // Cleared every frame, so a hint stays only while some script keeps setting the flag each
        // frame.
        czypokazacpodpowiedz = false;

		if (czypokazacoz && !blokGracza)
		{
			
			oz.gameObject.SetActive(true);

			for (int i = 0; i < mz.zd.obecneZadania.Count; i++)
			{
				nazwy += mz.zd.zadania[mz.zd.obecneZadania[i]].nazwa;
				nazwy += "\n";
			}

			tt.text = nazwy;

			// Emptied after use because nazwy is a field and would otherwise grow each frame.
			nazwy = "";
		}
		else
		{
			oz.gameObject.SetActive(false);
		}
	}

    private void FindVisibleTargetsE()
    {
        celeWPoluE.Clear();
        // Radius 1 around the player; the list is rebuilt from scratch on each call.
        Collider2D[] targetsInViewRadius = Physics2D.OverlapCircleAll(new Vector2(transform.position.x, transform.position.y), 1);

        for (int i = 0; i < targetsInViewRadius.Length; i++)
        {
            Transform target = targetsInViewRadius[i].transform;

            Interakcja inter = target.GetComponent<Interakcja>();

            if (inter)
            {
                celeWPoluE.Add(inter.gameObject);
            }
        }
    }

	private void Kamera()
	{
		// Steps to a neighbour cell when its centre is closer than the current one; e.g. x = 10 in
		// cell 0: |10-18| = 8 < 10, so curcamx becomes 1. At most one step per axis per frame.
		if (Mathf.Abs(transform.position.x - (camx * (curcamx + 1) * 2)) < Mathf.Abs(transform.position.x - (camx * curcamx * 2)))
			curcamx++;

		if (Mathf.Abs(transform.position.x - (camx * (curcamx - 1) * 2)) < Mathf.Abs(transform.position.x - (camx * curcamx * 2)))
			curcamx--;

		if (Mathf.Abs(transform.position.y - (camy * (curcamy + 1) * 2)) < Mathf.Abs(transform.position.y - (camy * curcamy * 2)))
			curcamy++;

		if (Mathf.Abs(transform.position.y - (camy * (curcamy - 1) * 2)) < Mathf.Abs(transform.position.y - (camy * curcamy * 2)))
			curcamy--;

		// Lerp factor wygladzanie * deltaTime eases the camera toward the cell centre, keeping its
		// z.
		camera.position = Vector3.Lerp(camera.position, new Vector3(curcamx * (2 * camx), curcamy * (2 * camy), camera.position.z), wygladzanie * Time.deltaTime);

		handlerTekstuStrefy();
	}



    private void handlerTekstuStrefy()
	{
		// Shows the front entry; after 5 seconds it is removed and the next one starts from ttl 0.
		if(kolejkaLokacji.Count > 0)
		{
            tekstPaneluLokacji.text = kolejkaLokacji[0];
			// Half pi seconds before the 5-second end the fade-out sine starts at 1, and it falls to
			// 0 at ttl = 5.
			if (ttl > 5 - 0.5f * Mathf.PI)
			{
				obrazPaneluLokacji.color = new Color(1, 1, 1, Mathf.Sin(Mathf.Clamp(ttl - 5 + Mathf.PI, 0, ttl - 5 + (1.5f * Mathf.PI))));
				tekstPaneluLokacji.color = new Color(1, 1, 1, Mathf.Sin(Mathf.Clamp(ttl - 5 + Mathf.PI, 0, ttl - 5 + (1.5f * Mathf.PI))));
			}
			else
			{
                // Fade-in: sin of ttl clamped to 0..half pi takes alpha from 0 to 1 over about
                // 1.57 seconds.
                obrazPaneluLokacji.color = new Color(1, 1, 1, Mathf.Sin(Mathf.Clamp(ttl, 0, 0.5f * Mathf.PI)));
				tekstPaneluLokacji.color = new Color(1, 1, 1, Mathf.Sin(Mathf.Clamp(ttl, 0, 0.5f * Mathf.PI)));
			}
            ttl += Time.deltaTime;
			if (ttl > 5)
			{
				kolejkaLokacji.RemoveAt(0);
				ttl = 0;
			}
		}
		else
		{
			obrazPaneluLokacji.color = new Color(1, 1, 1, 0);
			tekstPaneluLokacji.color = new Color(1, 1, 1, 0);
		}
	}

    public void DodajTekstDoKolejki(string n)
    {
        kolejkaLokacji.Add(n);
        // Resetting ttl also restarts the fade of whatever entry is already at the front.
        ttl = 0;
    }

	/// <summary>
	/// Loads the save, overwrites inventory, quests and position, and writes it back, so other
	/// saved fields keep their values.
	/// </summary>
	public void ZapiszPostac()
	{
		Zapis zap = Zapisywacz.Wczytaj();



		zap.ekwipunek = mz.eq.ekwipunek;
		// zap.zadaniao must have at least as many slots as there are current quests, or indexing
		// throws.
		for (int i = 0; i < mz.zd.obecneZadania.Count; i++)
		{
			zap.zadaniao[i] = mz.zd.obecneZadania[i];
		}
		// Fills the remaining slots of the array with -1 so stale ids are not reloaded.
		for (int i = 0; i < zap.zadaniao.Length - mz.zd.obecneZadania.Count; i++)
		{
			zap.zadaniao[mz.zd.obecneZadania.Count + i] = -1;
		}
		zap.zadaniaz = mz.zd.wykonaneZadania;

		zap.x = transform.position.x;
		zap.y = transform.position.y;
		zap.nazwaSceny = SceneManager.GetActiveScene().name;



		Zapisywacz.Zapisz(zap);
	}
}
