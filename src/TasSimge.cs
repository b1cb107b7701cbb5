/*
 * Each call turns a symbol by DonmeAci degrees in 5-degree steps and counts its position. When the
 * turn ends, it fires one event if sayi matches hedefsayi and another if it does not. While a turn
 * runs, engel and the tag change block new turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
public class TasSimge : MonoBehaviour
{
    public GameObject simgeGO;
    public float hedefsayi;
    public float DonmeAci;
    public float kalanAci;
    public float sayi;
    public bool engel;
    public UnityEvent dondurmeOlay;
    public UnityEvent TamamlamaOlay;
    public UnityEvent YanlisOlay;
    public UnityEvent dondurDurmaOlay;
    
    void Start()
    {
        
    }

    public void DondurFN()
    {
        dondurmeOlay.Invoke();
            if (!engel)
        {
            sayi++;
            Debug.Log((360/DonmeAci)+1);
            // Wraps the count after 360/DonmeAci positions: with DonmeAci 90, sayi cycles 1, 2, 3,
            // 0.
            sayi = sayi == 360 / DonmeAci ? 0 : sayi;

            engel =true;
            kalanAci = DonmeAci;
            StartCoroutine(DondurCN());
            gameObject.tag = "Untagged";
        }
    }
    private IEnumerator DondurCN()
    {
        // Stops once 4 degrees or less remain, so a 90-degree turn takes 18 steps over about 0.9
        // s.
        if(kalanAci > 4)
        {
            simgeGO.transform.Rotate(0,0, 5);
            kalanAci -= 5;
            yield return new WaitForSeconds(0.05f);
            StartCoroutine(DondurCN());
        }
        else
        {
            if(sayi == hedefsayi)
            {
                TamamlamaOlay.Invoke();
            }
            else
            {
                YanlisOlay.Invoke();
            }
            engel = false;
            gameObject.tag = "etkilesim";
            dondurDurmaOlay.Invoke();
            yield return null;
        }
    }
}
