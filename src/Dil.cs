using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One text in both languages, matching the saved "Dil" value TR or EN.
/// </summary>
[System.Serializable]
public class dilSinif
{
    public string TR;
    public string EN;
}
public class Dil : MonoBehaviour {
    public List<dilSinif> yazilar;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
