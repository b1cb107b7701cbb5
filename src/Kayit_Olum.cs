/*
 * Runs checkpoints, the death sequence and ad display for a scene, sharing state through
 * PlayerPrefs keys so it survives scene reloads. Touching the trigger with a layer 9 object stores
 * the scene name and the character's position and rotation. OlumBaslatFN fades the screen to black
 * and slows time, then olumCN reloads the saved scene and sets "kayitac_durum". On the next Start,
 * a KayitMerkez object sees that flag and KayitAcFN moves the character back to the stored pose.
 * Banner ads are shown on Awake and Start. A PlayerPrefs countdown and a death counter trigger
 * Unity Ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using admob;
using UnityEngine.Advertisements;

public class Kayit_Olum : MonoBehaviour
{
    /// <summary>
    /// Static, so the death count carries across scene reloads; see OlumBaslatFN for how it
    /// triggers an ad.
    /// </summary>
    static int reklamsayi;
    public bool KayitMerkez; //istenilen sahnenin kayit merkezi inşsın yap
    string kayityer;
    public float yersayi;
    public GameObject karakter;
    public Image ekran_kararma;

    public bool olum_durum;

    /// <summary>
    /// Static, so it survives reloads, but Start sets it back to false before checking it.
    /// </summary>
    static bool surelireklam;

    admob.Admob ad;
    
    IEnumerator ReklamCN()
    {
        ad.initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_APP_ID");
        yield return new WaitForSeconds(3 * Time.timeScale);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        yield return new WaitForSeconds(3 * Time.timeScale);
        ad.initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_APP_ID");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        yield return new WaitForSeconds(3 * Time.timeScale);
        ad.initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_APP_ID");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        yield return new WaitForSeconds(10 * Time.timeScale);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
    }
    void Awake()
    {
        ad = admob.Admob.Instance();
        ad.initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_APP_ID");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        StartCoroutine(ReklamCN());
    }


    // Use this for initialization
    void Start()
    {
        ad.initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_APP_ID");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        StartCoroutine(ReklamCN());
        Screen.SetResolution(Mathf.FloorToInt(Screen.width / 1.3f), Mathf.FloorToInt(Screen.height / 1.3f), true, 60);

        surelireklam = false;
        StopCoroutine("sureliReklamCN");
        // GetFloat returns 0 for a missing key, so the first run starts the countdown at 300.
        if (PlayerPrefs.GetFloat("reklamsureli") <= 0)
        {
            PlayerPrefs.SetFloat("reklamsureli", 300);
        }
        if (surelireklam == false && KayitMerkez == true)
        {
            surelireklam = true;
            StartCoroutine(sureliReklamCN());
        }

        Advertisement.Initialize("UNITY_ADS_GAME_ID");
        Time.timeScale = 0.95f;
        Application.targetFrameRate = 60;
        StartCoroutine(ekranKarartKapatCN());
        karakter = GameObject.FindGameObjectWithTag("karakter");

        // The spot's key joins "kn" with its number; for example, yersayi 3 gives "kn3".
        kayityer = "kn" + yersayi;
        if (KayitMerkez == true)
        {
            Debug.Log(ekran_kararma.color.a);
            // olumCN writes "1" only when a checkpoint scene was saved, so the character is
            // restored only after dying past a checkpoint.
            if (PlayerPrefs.GetString("kayitac_durum") == "1")
            {
                KayitAcFN();
            }
            else
            {
                ekran_kararma.gameObject.SetActive(true);
                ekran_kararma.gameObject.GetComponent<CanvasRenderer>().SetAlpha(1);
                ekran_kararma.CrossFadeAlpha(0, 0.7f, false);
            }

        }


    }

    IEnumerator sureliReklamCN()
    {
        // WaitForSeconds counts scaled time, so multiplying by timeScale makes each tick about one
        // real second.
        yield return new WaitForSeconds(1 * Time.timeScale);
        // The value lives in PlayerPrefs, so the countdown carries across scenes. Starting from
        // 300, it drops below -1 after about 302 ticks, then shows an ad and restarts at 260.
        PlayerPrefs.SetFloat("reklamsureli", PlayerPrefs.GetFloat("reklamsureli") - 1);
        // Each tick starts the next one, which keeps the countdown running for the life of this
        // object.
        StartCoroutine(sureliReklamCN());

        if (PlayerPrefs.GetFloat("reklamsureli") < -1)
        {
            PlayerPrefs.SetFloat("reklamsureli", 260);
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }


    IEnumerator ekranKarartKapatCN()
    {
        yield return new WaitForSeconds(1);
        ekran_kararma.gameObject.SetActive(false);
    }

    public void OlumBaslatFN()
    {
        // olum_durum is not reset here, so each death sequence runs once per instance; the scene
        // reload creates a fresh one.
        if (olum_durum == false)
        {
            reklamsayi++;
            Debug.Log("REKLAM SAYI :" + reklamsayi);
            // The counter goes 1, then 2; on 2 it schedules an ad and returns to 0, so every
            // second death shows one.
            if (reklamsayi == 2)
            {
                Invoke("reklamgoster", 0.1f);

                reklamsayi = 0;
            }
            olum_durum = true;
            ekran_kararma.gameObject.SetActive(true);
            ekran_kararma.gameObject.GetComponent<CanvasRenderer>().SetAlpha(0);
            // Passing true ignores timeScale, so the fade lasts 1.5 real seconds even after time
            // is slowed below.
            ekran_kararma.CrossFadeAlpha(1, 1.5f, true);
            StartCoroutine(olumCN());
            // The character found by tag in Start must carry a MoveObject component.
            karakter.GetComponent<MoveObject>().kontrolEngelle();
            // Starting value that olumCN steps down toward 0.1.
            Time.timeScale = 0.3f;
        }
    }

    public void reklamgoster()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }

    /// <summary>
    /// Starting from 0.3, timeScale drops 0.01 per step until it reaches 0.1 or below. That is
    /// about 20 steps of 0.05 real seconds each, while the volume falls by 0.2. Then it waits one
    /// real second and reloads the saved scene, or the current one when none is saved.
    /// </summary>
    IEnumerator olumCN()
    {
        if (Time.timeScale > 0.1f)
        {
            Time.timeScale -= 0.01f;
            yield return new WaitForSeconds(Time.timeScale * 0.05f);
            AudioListener.volume -= 0.01f;
            StartCoroutine(olumCN());
        }
        else
        {
            yield return new WaitForSeconds(Time.timeScale * 1);

            // With no checkpoint saved yet, the current scene starts again from its beginning.
            string bolum = PlayerPrefs.GetString("kayitbolum");
            PlayerPrefs.SetString("kayitac_durum", bolum == string.Empty ? "0" : "1");
            Application.LoadLevel(bolum == string.Empty ? SceneManager.GetActiveScene().name : bolum);

        }

    }
    public void KayitAcFN()
    {
        // Undoes the slowed time left by the death sequence before the character is placed.
        Time.timeScale = 1;
        ekran_kararma.gameObject.SetActive(true);
        ekran_kararma.gameObject.GetComponent<CanvasRenderer>().SetAlpha(1);
        ekran_kararma.CrossFadeAlpha(0, 0.7f, false);
        PlayerPrefs.SetString("kayitac_durum", "0");
        // Coordinates missing from PlayerPrefs read as 0.
        karakter.transform.position = new Vector3(PlayerPrefs.GetFloat("karakter_Tx"), PlayerPrefs.GetFloat("karakter_Ty"), PlayerPrefs.GetFloat("karakter_Tz"));
        karakter.transform.eulerAngles = new Vector3(PlayerPrefs.GetFloat("karakter_Rx"), PlayerPrefs.GetFloat("karakter_Ry"), PlayerPrefs.GetFloat("karakter_Rz"));
    }

    void OnTriggerStay(Collider col)
    {

      
      // Saves only for layer 9, a different spot, and a higher number than the one stored. For
      // example, with 2 stored, touching spot 1 does nothing and touching spot 3 saves, so
      // checkpoints only move forward. The pose is taken from the collider's root transform.
      if (col.gameObject.layer == 9 && PlayerPrefs.GetString("kayityer") != kayityer && PlayerPrefs.GetFloat("yersayi") < yersayi)

        {
            PlayerPrefs.SetString("kayityer", kayityer);
            PlayerPrefs.SetFloat("yersayi", yersayi);
            PlayerPrefs.SetString("kayitbolum", SceneManager.GetActiveScene().name);
            PlayerPrefs.SetFloat("karakter_Tx", col.transform.root.position.x);
            PlayerPrefs.SetFloat("karakter_Ty", col.transform.root.position.y);
            PlayerPrefs.SetFloat("karakter_Tz", col.transform.root.position.z);
            PlayerPrefs.SetFloat("karakter_Rx", col.transform.root.eulerAngles.x);
            PlayerPrefs.SetFloat("karakter_Ry", col.transform.root.eulerAngles.y);
            PlayerPrefs.SetFloat("karakter_Rz", col.transform.root.eulerAngles.z);
        }
    }



}
