/*
 * Scripted scene events, each a public method that sets objects active or starts coroutines moving
 * stones, doors, walls and platforms. Most motions are chains: a coroutine moves its object one
 * fixed step, waits briefly, starts a fresh copy of itself by string name and ends, until a bound
 * on the local position is passed; stopping a chain by that name stops the copy currently waiting.
 * Fields carry state between calls, such as the dial position in olay12, the button count and step
 * counter in Olay17 and the torch state in olay11.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Olaylar : MonoBehaviour {
    [Header("1 2")]
    public GameObject tas1;
    public GameObject aa;
    public GameObject tas2;
    [Header("3")]
    public GameObject tas3;
    public AudioSource tas3_s;
    [Header("4")]
    public GameObject tas4;
    public GameObject top;
    [Header("5")]
    public GameObject tas5;
    public AudioSource tas5_s;
    [Header("6")]
    public GameObject kagit1;
    public Text yazi;
    public string[] yazilar;
    [Header("7")]
    public GameObject tas7;
    public AudioSource tas7_s;
    public GameObject tozlar;
    public GameObject tas7_atesler;
    public AudioSource ses7;
    public AudioClip[] sesler7;
    public GameObject tas7Collision_GO;
    /// <summary>
    /// Index of the next child of tas7_atesler to light in olay7_3CN; nothing here resets it, so a
    /// second run continues from where the first stopped.
    /// </summary>
    public int numara7;
    [Header("8")]
    public bool olay8_b;
    public GameObject olay8GO;
    [Header("9")]
    public GameObject olay9_etkilesimGO;
    public GameObject tas9;
    public AudioSource tas9_s;
    [Header("10")]
    public Animation olay10anim;
    public GameObject patlama;
    public GameObject[] isGO;
    public GameObject varilGO;
    public GameObject varilparcalar;
    public SphereCollider patlamaCollider;
    public GameObject mesale_sap;
    public GameObject mesale;
    public ParticleSystem mesale_ates;
    [Header("11")]
    public ParticleSystem karakter_mesale_ates;
    public ParticleSystem.ColorOverLifetimeModule karakter_mesale_ates_Renk;
    public ParticleSystem mavi_ates;
    public ParticleSystem yesil_ates;
    public ParticleSystem normal_ates;
    public AudioSource fireball11;
    public Image s1;
    public Image s2;
    public Image y1;
    public Material img_nrm;
    /// <summary>
    /// Torch state for olay11: 0 after the blue fire, 1 after the green, -1 once olay11CN runs out;
    /// a request for the state already held is ignored.
    /// </summary>
    public int olay11durum;
    [Header("Olay 12")]
    public GameObject[] simgetas;
    public GameObject simgeGO;
    /// <summary>
    /// Index in simgetas of the stone olay12 raises next, kept between 0 and 5.
    /// </summary>
    public int sira12;
    public bool tas1_olay12;
    /// <summary>
    /// When set, the next olay12 call skips lowering the previous stone and clears the flag.
    /// </summary>
    public bool olay12_engel;
    public bool tas2_olay12;
    public Salter salter12;
    [Header("13")]
    public GameObject kapi13;
    public AudioSource kapi13_ses;
    [Header("14")]
    public GameObject pl1;
    public GameObject pl2;
    public AudioSource pl1_s;
    public GameObject tasmasa14;
    [Header("15")]
    public GameObject atessag;
    public GameObject atessol;
    public GameObject olay15_tas;
    public AudioSource olay15_tas_ses;
    [Header("16")]
    public GameObject para_yer;
    public GameObject para_tas;
    public GameObject para_tas2;
    public Salter olay16_salter;
    public GameObject kapi16;
    public Animator Olay16_anim1;
    public UnityEngine.Events.UnityEvent Olay16;
    public GameObject olay16_tuzak;
    public AudioSource olay16_3_ses;
    [Header("Olay 17")]
    public bool[] olay17_butonlar;
    /// <summary>
    /// Number of buttons stored in olay17_butonlarGO since the last reset, which is also the next
    /// free slot.
    /// </summary>
    public int butonsayi;
    public GameObject[] olay17_butonlarGO;
    /// <summary>
    /// Step counter shared by the push chain Olay17CN and the raise chain Olay17CN_2; a new press
    /// is accepted only while it is 0.
    /// </summary>
    public int olay17_dongu_sayi;
    public GameObject butonses;
    public GameObject olay17_duvar;
    [Header("Olay 18")]
    public GameObject duvar_18;
    public GameObject gaz18;
    /// <summary>
    /// Only "1" and "2" select a stone; any other string does nothing.
    /// </summary>
    public void olay1_2(string tas)
    {
        if (tas == "1") {
            tas1.GetComponent<AudioSource>().Play();
            StartCoroutine("olay1CN",tas1);
        }
        if (tas == "2") {

            tas2.GetComponent<AudioSource>().Play();
            StartCoroutine("olay1CN",tas2);
        }
    }
    /// <summary>
    /// Moves the stone 0.5 along its own z every 0.05 s until its local z reaches -14.5, then holds
    /// it with the sound stopped for 15 s and starts olay1GCN to bring it back to -39. The bound is
    /// checked before each step, so the last step can pass it by up to 0.5.
    /// </summary>
    IEnumerator olay1CN(GameObject tas)
    {
        if (tas.transform.localPosition.z<-14.5) {
            tas.transform.Translate(0,0,0.5f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay1CN",tas);
        }
        else {
            tas.GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds(15f);
            tas.GetComponent<AudioSource>().Play();
            StartCoroutine("olay1GCN",tas);
        }

    }

    IEnumerator olay1GCN(GameObject tas)
    {
        if (tas.transform.localPosition.z>-39) {
            tas.transform.Translate(0,0,-0.5f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay1GCN",tas);
        }
        else {
            tas.GetComponent<AudioSource>().Stop();
            yield return null;
        }

    }
    public void olay3()
    {
        StartCoroutine("olay3CN");

    }
    /// <summary>
    /// Each step restarts the sliding sound if it has stopped. At the far end the source is
    /// disabled for the 5-second pause and re-enabled as olay3_2CN starts the return, which
    /// disables it again at -35.4.
    /// </summary>
    IEnumerator olay3CN()
    {
        if (tas3.transform.localPosition.z<50) {
            tas3.transform.Translate(0,0,0.15f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay3CN");
            if (!tas3_s.isPlaying)
            {
                tas3_s.Play();
            }
        }
        else {
            tas3_s.enabled = false;
            yield return new WaitForSeconds(5f);
            StartCoroutine("olay3_2CN");
            tas3_s.enabled = true;
            if (!tas3_s.isPlaying)
            {
                tas3_s.Play();
            }
        }

    }
    IEnumerator olay3_2CN()
    {

        if (tas3.transform.localPosition.z>-35.4f) {
            tas3.transform.Translate(0,0,-0.15f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay3_2CN");
        }
        else {
            tas3_s.Stop();
            tas3_s.enabled = false;
            yield return null;
        }

    }
    public void olay4()
    {
        // Both start together: tas4 lowers to local z 18 while olay4_2CN, after 10 s, pushes the
        // Rigidbody of top along world -x, whether or not the stone has finished.
        StartCoroutine("olay4CN");
        StartCoroutine("olay4_2CN");
    }
    IEnumerator olay4CN()
    {
        if (tas4.transform.localPosition.z>18) {
            tas4.transform.Translate(0,0,-0.15f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay4CN");
        }
    }
    IEnumerator olay4_2CN()
    {
        yield return new WaitForSeconds(10f);
        top.GetComponent<Rigidbody>().AddForce(Vector3.right*-10000f);
    }
    public void olay5Ac()
    {

        // Both chains are stopped first so the stone never gets steps in both directions; a new
        // call reverses a half-finished move from wherever the stone is.
        StopCoroutine("olay5AcCN");
        StopCoroutine("olay5KapatCN");
        StartCoroutine("olay5AcCN");

    }
    public void olay5Kapat()
    {
        StopCoroutine("olay5AcCN");
        StopCoroutine("olay5KapatCN");
        StartCoroutine("olay5KapatCN");
    }
    IEnumerator olay5AcCN()
    {
        // Opens to local z 74 in 0.2 steps with sound; olay5KapatCN closes back to 50 without
        // sound.
        if (tas5.transform.localPosition.z<74f) {
            tas5.transform.Translate(0,0,0.2f);
            if (!tas5_s.isPlaying) {
                tas5_s.Play();
            }
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay5AcCN");
        }
        else {
            tas5_s.Stop();
            yield return null;
        }

    }
    IEnumerator olay5KapatCN()
    {

        if (tas5.transform.localPosition.z>50) {
            tas5.transform.Translate(0,0,-0.2f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay5KapatCN");
        }
        else {
            yield return null;
        }
    }
    public void olay6FN()
    {
        kagit1.SetActive(!kagit1.activeSelf);
        // Text 0 is used only when the saved language key "Dil" equals "TR"; any other value,
        // including a missing key, picks text 1.
        if (PlayerPrefs.GetString("Dil")=="TR") {
            yazi.text=yazilar[0];
        }
        else {
            yazi.text=yazilar[1];
        }
    }
    public void olay7FN()
    {
        tozlar.SetActive(true);
        StartCoroutine("olay7CN");
    }
    public void olay7_2FN()
    {
        // StopAllCoroutines ends every chain running on this component, not only olay7CN, before
        // the fast return starts.
        StopAllCoroutines();
        tas7_s.Stop();
        StartCoroutine("olay7_2CN");
    }
    IEnumerator olay7CN()
    {
        if (tas7.transform.localPosition.z<35f) {
            tas7.transform.Translate(0,0,0.15f);
            yield return new WaitForSeconds(0.05f);
            if (!tas7_s.isPlaying) {
                tas7_s.Play();
            }
            StartCoroutine("olay7CN");
        }
        else {
            tas7_s.Stop();
            yield return null;
        }

    }
    /// <summary>
    /// Returns the stone 2.5 every 0.02 s at pitch 1.2 until local z reaches 0, then restores pitch
    /// 1, shows tas7_atesler and starts olay7_3CN.
    /// </summary>
    IEnumerator olay7_2CN()
    {
        if (tas7.transform.localPosition.z>0) {
            tas7.transform.Translate(0,0,-2.5f);
            yield return new WaitForSeconds(0.02f);
            if (!tas7_s.isPlaying) {
                tas7_s.pitch=1.2f;
                tas7_s.Play();
            }
            StartCoroutine("olay7_2CN");
        }
        else {
            tas7_s.Stop();
            tas7_s.pitch=1;
            StartCoroutine("olay7_3CN");
            tas7_atesler.SetActive(true);
            yield return null;
        }
    }
    IEnumerator olay7_3CN()
    {
        // Lights one child per step with a random clip from sesler7, which must not be empty, and
        // lengthens tas7Collision_GO by 3 on z. For example, 4 children and a starting z scale of
        // 1 give 4, 7, 10 and 13, then a final doubling to 26.
        if (numara7<tas7_atesler.transform.childCount) {
            tas7_atesler.transform.GetChild(numara7).gameObject.SetActive(true);
            ses7.PlayOneShot(sesler7[Random.RandomRange(0,sesler7.Length)]);
            numara7++;
            tas7Collision_GO.transform.localScale=new Vector3(1,1,tas7Collision_GO.transform.localScale.z+3);
            yield return new WaitForSeconds(0.5f*Time.timeScale);
            StartCoroutine("olay7_3CN");
        }
        else {
            yield return new WaitForSeconds(0.5f*Time.timeScale);
            tas7Collision_GO.transform.localScale=new Vector3(1,1,tas7Collision_GO.transform.localScale.z*2);
            yield return null;}
    }
    public void olay8FN()
    {
            olay9_etkilesimGO.SetActive(true);
            olay8GO.SetActive(false);
    }
    public void olay9FN()
    {
        // Moves this object itself to the world origin before the stone starts.
        transform.position=Vector3.zero;
        StartCoroutine("Olay9CN");
    }
    IEnumerator Olay9CN()
    {
        if (tas9.transform.localPosition.z<26.5f) {
            tas9.transform.Translate(0,0,0.2f);
            yield return new WaitForSeconds(0.02f);
            if (!tas9_s.isPlaying) {
                tas9_s.Play();
            }
            StartCoroutine("Olay9CN");
        }
        else {
            tas9_s.Stop();
            // Deactivating this object stops every coroutine still running on this component,
            // including other events' chains.
            gameObject.SetActive(false);
            yield return null;
        }
    }
    public void olay10()
    {
        // olay10CN plays the timed torch and barrel sequence while olay10_2CN grows the explosion
        // collider at the same time.
        StartCoroutine("olay10CN");
        StartCoroutine("olay10_2CN");
    }
    IEnumerator olay10CN()
    {
            // The torch is released to fall and spin, its flame pushed upward by the negative
            // gravity modifier, and its holder moves 1.5 along world -x.
            mesale.GetComponent<Rigidbody>().useGravity=true;
            mesale.GetComponent<MeshCollider>().enabled=true;
            mesale.GetComponent<Rigidbody>().AddTorque(Vector3.forward*20);
        mesale_ates.gravityModifier=-1;
            mesale_sap.transform.Translate(-1.5f,0,0,Space.World);
            // The three waits add up to 6.4 s from release to the barrel pieces; isGO needs at
            // least two entries.
            yield return new WaitForSeconds(1.8f*Time.timeScale);
            mesale_ates.startSize=2;
            olay10anim.gameObject.SetActive(true);
            olay10anim.Play();
            yield return new WaitForSeconds(4.35f*Time.timeScale);
            patlama.SetActive(true);
            olay10anim.Stop();
            olay10anim.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.25f*Time.timeScale);
            varilparcalar.SetActive(true);
            varilGO.SetActive(false);
            isGO[0].SetActive(true);
            isGO[1].SetActive(true);
    }
    IEnumerator olay10_2CN()
    {
        // Adds 1 to the radius every 0.1 s and destroys patlama once it exceeds 130; from a radius
        // of 1 that takes 130 increments, about 13 s.
        patlamaCollider.radius += 1f;
        if(patlamaCollider.radius>130){
            Destroy(patlama);
            yield return null;
        }
        else {
            yield return new WaitForSeconds(0.1f);
            StartCoroutine("olay10_2CN");
        }
    }
    public void olay11(int atesnumara)
    {
        // 0 selects the blue fire and s1, 1 the green fire and s2; other numbers do nothing. Each
        // branch sets olay11durum, then olay11_2 restarts the timer.
        if (atesnumara==0&&olay11durum!=0) {
            olay11durum=0;
            olay11_2();
            s1.canvasRenderer.SetAlpha(1.0f);
            s1.gameObject.SetActive(true);
            y1.CrossFadeAlpha(0.8f,0f,true);
            s1.CrossFadeAlpha(0.8f,0f,true);
            karakter_mesale_ates.startColor=mavi_ates.startColor;
            // Blue turns the color-over-lifetime module off so startColor alone sets the color;
            // green keeps it on.
            karakter_mesale_ates_Renk.enabled=false;
        }
        else if (atesnumara==1&&olay11durum!=1) {
            olay11durum=1;
            olay11_2();
            s2.canvasRenderer.SetAlpha(1.0f);
            s2.gameObject.SetActive(true);
            y1.CrossFadeAlpha(0.8f,0f,true);
            s2.CrossFadeAlpha(0.8f,0f,true);
            karakter_mesale_ates_Renk.enabled=true;
            karakter_mesale_ates.startColor=yesil_ates.startColor;
        }
    }
    void olay11_2()
    {
        // The module is fetched here, before olay11 and olay11CN set its enabled flag.
        karakter_mesale_ates_Renk=karakter_mesale_ates.colorOverLifetime;
        // Stopping the old timer gives each change of fire a full 20-second period.
        StopCoroutine("olay11CN");
        fireball11.volume=0.18f;
        fireball11.Play();
        y1.gameObject.SetActive(true);
        y1.canvasRenderer.SetAlpha(1.0f);
        y1.material=img_nrm;
        StartCoroutine("olay11CN");
    }
    IEnumerator olay11CN()
    {
        // Scaling by timeScale keeps this near 20 real seconds while timeScale stays constant and
        // above 0, since WaitForSeconds counts scaled time.
        yield return new WaitForSeconds(20*Time.timeScale);
        olay11durum = -1;
        s1.CrossFadeAlpha(0f,0.8f,true);
        s2.CrossFadeAlpha(0f,0.8f,true);
        y1.CrossFadeAlpha(0f,0.8f,true);
        y1.material=null;
        karakter_mesale_ates_Renk.enabled=true;
        karakter_mesale_ates.startColor=normal_ates.startColor;
        fireball11.volume=0.03f;
        fireball11.Play();
    }
    public void olay12()
    {
        simgeGO.GetComponent<AudioSource>().Play();
        // Once olay12_kilit has locked the dial, calls only play the sound.
        if (tas2_olay12)
        {
            
            return;
        }
        // The switch is enabled only at stone 3, or at stone 0 while tas1_olay12 is set; at any
        // other stone it is disabled.
        if (sira12 == 3 || (sira12 == 0 && tas1_olay12))
        {
            salter12.deaktif = false;
            salter12.DurumDegistir2();
        }
        else
        {
            salter12.deaktif = true;
            salter12.DurumDegistir2();

        }
        // a is the previous stone, wrapping from 0 to 5.
        int a = 0;
        if (sira12 - 1 != -1)
        {
            a = sira12 - 1;
        }
        else
        {
            a = 5;
        }
      
         // Lowers the previous stone unless olay12_engel asks to skip it once.
         if (!olay12_engel)
        {
            StartCoroutine("olay12_3CN", simgetas[a]);
        }
         else
        {
            olay12_engel = false;
        }
        StartCoroutine("olay12_2CN", simgetas[sira12]);
        // Turns the dial 60 degrees: olay12CN rotates 1 degree per 0.05 s for 60 steps, about 3 s.
        StartCoroutine(olay12CN(simgeGO.transform.localEulerAngles.z + 60f, 60f));
        sira12++;
        if (sira12 > 5)
        {
            sira12 = 0;
        }
        // With tas1_olay12 the dial cycles through stones 0, 1 and 2 only. Trace from 0: stone 0
        // rises, sira12 becomes 1 and stone 2 lowers; next, stone 1 rises and 0 lowers; next,
        // stone 2 rises, 1 lowers and sira12 wraps from 3 to 0.
        if (sira12 == 4 && tas1_olay12)
        {
            olay12_engel = true;
        }
        if (sira12 == 3 && tas1_olay12)
        {
            sira12 = 0;
        }
        if (sira12 == 1 && tas1_olay12)
        {
            StartCoroutine("olay12_3CN", simgetas[2]);

        }
    }
    /// <summary>
    /// At stone 4 toggles tas1_olay12 and makes the next olay12 keep the previous stone up; at
    /// stone 1 with tas1_olay12 set it locks the dial for good and sets salter12.donma.
    /// </summary>
    public void olay12_kilit()
    {
        if (sira12 == 4)
        {
            tas1_olay12 = !tas1_olay12;
            olay12_engel = true;
        }
        if (sira12 == 1 && tas1_olay12)
        {

            tas2_olay12 = true;
            salter12.donma = true;
        }
    }
    IEnumerator olay12CN(float derece,float kalanderece)

    {
        if (kalanderece>=1) {
            simgeGO.transform.Rotate(0,0,1f);
            kalanderece-=1;
            yield return new WaitForSeconds(0.05f);
            StartCoroutine(olay12CN(derece,kalanderece));
        }
        else {

            yield return null;
        }

    }
    IEnumerator olay12_2CN(GameObject tas)

    {
        // Raises the stone 0.36 per step until its local z reaches 0.129, then stops the dial
        // sound; olay12_3CN lowers to -0.243.
        if (tas.transform.localPosition.z<0.129) {
            tas.transform.Translate(0,0,0.36f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay12_2CN",tas);
        }
        else {
            simgeGO.GetComponent<AudioSource>().Stop();
            
            yield return null;
        }

    }
    IEnumerator olay12_3CN(GameObject tas)

    {
        if (tas.transform.localPosition.z>-0.243) {
            tas.transform.Translate(0,0,-0.36f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay12_3CN",tas);
        }
        else {
            yield return null;}

    }
    public void olay13()
    {
        kapi13_ses.Play();
        StartCoroutine("olay13CN");
    }
    IEnumerator olay13CN()
    {
        if (kapi13.transform.localPosition.z<23f) {
            kapi13.transform.Translate(0,0,0.2f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay13CN");
        }
        else {
            kapi13_ses.Stop();
            yield return null;
        }

    }
    public void olay14()
    {
        StartCoroutine("olay14CN");
        // The table's BoxCollider is disabled at once while the platforms start moving.
        tasmasa14.GetComponent<BoxCollider>().enabled=false;
    }
    IEnumerator olay14CN()
    {
        // Every 0.02 s pl1 moves 1.2 up and pl2 1.4 down along their own y axes, until pl1's local
        // z falls to -767.
        if (pl1.transform.localPosition.z>-767f) {
            pl1.transform.Translate(0,1.2f,0);
            pl2.transform.Translate(0,-1.4f,0);
            yield return new WaitForSeconds(0.02f);
            if (!pl1_s.isPlaying) {
                pl1_s.Play();
            }
            StartCoroutine("olay14CN");
        }
        else {
            pl1_s.Stop();
            yield return null;
        }

    }
    public void olay15sag()
    {
        // Both fire methods play the sound from atessag's AudioSource only if it is not already
        // playing; olay15sol lights both fires.
        if (!atessag.GetComponent<AudioSource>().isPlaying) {
            atessag.GetComponent<AudioSource>().Play();
        }
        atessag.SetActive(true);
    }
    public void olay15sol()
    {
        if (!atessag.GetComponent<AudioSource>().isPlaying) {
            atessag.GetComponent<AudioSource>().Play();
        }
        atessol.SetActive(true);
        atessag.SetActive(true);
    }
    public void olay15_1()
    {
        olay15_tas_ses.Play();
        StartCoroutine("olay15_1CN");
    }
    IEnumerator olay15_1CN()
    {
        if (olay15_tas.transform.localPosition.z<-69.12) {
            olay15_tas.transform.Translate(0,0,0.2f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay15_1CN");
        }
        else {
            olay15_tas_ses.Stop();
            yield return null;
        }

    }
    public void olay16_1()
    {
        para_tas.tag="etkilesim";
        para_yer.SetActive(false);
    }
    public void olay16_2()
    {
        para_tas2.SetActive(true);
        olay16_salter.donma=false;
        Olay16.Invoke();
        Olay16_anim1.SetBool("gec",true);
    }
    public void olay16_3()
    {
        // Looping is set before Play so the door sound repeats until olay16CN stops it; olay16_4
        // turns looping off so the same source plays once for the trap.
        olay16_3_ses.loop=true;
        StartCoroutine("olay16CN");
        olay16_3_ses.Play();
    }
    public void olay16_4()
    {
        olay16_3_ses.loop=false;
        olay16_3_ses.Play();
        StartCoroutine("Olay16CN_2");
    }
    IEnumerator olay16CN()
    {
        if (kapi16.transform.localPosition.y<-66) {
            kapi16.transform.Translate(0,0,0.2f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("olay16CN");
        }
        else {
            olay16_3_ses.Stop();
            yield return null;
        }

    }
    IEnumerator Olay16CN_2()
    {
        if (olay16_tuzak.transform.localPosition.z>-29) {
            olay16_tuzak.transform.Translate(0,0,-2);
            yield return new WaitForSeconds(0.03f);
            StartCoroutine("Olay16CN_2");
        }
        else {
            yield return null;
        }
    }
    public void Olay17(GameObject buton)
    {

            // A press is accepted only when no push or raise is running and fewer than 5 buttons
            // are stored; the button goes into the next slot of olay17_butonlarGO, which needs at
            // least 5 entries.
            if (olay17_dongu_sayi==0&&butonsayi<5) {

                olay17_butonlarGO[butonsayi]=buton;
            butonsayi++;
                StartCoroutine("Olay17CN",buton);
            }

    }
    public void Olay17_2(int numara)
    {
        // Marks a button index as pressed, once; Olay17_Kontrol reads indices 1, 4, 5, 6 and 7, so
        // olay17_butonlar needs at least 8 entries.
        if (olay17_butonlar[numara]==false&&butonsayi<6) {
            olay17_butonlar[numara]=true;
        }
    }
    public void Olay17_Kontrol()
    {
        // Opens the wall when all five required buttons are marked; this check does not depend on
        // butonsayi.
        if (olay17_butonlar[1]&&olay17_butonlar[4]&&olay17_butonlar[5]&&olay17_butonlar[6]&&olay17_butonlar[7]) {
            olay17_duvar.GetComponent<AudioSource>().Play();
            StartCoroutine("Olay17_CN3");
        }
        // After the fifth stored button the reset starts: the buttons rise and are retagged, and
        // the marks and count are cleared.
        if (butonsayi>4) {
            StartCoroutine("Olay17_bekleCN");
            butonses.SetActive(true);
            butonses.GetComponent<AudioSource>().Play();
        }
    }
    IEnumerator Olay17CN(GameObject buton)
    {
        // Pushes the button 0.4 per step for 20 steps, 8 units in all, then resets the counter and
        // tags the button "Untagged".
        if (olay17_dongu_sayi<20)
        {
            olay17_dongu_sayi++;
            buton.transform.Translate(0, 0, -0.4f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("Olay17CN",buton);
        }
        else
        {
            olay17_dongu_sayi = 0;
            buton.tag = "Untagged";
            if (butonsayi > 4)
            {
                butonses.SetActive(false);
            }
            yield return null;
        }

    }
    /// <summary>
    /// Waits for the last button's push to end, as the raise steps on the same counter.
    /// </summary>
    IEnumerator Olay17_bekleCN()
    {
        while (olay17_dongu_sayi != 0) { yield return null; }
        StartCoroutine("Olay17CN_2");
    }
    IEnumerator Olay17CN_2()
    {
        if (olay17_dongu_sayi<20)
        {
            olay17_dongu_sayi++;
            // Raises every stored button 0.4 per step for 20 steps, undoing the 8-unit push.
            foreach (GameObject buton in olay17_butonlarGO)
            {
            buton.transform.Translate(0, 0, 0.4f);
            }
            // On the 20th step buttons get the "etkilesim" tag back and the marks and count are
            // cleared, but the counter returns to 0 only on the next call 0.05 s later, so presses
            // stay blocked until then.
            if (olay17_dongu_sayi>19)
            {
                foreach (GameObject buton in olay17_butonlarGO)
                {
                    buton.tag = "etkilesim";
                }
                for (int i = 0; i < olay17_butonlar.Length; i++)
                {
                    olay17_butonlar[i] = false;
                }
                butonsayi=0;
            }
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("Olay17CN_2");
        }
        else
        {
            olay17_dongu_sayi = 0;
            yield return null;
        }

    }
    IEnumerator Olay17_CN3()
    {
        // Slides the wall 0.3 per step until its local z reaches 6, then stops its sound.
        if (olay17_duvar.transform.localPosition.z<6)
        {
            olay17_duvar.transform.Translate(0, 0, 0.3f);
            yield return new WaitForSeconds(0.05f);
            StartCoroutine("Olay17_CN3");
        }
        else
        {
            olay17_duvar.GetComponent<AudioSource>().Stop();
            yield return null;
        }

    }
    public void Olay18()
    {
        duvar_18.GetComponent<AudioSource>().enabled = true;
        StartCoroutine("Olay18CN");
    }
    IEnumerator Olay18CN()
    {
        // Moves the wall 0.4 per step along its own z until its local y reaches 520, then shows
        // the gas.
        if (duvar_18.transform.localPosition.y>520) {
        duvar_18.transform.Translate(0,0,-0.4f);
        yield return new WaitForSeconds(0.05f);
        StartCoroutine("Olay18CN");
    }
        else {
        gaz18.SetActive(true);
        yield return null;
    }
    }
}
