using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh in its own save folder, in the scene "Poziom1".
/// </summary>
public abstract class TestGry
{
    protected TestGry()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Host.Reset("Poziom1");
    }
}
