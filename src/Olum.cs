/*
 * Starts the death sequence through Kayit_Olum.OlumBaslatFN on the "kayitnoktasi" object: on any
 * trigger contact by "karakter", or, with hiz_kosul_b set, only on a collision while this object's
 * Rigidbody is fast enough.
 */
using UnityEngine;
public class Olum : MonoBehaviour
{
    private GameObject kayit_noktasi;
    [Header("Koşul")]
    public bool hiz_kosul_b;
    public float hiz;
    public bool sesver1;
    public AudioSource sesver;
    void Start()
    {
        kayit_noktasi = GameObject.FindGameObjectWithTag("kayitnoktasi");
    }


    void Update()
    {
        if (hiz_kosul_b)
        {

        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "karakter"&&!hiz_kosul_b)
        {
            kayit_noktasi.GetComponent<Kayit_Olum>().OlumBaslatFN();
        }
    }
    private void OnCollisionEnter(Collision cols)
    {
        if (sesver1 && cols.gameObject.tag == "yer")
        {
            // Clearing the flag makes the sound play only on the first ground contact.
            sesver1 = !sesver1;
            sesver.PlayOneShot(sesver.clip);
        }
        if (cols.gameObject.tag == "karakter" && hiz_kosul_b)
        {
            // hiz is compared with the squared speed, so a limit of 25 means a speed of 5.
            if (GetComponent<Rigidbody>().velocity.sqrMagnitude > hiz)
            {
                print("TAS:"+GetComponent<Rigidbody>().velocity.magnitude);
                kayit_noktasi.GetComponent<Kayit_Olum>().OlumBaslatFN();
            }

        }
    }
}
