/*
 * Flips durum and its animator bool on each request and fires olay, then locks; unless single-use,
 * it flips back after beklemesure and unlocks. While locked, a request only fires Deaktif_Olay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
public class Salter : MonoBehaviour
{
    public bool durum;
    public bool tekkullanim;
    public Animator animator;
    public bool donma;
    public float beklemesure;
    public UnityEvent olay;
    public bool deaktif;
    public UnityEvent Deaktif_Olay;
    void Start()
    {
        if (deaktif)
        {

            DurumDegistir2();
        }
    }
    public void test()
    {
        Debug.Log("TEST");
    }
    public void DurumDegistirFN()
    {
        if (donma)
        {
            Deaktif_Olay.Invoke();
        }
        if (!donma)
        {
            durum = !durum;

            // Single-use switches never start the revert, so donma stays true and the switch stays
            // locked.
            if (!tekkullanim)
            {
                StartCoroutine(donmaCN());
            }
            donma = true;
            animator.SetBool("durum", durum);
            olay.Invoke();



        }
    }
    public void DurumDegistir2()
    {
        durum = !deaktif;
        animator.SetBool("durum", deaktif);
        donma = deaktif;
    }
    /// <summary>
    /// Unlocks about beklemesure + 0.4 seconds after the press, so with beklemesure 2 that is about
    /// 2.4 s.
    /// </summary>
    IEnumerator donmaCN()
    {
        yield return new WaitForSeconds(beklemesure);
        durum = !durum;
        animator.SetBool("durum", durum);
        yield return new WaitForSeconds(0.4f);
        donma = false;
    }
}
