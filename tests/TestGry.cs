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
}
