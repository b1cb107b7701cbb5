/*
 * Moves a saw back and forth between noktalar[0] and noktalar[1] while spinning its inner part,
 * stepping every 0.07 s through a coroutine that restarts itself. noktalar needs at least two
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Testere : MonoBehaviour
{
    public GameObject testereDis;
    public GameObject testereIc;
    public GameObject[] noktalar;
    public int konum;
    public float hiz;
    public float donmehiz;
    public AnimationCurve curve = AnimationCurve.Linear(0, 0, 10, 1);
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(basla());
        testereDis.transform.LookAt(noktalar[1].transform);
    }
    IEnumerator basla()
    {
        

        testereIc.transform.Rotate(0,0,-donmehiz);

        float adim = hiz * Time.deltaTime * (Vector3.Distance(testereDis.transform.position, noktalar[konum].transform.position) * 0.4f);

        // The step grows with distance but is clamped between 0.3 and 1/0.9. For example, hiz 5,
        // deltaTime 0.02 and distance 10 give 0.4, which moves 0.4/1.2 ≈ 0.33 units.
        adim = Mathf.Clamp(adim, 0.3f, hiz / (hiz * 0.9f));

        testereDis.transform.position = Vector3.MoveTowards(testereDis.transform.position, noktalar[konum].transform.position, adim/1.2f);
        
        if (Vector3.SqrMagnitude(testereDis.transform.position - noktalar[konum].transform.position) < 0.2f)
        {
            konum = konum == 1 ? 0 : 1;
        }
        yield return new WaitForSeconds(0.07f);
        
        StartCoroutine(basla());

    }
}
