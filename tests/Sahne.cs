using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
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

    protected static string SahneAdi { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>A checkpoint as a level holds it, with the "karakter" player that it needs.</summary>
    protected static Kayit_Olum KayitNoktasi(bool merkez)
    {
        var k = Yeni<Kayit_Olum>(); k.tag = "kayitnoktasi"; k.KayitMerkez = merkez; k.ekran_kararma = Yeni<Image>();
        (k.karakter = new GameObject { tag = "karakter" }).AddComponent<MoveObject>();
        return k;
    }
}
