/*
 * Fires the UnityEvent Olay when an object tagged "karakter" enters this trigger, or collides with
 * it while collision_b is set, and can run SureliOlay after a delay. pasif blocks both paths, and
 * with teksefer set durum limits firing to the first contact. Separately, when s4efekt is set, an
 * object on layer 24 fades two overlay images in on entry and out on exit, and child 0 is shown if
 * it stays about 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class OlayTetikle : MonoBehaviour
{
    public bool s4efekt;
    public bool pasif;
    public GameObject s4GO;
    public Image[] s4resimler;
    public bool s4efekt_durum;
    public bool teksefer;
    public bool durum;
    public bool collision_b;
   
    public UnityEngine.Events.UnityEvent Olay;
    public float sureliOlayZaman;
    public UnityEngine.Events.UnityEvent SureliOlay;
    public Image egilBTIMG;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        // Layer 24 drives the fade-in overlay independently of pasif/teksefer; only its own
        // timer restarts, so a pending SureliOlay still fires.
        if (s4efekt && col.gameObject.layer == 24)
        {
            // Alpha is set to 1 and then faded to 0 in zero time, so each entry fades in over 1 s
            // from transparent.
            s4resimler[0].canvasRenderer.SetAlpha(1);
            s4resimler[1].canvasRenderer.SetAlpha(1);
            s4resimler[0].CrossFadeAlpha(0f, 0, true);
            s4resimler[1].CrossFadeAlpha(0f, 0, true);
            s4GO.SetActive(true);
            s4resimler[0].CrossFadeAlpha(1f, 1f, true);
            s4resimler[1].CrossFadeAlpha(1f, 1f, true);
            s4efekt_durum = true;
            // Stopping first leaves only one 3-second timer running.
            StopCoroutine("s4efektCN");
            StartCoroutine("s4efektCN");
        }
        if (!pasif)
        {
            if (!teksefer || !durum)
            {
                if (col.gameObject.tag == "karakter")
                {
                    if (sureliOlayZaman>0)
                    {
                        // The delayed event starts only for a positive sureliOlayZaman; here durum
                        // is set after Olay runs, in the collision path before it.
                        StartCoroutine("sureliOlayCN");
                    }
                    Olay.Invoke();
                    durum = true;
                    
                }
            }
        }

    }

    void OnCollisionEnter(Collision col)
    {
        if (!pasif)
        {
            if (!teksefer || !durum)
            {
                if (col.gameObject.tag == "karakter" && collision_b)
                {
                    if (sureliOlayZaman > 0)
                    {
                        StartCoroutine("sureliOlayCN");
                    }
                    durum = true;
                    Olay.Invoke();
                    print("2442545354y56thdrgervdssvdd");
                }
            }
        }

    }
    public void SureliOlayFN()
    {
        StartCoroutine("sureliOlayCN");
    }
    IEnumerator sureliOlayCN()
    {
        // WaitForSeconds counts scaled time, so scaling by timeScale keeps the wait near
        // sureliOlayZaman real seconds while timeScale stays constant and above 0.
        yield return new WaitForSeconds(sureliOlayZaman*Time.timeScale);
        SureliOlay.Invoke();
    }
    void OnTriggerExit(Collider col)
    {
        if (s4efekt && col.gameObject.layer == 24)
        {
            s4resimler[0].CrossFadeAlpha(0f, 1, true);
            s4resimler[1].CrossFadeAlpha(0f, 1, true);
            s4efekt_durum = false;
        }
    }
    IEnumerator s4efektCN()
    {
        yield return new WaitForSeconds(3*Time.timeScale);
        // Child 0 is shown only if no exit cleared s4efekt_durum during the wait.
        if (s4efekt_durum)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    public void egilBTFN()
    {
        // Two calls turn the image back to where it was.
        egilBTIMG.transform.Rotate(new Vector3(0,0,180));
    }
}
