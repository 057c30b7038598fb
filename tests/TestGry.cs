using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh in its own save folder, in the example's scene, "HIST1".
/// </summary>
public abstract class TestGry
{
    protected TestGry()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Host.Reset(ScenaPrzykladowa.Nazwa);
    }

    /// <summary>
    /// Puts the player beside the NPC Kowal and presses E.
    /// </summary>
    protected static void RozmawiajZKowalem(ScenaPrzykladowa s)
    {
        s.gracz.transform.position = new Vector3(2.2f, 0);
        Host.Frame();
        ScenaPrzykladowa.Nacisnij(KeyCode.E);
    }
}
