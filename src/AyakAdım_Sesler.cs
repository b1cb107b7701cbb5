/*
 * Plays footstep sounds picked by ground type and flickers a light. Start takes the light from the
 * MoveObject on this object and starts a loop that sets its intensity to a random 3 to 3.5 every
 * 0.15 times timeScale seconds. yuruFN sets volume by crouch state and starts a loop that plays a
 * random clip from the SesListe entry at index zemin. durFN stops every coroutine and restarts
 * only the light loop.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SesListe
{
    public string sesAdi;
    public AudioClip[] sesler;
    public float bekleme_sure;
}

public class AyakAdım_Sesler : MonoBehaviour
{
    public AudioSource ses_kaynak;
    bool durum;
    public MoveObject karakter;
    public List<SesListe> SesListe;
    public Light isik;
    // Use this for initialization
    void Start()
    {
        isik = gameObject.GetComponent<MoveObject>().isik;
        StartCoroutine(atesEfektCN());
    }
    IEnumerator atesEfektCN()
    {
        isik.intensity = Random.RandomRange(3f, 3.5f);
        yield return new WaitForSeconds(0.15f * Time.timeScale);
        StartCoroutine(atesEfektCN());
    }
    public void yuruFN(int zemin, float hiz)
    {
        if (karakter.egil_b) ses_kaynak.volume = 0.16f;
        else ses_kaynak.volume = 0.3f;
        Debug.Log("wwww  "+ zemin);
        StartCoroutine(yuruCN(zemin, hiz));
    }

    public void durFN()
    {
        StopAllCoroutines();
        StartCoroutine(atesEfektCN());
    }

    IEnumerator yuruCN(int zemin, float hiz)
    {
        ses_kaynak.clip = SesListe[zemin].sesler[UnityEngine.Random.Range(0, SesListe[zemin].sesler.Length)];
        ses_kaynak.PlayOneShot(ses_kaynak.clip);

        ses_kaynak.pitch = hiz;
        // The gap between steps shrinks as speed grows: bekleme_sure 0.5 at hiz 2 gives a step
        // every 0.25 seconds.
        yield return new WaitForSeconds(SesListe[zemin].bekleme_sure / hiz);
        StartCoroutine(yuruCN(zemin, hiz));
    }
}
