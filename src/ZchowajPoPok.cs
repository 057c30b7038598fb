using UnityEngine;

/// <summary>
/// Hides du once, on the first Update, so other components can still reach it in their Start.
/// </summary>
public class ZchowajPoPok : MonoBehaviour
{
    public GameObject du;
    bool czyUkryto = false;
    // Update is called once per frame
    private void Update()
    {
        if (!czyUkryto)
        {
            du.SetActive(false);
            czyUkryto = true;
        }
    }
}
