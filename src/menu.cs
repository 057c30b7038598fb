/*
 * Button handlers: wzn resumes by loading the scene name stored in the save file, and the others
 * load fixed scenes or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public void wzn()
    {
        Zapis z = Zapisywacz.Wczytaj();
        SceneManager.LoadScene(z.nazwaSceny);
    }

    public void wyj()
    {
        Application.Quit();
    }

    public void wyjdm()
    {
        SceneManager.LoadScene("Menu");
    }

    public void pdm()
    {
        SceneManager.LoadScene("HIST1");
    }

    public void quiz()
    {
        SceneManager.LoadScene("Quiz");
    }
}
