using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// nazwa must match a scene in the build settings.
    /// </summary>
    public void Load(string nazwa)
    {
        SceneManager.LoadScene(nazwa);
    }
}
