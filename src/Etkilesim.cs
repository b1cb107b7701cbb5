/*
 * Tracks the interactable object the player is standing in and acts on it when YapFN is called.
 * While a collider tagged etkilesim stays in the trigger, the prompt UI is shown and that object
 * is remembered. Leaving any trigger hides the prompt and forgets the object. YapFN dispatches on
 * the object's layer to Salter, TasSimge, Olaylar or OlayTetikle handlers.
 */
using UnityEngine;

public class Etkilesim : MonoBehaviour {
	public GameObject etkilesimUI;
    GameObject etkilesimGO;
	
    /// <summary>
    /// OnTriggerStay must have set etkilesimGO first, because any trigger exit sets it to null.
    /// </summary>
    public void YapFN()
    {
        if(etkilesimGO.layer==8)
        {
            etkilesimGO.GetComponent<Salter>().DurumDegistirFN();
        }
        if (etkilesimGO.layer == 10)
        {
            etkilesimGO.GetComponent<TasSimge>().DondurFN();
        }
        if (etkilesimGO.layer == 16)
        {
            etkilesimGO.GetComponent<Olaylar>().olay6FN();
        }
        if (etkilesimGO.layer == 17)
        {
            etkilesimGO.GetComponent<Olaylar>().olay8FN();
            etkilesimUI.SetActive(false);
        }
        if (etkilesimGO.layer == 23)
        {
            etkilesimGO.GetComponent<Olaylar>().olay8FN();
            etkilesimGO.GetComponent<Olaylar>().olay9FN();
        }
        if (etkilesimGO.layer == 18 || etkilesimGO.layer==19)
        {
            // Layers 18 and 19 become arguments 0 and 1 on the root object's Olaylar.
            etkilesimGO.transform.root.GetComponent<Olaylar>().olay11(etkilesimGO.layer-18);
        }
        if (etkilesimGO.layer == 20)
        {
            etkilesimGO.GetComponent<Olaylar>().olay14();
            etkilesimGO.GetComponent<MeshRenderer>().enabled = false;
        }
        if (etkilesimGO.layer == 21)
        {
            etkilesimGO.transform.root.GetComponent<Olaylar>().olay16_1();
            etkilesimUI.SetActive(false);
        }
        if (etkilesimGO.layer == 22)
        {
            etkilesimGO.transform.root.GetComponent<Olaylar>().olay16_2();
        }
        if (etkilesimGO.layer == 25)
        {
            etkilesimGO.GetComponent<OlayTetikle>().Olay.Invoke();
        }
    }
    private void OnTriggerStay(Collider col)
    {
        if (col.tag == "etkilesim")
        {
            etkilesimUI.SetActive(true);
            etkilesimGO = col.gameObject;
        }
    }
    /// <summary>
    /// This runs for any collider, tagged or not.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        etkilesimUI.SetActive(false);
        etkilesimGO = null;
    }
}
