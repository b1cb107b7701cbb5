/*
 * Ends a level when an object on layer 9 enters this trigger. Normally it darkens the screen,
 * slows time and loads sonraki_seviye; when oyunson is set, it shows a game-end card, saves
 * progress keys and returns to anamenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SeviyeSon : MonoBehaviour
{
    public Image ekran_kararma;
    public bool oyunson;
    public Image oyunson_resim;
    public Text oyunson_yazi;
    public string sonraki_seviye;
    
    public bool gecis;
    // Start is called before the first frame update
    void Start()
    {
        
    }
   

    void gecisFN()
    {
        // gecis makes the transition start only once, even if more colliders enter.
        if (!gecis)
        {
            gecis = true;
            ekran_kararma.gameObject.SetActive(true);
            // Starts fully transparent and fades in over 1.5 s of unscaled time, so the slowdown
            // does not stretch the fade.
            ekran_kararma.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            ekran_kararma.CrossFadeAlpha(1, 1.5f, true);
            StartCoroutine(gecisCN());
            Time.timeScale = 0.3f;
            

        }
    }
    /// <summary>
    /// Each step lowers timeScale by 0.01. WaitForSeconds counts scaled time, so timeScale*0.05 is
    /// about 0.05 real seconds per step, and going from 0.3 down to 0.1 takes about 20 steps, or
    /// roughly one real second, plus one more real second before loading.
    /// </summary>
    IEnumerator gecisCN()
    {
        if (Time.timeScale > 0.1f)
        {
            Time.timeScale -= 0.01f;
            yield return new WaitForSeconds(Time.timeScale * 0.05f);
            StartCoroutine(gecisCN());
        }
        else
        {
            yield return new WaitForSeconds(Time.timeScale * 1);
            

            PlayerPrefs.SetString("kayitac_durum", "0");
            Application.LoadLevel(sonraki_seviye);
        }
    }


    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == 9 && !oyunson)
        {
            gecisFN();
        }
        else if(col.gameObject.layer == 9 && oyunson)
        {
            oyunSonFN();
        }
    }

    public void oyunSonFN()
    {
        if(PlayerPrefs.GetString("Dil") == "TR")
        {
            oyunson_yazi.text = "DEVAM EDECEK";
        }
        else
        {
            oyunson_yazi.text = "TO BE CONTINUED";
        }
        oyunson_resim.gameObject.SetActive(true);
        oyunson_resim.GetComponent<CanvasRenderer>().SetAlpha(1);
        oyunson_resim.CrossFadeAlpha(0, 0, true);
        oyunson_resim.CrossFadeAlpha(1, 1.5f, true);

        oyunson_yazi.GetComponent<CanvasRenderer>().SetAlpha(1);
        oyunson_yazi.CrossFadeAlpha(0, 0, true);
        oyunson_yazi.CrossFadeAlpha(1, 2f, true);

        PlayerPrefs.SetString("kayityer", "s5");
        PlayerPrefs.SetFloat("yersayi", 99);
        PlayerPrefs.SetString("kayitbolum", "s5");
        StartCoroutine(oyunsonCN());

    }
    IEnumerator oyunsonCN()
    {
        
        // 5*timeScale scaled seconds is five real seconds at whatever timeScale is current.
        yield return new WaitForSeconds(5f*Time.timeScale);
        Application.LoadLevel("anamenu");


    }


}
