/*
 * Reacts to each change of the Rozmowa code on this object: "pok" shows go, "uk" hides it, and
 * "pokt" shows it for timer seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PokazywaczoUkrywacz : MonoBehaviour
{
    Rozmowa r;
    public GameObject go;
    string poprzedniKod;
    public float timer = 1;


    void Start()
    {
        r = gameObject.GetComponent<Rozmowa>();
        // Starting from the current code means a code already set at start does not fire.
        poprzedniKod = r.obecnyKod;
    }
    void Update()
    {
        if (poprzedniKod != r.obecnyKod)
        {
            if (r.obecnyKod == "pok")
            {
                go.SetActive(true);

            }
            if (r.obecnyKod == "uk")
            {
                go.SetActive(false);
            }
            if (r.obecnyKod == "pokt")
            {
                StartCoroutine(czekaj());
            }
            poprzedniKod = r.obecnyKod;
        }
    }

    IEnumerator czekaj()
    {
        go.SetActive(true);
        yield return new WaitForSeconds(timer);
        go.SetActive(false);
    }


}
