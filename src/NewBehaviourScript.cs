/*
 * Watches the Rozmowa code on this object and activates g when a changed code contains a "wp" part
 * between '&' separators.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    Rozmowa r;
    public GameObject g;
    string poprzedniKod;
    // Use this for initialization
    void Start()
    {
        r = gameObject.GetComponent<Rozmowa>();
    }

    // Update is called once per frame
    void Update()
    {
        if (r.obecnyKod != poprzedniKod)
        {
            string[] bits = r.obecnyKod.Split('&');
            foreach (string b in bits)
            {
                if (b == "wp")
                {
                    g.SetActive(true);
                }
            }
        }

        // Remembered so a code is handled only once, until it changes.
        poprzedniKod = r.obecnyKod; 
    }
}
