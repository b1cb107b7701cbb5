/*
 * Once at start, adds the GameObject of every active AudioSource in the scene to Sesler, after
 * anything the list already holds.
 */
using System.Collections.Generic;
using UnityEngine;
public class Testingooo : MonoBehaviour
{
    public List<GameObject> Sesler;
    void Start()
    {
        var dizi = FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource a in dizi)
        {
            Sesler.Add(a.gameObject);
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
