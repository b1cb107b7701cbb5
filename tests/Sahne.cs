using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene, empty PlayerPrefs and normal time.</summary>
public abstract class Sahne
{
    protected Sahne()
    {
        Application.LoadLevel("test");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    /// <summary>A new object holding T, as a scene would.</summary>
    protected static T Yeni<T>(string name = "go") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
