/*
 * Each Escape key press toggles the escMenu object between active and inactive.
 */
using UnityEngine;

public class Esc : MonoBehaviour
{
	public GameObject escMenu;

    // Update is called once per frame
    void Update()
    {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            if (escMenu.activeSelf == true)
                escMenu.SetActive(false);
            else
				escMenu.SetActive(true);
		}
    }
}
