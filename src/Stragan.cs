using UnityEngine;

public class Stragan : MonoBehaviour
{
    private Interakcja i;
    private Gracz_TopDown g;
    public GameObject UiStraganu;
    // Start is called before the first frame update
    void Start()
    {
        g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
        i = GetComponent<Interakcja>();
    }

    // Update is called once per frame
    void Update()
    {
        if (i.e)
        {
            UiStraganu.SetActive(true);
            i.e = false;
        }
    }
    /// <summary>
    /// Buying only works if the player owns item 8; otherwise the call does nothing. An id outside
    /// the inventory array throws.
    /// </summary>
    public void DodajItem(int id)
    {
        Debug.Log(g.mz.eq.ekwipunek[8]);
        if (g.mz.eq.ekwipunek[8])
        {
            g.mz.eq.ekwipunek[id] = true;
        }
    }
}
