/*
 * Measures the frame rate and writes it to a UI text, coloured green, yellow or red against two
 * thresholds. Update keeps a batch of frame times for a periodic average and also a smoothed
 * running value. Both paths write the shared fps field, which ChangeFrameColours reads. Other
 * methods set vsync from a slider and apply saved quality and preference values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.Advertisements;
using System;

public class FrameRate : MonoBehaviour
{
    public bool gorunmez;
    public Text uitext;
    public Toggle fpsfix;
    public bool ilksahne;
    float fps;

    public int sampleFrames = 30;
    public Slider sync_slider;
    public int greenFrames = 50;
    public int yellowFrames = 40;
    private List<float> frameTimes = new List<float>();
    private float deltaTime = 0.0f;

    public void syncFN() {

        // Floors the slider value, so 1.7 gives a vSyncCount of 1.
        QualitySettings.vSyncCount = Mathf.FloorToInt(sync_slider.value);
        Debug.Log(Mathf.FloorToInt(sync_slider.value));
    }

    public void FPSFix() {

    }

    void Start() {

    }

    IEnumerator ilkSahneCN() {
        Debug.Log("ilksahneCN");
        QualitySettings.SetQualityLevel(6);
        yield return new WaitForSeconds(6f);
        QualitySettings.SetQualityLevel(Mathf.FloorToInt(PlayerPrefs.GetFloat("KaliteAyar")));
        Application.LoadLevel("anamenu");
    }

    private void ilkgirisFN() {
        PlayerPrefs.SetFloat("KaliteAyar", 2);
        QualitySettings.SetQualityLevel(Mathf.FloorToInt(PlayerPrefs.GetFloat("KaliteAyar")));
        PlayerPrefs.SetFloat("Hassaslik", 75);
        PlayerPrefs.SetFloat("Ses", 2);
        PlayerPrefs.SetString("ilkgiris", "1");
        Debug.Log("baslatFN");
    }

    void Update() {
        frameTimes.Add(Time.deltaTime);
        // With the default sampleFrames of 30, the batch is averaged and cleared once it holds 29
        // frame times.
        if (frameTimes.Count() == sampleFrames - 1) {
            DisplayAverageFPS();
            ChangeFrameColours();
            frameTimes.Clear();
        }

        {
            // Moves the smoothed frame time 10% toward the latest one; for example, 0.020 s and a
            // 0.030 s frame give 0.021 s.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
            float msec = deltaTime * 1000.0f;
            fps = 1.0f / deltaTime;
            ChangeFrameColours();
            uitext.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        }
    }

    private void DisplayAverageFPS(){
        fps = 1 / frameTimes.Average();
        uitext.text = fps.ToString("F2");
    }

    /// <summary>
    /// Thresholds are inclusive: with the defaults, 50 fps is green and 40 fps is yellow.
    /// </summary>
    private void ChangeFrameColours(){
        if (fps >= greenFrames)
            uitext.color = Color.green;
        else if(fps >= yellowFrames)
            uitext.color = Color.yellow;
        else
            uitext.color = Color.red;
    }   
}
