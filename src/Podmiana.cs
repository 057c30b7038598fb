/*
 * Sets sr's sprite to s on every frame in which the Rozmowa on this object has the code "zsrr".
 */
using UnityEngine;


    public class Podmiana : MonoBehaviour
    {
        public SpriteRenderer sr;
        public Sprite s;
        private Rozmowa roz;
        void Start()
        {
            roz = gameObject.GetComponent<Rozmowa>();
        }

        void Update()
        {
            if (roz.obecnyKod == "zsrr")
            {
                sr.sprite = s;
            }
        }
        
    }
