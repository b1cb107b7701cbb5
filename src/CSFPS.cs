/*
 * Shows a frame-rate readout and applies first-launch settings. On the first scene, Start writes
 * default preferences when ilkgiris is empty, then a coroutine holds quality level 6 for six
 * seconds, restores the saved quality and loads anamenu. Start also stores TR or EN under Dil from
 * the system language, and can hide the readout. Update keeps a smoothed frame time, writes ms and
 * fps to uitext each frame and colours the text by the greenFrames and yellowFrames thresholds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class CSFPS : MonoBehaviour
{
    public bool gorunmez;

    public Text uitext;
    public Toggle fpsfix;
    List<float> frameTimes = new List<float>();
    public int sampleFrames = 30;
    public int greenFrames = 60;
    public int yellowFrames = 40;

    public bool ilksahne;
    float fps;
    float deltaTime = 0f;
    public void FPSFix()
    {
        if (fpsfix.isOn)
        {
            Time.timeScale = 1.4f;
            Application.targetFrameRate = 60;
        }
        else
        {
            Time.timeScale = 1;
            Application.targetFrameRate = 60;
        }
    }
    private void Start()
    {
        Debug.Log("ilksahne:" + PlayerPrefs.GetString("ilkgiris"));
        if (ilksahne && PlayerPrefs.GetString("ilkgiris") == "1")
        {
            StartCoroutine(ilkSahneCN());
        }
        else if (ilksahne && PlayerPrefs.GetString("ilkgiris") == string.Empty)
        {
            ilkgirisFN();
            StartCoroutine(ilkSahneCN());
        }
        if ( PlayerPrefs.GetString("Dil")==string.Empty)
        {
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                PlayerPrefs.SetString("Dil", "TR");
            }
            else
            {
                PlayerPrefs.SetString("Dil", "EN");
            }
            
        }
        if (gorunmez)
        {

            transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
            this.enabled = false;

        }

    }
    IEnumerator ilkSahneCN()
    {
        Debug.Log("ilksahneCN");
        QualitySettings.SetQualityLevel(6);
        yield return new WaitForSeconds(6);
        // The stored quality is a float that is floored to an index, so the 2 written by
        // ilkgirisFN restores level 2.
        QualitySettings.SetQualityLevel(Mathf.FloorToInt(PlayerPrefs.GetFloat("KaliteAyar")));
        Application.LoadLevel("anamenu");
    }
    void ilkgirisFN()
    {
        PlayerPrefs.SetFloat("KaliteAyar", 2);
        QualitySettings.SetQualityLevel(Mathf.FloorToInt(PlayerPrefs.GetFloat("KaliteAyar")));
        PlayerPrefs.SetFloat("Hassaslik", 75);
        PlayerPrefs.SetFloat("Ses", 0);
        PlayerPrefs.SetString("ilkgiris", "1");

        Debug.Log("baslatFN");
    }
    void Update()
    {
        frameTimes.Add(Time.deltaTime);

        // With sampleFrames at 30, the list is averaged and cleared once it holds 29 entries.
        if (frameTimes.Count() == sampleFrames - 1)
        {
            DisplayAverageFPS();
            ChangeFrameColours();
            frameTimes.Clear();
        }
        // Exponential smoothing moves deltaTime a tenth of the way toward the latest frame time,
        // so a jump from 0.016 to 0.033 gives about 0.0177.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

        float msec = deltaTime * 1000.0f;
        fps = 1.0f / deltaTime;
        ChangeFrameColours();
        uitext.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
    }

    void DisplayAverageFPS()
    {
        fps = (1.0f / frameTimes.Average());
        uitext.text = fps.ToString("F2");
    }

    void ChangeFrameColours()
    {
        // The thresholds are inclusive: 60 fps is green, 40 up to just under 60 is yellow, and
        // below 40 is red.
        if (fps >= greenFrames)
        {
            uitext.color = Color.green;
        }
        else if (fps >= yellowFrames)
        {
            uitext.color = Color.yellow;
        }
        else
        {
            uitext.color = Color.red;
        }
    }
}
