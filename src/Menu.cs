/*
 * Runs a menu that acts either as the main menu or as the in-game pause menu, chosen by the
 * anamenu and menuAcBt flags. Save state, settings and language all live in PlayerPrefs. The
 * main-menu buttons read the save keys, the settings handlers apply each slider and write it back,
 * and yazdirFN relabels the registered Texts whenever the menu opens or the language changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using admob;
using UnityEngine.UI;
using UnityEngine.Audio;


[System.Serializable]
public class yazilar
{
    public Text[] yazi;
}
public class Menu : MonoBehaviour {
    [Header("Ana Menü")]
    public Button devamBT;
    Admob ad;
    public bool anamenu;
    public Light[] isiklar;
    public Image ekran_kararma;
    public GameObject YeniOyunSorgu;

    [Space(10)]
    public GameObject KontrolCanvas;
    public GameObject MenuCanvas;
    public Dil dil;
    public List<yazilar> Yazilar;







    [Tooltip("Menüyü açan butonda menü içindeki düzeltmeler yapılmayacak.")]
    public bool menuAcBt;

    
    [Header("Menuler")]
    public GameObject AyarlarGO;
    public GameObject MenuGO;
    

    [Header("Ayarlar")]
    public Slider Ses_slider;
    public AudioMixer ses;
    [Space(10)]
    public Slider Kalite_slider;
    [Space(10)]
    public Slider Hassaslik_slider;
    public KameraCevir hassaslikGO;




    /***** /REKLAM *****/
    IEnumerator ReklamCN()
    {
        ad.initAdmob("YOUR_BANNER_AD_UNIT_ID",
                                     "YOUR_ADMOB_APP_ID");
        // WaitForSeconds counts scaled time, so multiplying by timeScale gives 3 real seconds: at
        // 0.95 the wait is 2.85 scaled seconds.
        yield return new WaitForSeconds(3 * Time.timeScale);

        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0,
                                       "defaultBanner");
        yield return new WaitForSeconds(3* Time.timeScale);
        ad.initAdmob("YOUR_BANNER_AD_UNIT_ID",
                                   "YOUR_ADMOB_APP_ID");

        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0,
                                       "defaultBanner");
        yield return new WaitForSeconds(3* Time.timeScale);
        ad.initAdmob("YOUR_BANNER_AD_UNIT_ID",
                                   "YOUR_ADMOB_APP_ID");

        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0,
                                       "defaultBanner");
    }
    /***** REKLAM /*****/





 void Start()
    {

        /***** /REKLAM *****/
        ad = Admob.Instance();
        ad.initAdmob("YOUR_BANNER_AD_UNIT_ID",
                                     "YOUR_ADMOB_APP_ID");

        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0,
                                       "defaultBanner");
        StartCoroutine(ReklamCN());
        /***** REKLAM /*****/




  

        if (menuAcBt){ses.SetFloat("ses", PlayerPrefs.GetFloat("Ses")); }

        if (anamenu)
        {

            Debug.Log("MENU..SSSSSS" + gameObject.name);
            /***** /REKLAM *****/
            ad = Admob.Instance();
            ad.initAdmob("YOUR_BANNER_AD_UNIT_ID",
                                         "YOUR_ADMOB_APP_ID");


            /***** REKLAM /*****/
            AnaMenu();
            // Time.timeScale carries over between scene loads, so this undoes the 0 that a pause
            // left behind.
            Time.timeScale =.95f;
        }

	}


  

    public void AnaMenu()
    {

        // Stops running coroutines, including the ReklamCN that Start just launched, so flicker
        // loops never stack. In the check below, && binds tighter than ||, so devamBT is disabled
        // when there is no save or when kayityer is "s5", and nothing here re-enables it.
        StopAllCoroutines();
        ekran_kararma.gameObject.SetActive(false);
        /***** /REKLAM *****/
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0,
                                      "defaultBanner");
        /***** REKLAM /*****/

        if (PlayerPrefs.GetString("kayityer") == string.Empty && PlayerPrefs.GetFloat("yersayi") == 0 
            || PlayerPrefs.GetString("kayityer")== "s5") { devamBT.interactable = false;  }
           

        StartCoroutine(Anamenu_isiklarCN());
        yazdirFN();
    }
    /// <summary>
    /// Continue button: it is ignored under the same conditions that disable devamBT; otherwise it
    /// fades to black and loads the saved scene.
    /// </summary>
    public void AnaMenuDevam()
    {

        if (PlayerPrefs.GetString("kayityer") == string.Empty && PlayerPrefs.GetFloat("yersayi") == 0) { }
        else
        {
            if (PlayerPrefs.GetString("kayityer") == "s5") { }
            else
            {
                ekran_kararma.gameObject.SetActive(true);
                ekran_kararma.GetComponent<CanvasRenderer>().SetAlpha(1f);
                // Snapping to transparent first makes the 1.5 s fade start from clear, whatever
                // state the overlay was in before.
                ekran_kararma.CrossFadeAlpha(0, 0f, false);
                ekran_kararma.CrossFadeAlpha(1, 1.5f, false);
                StopCoroutine("AnaMenu_DevamCN");
                // The delay matches the fade, so the load happens once the overlay is opaque.
                Invoke("AnaMenu_DevamCN",1.5f);
            }
        }
    }
    void AnaMenu_DevamCN()
    {

        PlayerPrefs.SetString("kayitac_durum", "1");
        Application.LoadLevel(PlayerPrefs.GetString("kayitbolum"));
      
        
    }

    /// <summary>
    /// The int overload of Random.Range excludes its maximum, so each light gets 6 or 7. Each run
    /// starts the next one and ends, looping every 0.1 real seconds until StopAllCoroutines.
    /// </summary>
    IEnumerator Anamenu_isiklarCN()
    {

      foreach (Light isik in isiklar){

            isik.intensity = Random.Range(6, 8);
      }
        yield return new WaitForSeconds(.1f * Time.timeScale);

        StartCoroutine(Anamenu_isiklarCN());
    }
    /// <summary>
    /// With no save it starts at once; otherwise it shows YeniOyunSorgu instead.
    /// </summary>
    public void YeniOyunFN() {
        if (PlayerPrefs.GetString("kayityer") == string.Empty && PlayerPrefs.GetFloat("yersayi") == 0) {
            YeniOyun_Evet();
        }
        else { YeniOyunSorgu.SetActive(true);  }
      

    }
    public void YeniOyun_Evet()
    {
        PlayerPrefs.SetString("kayityer", string.Empty);
        PlayerPrefs.SetFloat("yersayi",0);
        PlayerPrefs.SetString("kayitbolum", string.Empty);
        PlayerPrefs.SetFloat("karakter_Tx",0);
        PlayerPrefs.SetFloat("karakter_Ty",0);
        PlayerPrefs.SetFloat("karakter_Tz",0);
        PlayerPrefs.SetFloat("karakter_Rx",0);
        PlayerPrefs.SetFloat("karakter_Ry",0);
        PlayerPrefs.SetFloat("karakter_Rz",0);
        ekran_kararma.gameObject.SetActive(true);
        ekran_kararma.GetComponent<CanvasRenderer>().SetAlpha(1f);
        ekran_kararma.CrossFadeAlpha(0, 0f, false);
        ekran_kararma.CrossFadeAlpha(1, 1.5f, false);

        StartCoroutine(yeniOyunCN());
    }
    IEnumerator yeniOyunCN() {

        // This outlasts the 1.5 s fade; at timeScale 0.95 it is about 1.79 real seconds.
        yield return new WaitForSeconds(1.7f);
        Application.LoadLevel("s1");
    }

    /// <summary>
    /// Audio, the menu canvas and the control canvas are each inverted rather than set, so they
    /// stay in step only if every pause change goes through here. Resuming always uses 0.95.
    /// </summary>
    public void MenuAcKapatFN()
    {

        AudioListener.pause = !AudioListener.pause;

        MenuCanvas.SetActive(!MenuCanvas.activeSelf);
        KontrolCanvas.GetComponent<Canvas>().enabled = !KontrolCanvas.GetComponent<Canvas>().enabled;
        Time.timeScale = Time.timeScale == 0 ? .95f : 0f;

        if (!menuAcBt){ AyarlarAlFN(); }

    }

    public void AyarlarFN() {

        AyarlarGO.SetActive(!AyarlarGO.activeSelf);
        MenuGO.SetActive(!MenuGO.activeSelf);
    }
    public void AnaMenuFN()
    {
        // Leaving from the pause menu must not keep the audio paused in the main menu.
        AudioListener.pause = false;
        Application.LoadLevel("anamenu"); 

    }
    public void AnamenuCikis()
    {
        Application.Quit();
    }

    public void AyarlarAlFN() {
        Kalite_slider.value = PlayerPrefs.GetFloat("KaliteAyar");
        Ses_slider.value = PlayerPrefs.GetFloat("Ses");
        Hassaslik_slider.value = PlayerPrefs.GetFloat("Hassaslik");

        yazdirFN();
    }

    public void KaliteAyarlaFN() {

        // Floors the slider to a quality index, e.g. 2.7 gives level 2; the raw value is what gets
        // saved.
        QualitySettings.SetQualityLevel(Mathf.FloorToInt(Kalite_slider.value));
        PlayerPrefs.SetFloat("KaliteAyar", Kalite_slider.value);
    }
    public void SesAyarlaFN()
    {
        ses.SetFloat("ses", Ses_slider.value);
        PlayerPrefs.SetFloat("Ses", Ses_slider.value);
    }
    public void HassaslikAyarlaFN() {

        // Sensitivity is double the slider value (0.5 gives 1.0), but the undoubled value is what
        // gets saved.
        hassaslikGO.hassaslik = Hassaslik_slider.value * 2f;
        PlayerPrefs.SetFloat("Hassaslik", Hassaslik_slider.value);
    }


    public void dilAyarla() {

        // Any value other than "TR", including a missing key, switches to TR.
        if(PlayerPrefs.GetString("Dil")== "TR") { PlayerPrefs.SetString("Dil", "EN"); }
        else {  PlayerPrefs.SetString("Dil", "TR"); }

        yazdirFN();
    }
    public void yazdirFN() {


        for (int a = 0; a < Yazilar.Count; a++) {

          

            for (int e = 0; e < Yazilar[a].yazi.Length; e++) {

                // Reads the field named by the Dil pref from dil.yazilar[a] through reflection.
                // The two lists must line up by index, and if the pref matches no field, GetField
                // returns null and this line throws.
                Yazilar[a].yazi[e].text = dil.yazilar[a].GetType().GetField(PlayerPrefs.GetString("Dil")).GetValue(dil.yazilar[a]).ToString();

            }
           

        }




    }



}
