/*
 * On E it fills the shared PContainer with the Panel's name and description, optionally shows a
 * sprite, blocks the player and stores the target scene. The button is disabled with a locked
 * label when the Panel needs an item the player lacks. LScene loads the stored scene, and
 * OdblokGracza releases the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PokażPanel : MonoBehaviour
{
    public Interakcja i;
    public Panel p;
    public PContainer pc;
    /// <summary>
    /// Static, so the instance that last opened the panel decides which scene LScene loads.
    /// </summary>
    public static string ScenaDozalad;
    private Gracz_TopDown g;
	public Image im;
	public Sprite s;

    // Use this for initialization
    void Start()
    {
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
    }

    // Update is called once per frame
    void Update()
    {
        if (i.e)
        {
            pc.nazwa.text = p.nazwa;
            pc.opis.text = p.opis;

			if (im != null && s != null)
			{
				im.sprite = s;
				im.color = new Color(1, 1, 1, 1);
				im.gameObject.SetActive(true);
			}
			if (s == null && im != null)
			{
				im.color = new Color(0, 0, 0, 0);
			}

			// idPrzed -1 skips the check; e.g. idPrzed 3 with slot 3 false locks the button.
			if (p.idPrzed >= 0 && !g.mz.eq.ekwipunek[p.idPrzed])
            {
                pc.przycisk.GetComponent<Button>().interactable = false;
                pc.przycisk.GetComponentInChildren<Text>().text = "Drzwi zablokowane";
            }
            else
            {
                pc.przycisk.GetComponent<Button>().interactable = true;
                pc.przycisk.GetComponentInChildren<Text>().text = "Wejdź";
            }
            g.blokGracza = true;
            pc.gameObject.SetActive(true);
            ScenaDozalad = p.scenaDocelowa;
            i.e = false;
        }
		if (i.czyGracz)
		{
			g.tekpod = "Kliknij E, aby wykonać akcję";
			g.czypokazacpodpowiedz = true;
			i.czyGracz = false;
		}
	}

    public void LScene()
    {
        SceneManager.LoadScene(ScenaDozalad, LoadSceneMode.Single);
    }

    public void OdblokGracza()
    {
        g.blokGracza = false;
    }
}
