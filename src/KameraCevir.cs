/*
 * Turns the character and camera from a two-axis input and toggles crouching. Start loads the
 * sensitivity from Hassaslik, writing 75 when it is zero, and doubles it. cevir turns the
 * character around its vertical axis by x and pitches the camera by y, clamping pitch to 4 to 47
 * degrees when standing or 4 to 70 when crouched. On standing up, egilFN steps the camera back
 * down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KameraCevir : MonoBehaviour
{

    public GameObject karakter, kamera, ates;
    public bool egilme;
    public float hassaslik;
    // Use this for initialization
    void Start() {
        if (PlayerPrefs.GetFloat("Hassaslik") != 0)
        {
            hassaslik = PlayerPrefs.GetFloat("Hassaslik") * 2;
        }
        else
        {
            PlayerPrefs.SetFloat("Hassaslik", 75);
            hassaslik = PlayerPrefs.GetFloat("Hassaslik") * 2;
        }
    }


    public void egilFN()
    {
        egilme = !egilme;

        karakter.GetComponent<Animator>().SetBool("egilme", egilme);

        if (egilme)
        {
            

        }
        else
        {
            karakter.GetComponent<Animator>().SetBool("egilme", false);
            StartCoroutine(kameradondurCN());
           

        }
    }
    IEnumerator kameradondurCN()
    {
        Debug.Log("kameradondur" + kamera.transform.localEulerAngles.x);
        // This lowers the pitch one degree every 0.02 seconds until it is at most 40, so from 70
        // it takes 30 steps.
        if (kamera.transform.localEulerAngles.x > 40)
        {
            kamera.transform.localEulerAngles -= new Vector3(1, 0, 0);

            
            yield return new WaitForSeconds(0.02f);

            StartCoroutine(kameradondurCN());
        }
        else
        {
            yield return null;
        }
    }
    public void cevir(Vector2 axis)
    {
       
        karakter.transform.Rotate(0f, axis.x * 2 * hassaslik * Time.fixedDeltaTime, 0f);
        kamera.transform.Rotate(-axis.y * hassaslik * Time.fixedDeltaTime, 0f, 0f);
        if (!egilme)
            kamera.transform.localEulerAngles = new Vector3(Mathf.Clamp(kamera.transform.localEulerAngles.x, 4, 47), 0, 0);

        else kamera.transform.localEulerAngles = new Vector3(Mathf.Clamp(kamera.transform.localEulerAngles.x, 4, 70), 0, 0);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
