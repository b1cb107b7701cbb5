/*
 * Plays an intro sequence: after half a second a black image fades out over two seconds while one
 * animator starts, and three seconds later a second animator is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MFAnimCS : MonoBehaviour
{
    public Image siyah;
    public Animator isik_gecis, mideria;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(animCN());
    }

    IEnumerator animCN() {

        yield return new WaitForSeconds(0.5f);
        siyah.CrossFadeAlpha(0f, 2f, false);
        mideria.enabled = true;

        yield return new WaitForSeconds(3f);
        isik_gecis.enabled = true;

        yield return null;
    }
}
