/*
 * Moves a Rigidbody character from touch buttons and from an analog axis, and tracks whether it
 * stands on ground. Each direction has a start method that sets a flag, plays footsteps through
 * Sesler, sets the animator and launches a coroutine that pushes every 0.05 s and restarts itself
 * while the flag holds; the matching stop method clears the flag. Trigger callbacks count contacts
 * tagged yer. Losing the last one blocks control and lets the body fall, and touching ground again
 * restores drag and restarts movement for any flags still set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using admob;

[RequireComponent(typeof(Rigidbody))]
public class MoveObject : MonoBehaviour
{

    public bool ileri_b;
    bool sola_b, saga_b, geri_b, kos_b;
    public bool egil_b;
    /// <summary>
    /// The ground layer minus 11, passed to Sesler as a surface index; layer 12 gives 1.
    /// </summary>
    public int zemin_b;
    public bool kontrol_engel_b;
    // Set by kontrolEngelle: touching ground does not lift this block, only kontrolAc does.
    bool kontrol_kilit_b;
    public Collider kamera;
    public Animator animator;
    public float hiz;
    public Light isik;
    /// <summary>
    /// Objects currently inside the trigger, used to count the remaining ground contacts on exit.
    /// </summary>
    List<GameObject> triggerliste = new List<GameObject>();
    GameObject kayit_noktasi;
    public AyakAdım_Sesler Sesler;

    Admob ad;

    void Start() {

        /***** /REKLAM *****/
        ad = Admob.Instance();
        ad.initAdmob("YOUR_BANNER_AD_UNIT_ID",
                                     "YOUR_ADMOB_APP_ID");


        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0,
                                        "defaultBanner");
        /***** REKLAM /*****/



        AudioListener.volume = 1f;
        // Clears any audio pause left over from the pause menu.
        AudioListener.pause = false;
        QualitySettings.SetQualityLevel(Mathf.FloorToInt(PlayerPrefs.GetFloat("KaliteAyar")));
    
        // An object tagged kayitnoktasi must exist, because a hard landing calls its Kayit_Olum.
        kayit_noktasi = GameObject.FindGameObjectWithTag("kayitnoktasi");
        StopAllCoroutines();
     

    }





    public void kontrolEngelle() {
        kontrol_engel_b = true;
        // StopAllCoroutines ends every movement chain but leaves the direction flags set.
        kontrol_kilit_b = true;
        StopAllCoroutines();
        

    }

    /// <summary>
    /// Clears both flags without restarting any chains, so held directions resume only when pressed
    /// again.
    /// </summary>
    public void kontrolAc()
    {
        kontrol_engel_b = false;
        kontrol_kilit_b = false;
    }



    public void Move(Vector2 axis) {



        // Forward input is scaled by 1.1 and then clamped to [-0.5, 1]: y = 1 gives 1 and y = -1
        // gives -0.5, so the backward push is capped at half, and the animator gets twice that
        // value (2 or -1). Sideways input is not clamped, and kontrol_engel_b is not checked.
        float kontrolHiz = axis.y * 1.1f;

        kontrolHiz = Mathf.Clamp(kontrolHiz, -.5f, 1f); 
        GetComponent<Rigidbody>().AddForce(transform.root.forward.normalized * kontrolHiz * hiz);

        GetComponent<Rigidbody>().AddForce(transform.root.right.normalized * axis.x * hiz);



        animator.SetFloat("hiz", kontrolHiz *2);
        animator.SetFloat("yanhiz", axis.x * 2);


    }
    
    public void ileriFN()
    {
        if(egil_b){ Sesler.yuruFN(zemin_b,.7f); } else  {Sesler.yuruFN(zemin_b, 1f); }
        

        // The flag is set even when control is blocked, so the ground handlers can call this again
        // on landing.
        ileri_b = true;
        if (!kontrol_engel_b)
        {
            animator.SetFloat("hiz", 1f);
          
            // Each call starts its own chain, and chains run side by side until the flag clears.
            StartCoroutine(ileriCN());
        }
    }
    public void ileridurFN()
    {
        Sesler.durFN();
        ileri_b = false;
        animator.SetFloat("hiz", 0);
    }

    /// <summary>
    /// Checks the flag and the block before each push of 2.5 × hiz. WaitForSeconds uses scaled
    /// time, so the chains freeze while timeScale is 0.
    /// </summary>
    public IEnumerator ileriCN()
    {
        if (ileri_b)
        {
    
            if (!kontrol_engel_b)
            GetComponent<Rigidbody>().AddForce(transform.root.forward.normalized * 2.5f * hiz);
            
            
            yield return new WaitForSeconds(0.05f);
            StartCoroutine(ileriCN());
        }
        else { yield return null; }

    }

    // SOL
    public void solaFN()
    {
        if (egil_b) {  Sesler.yuruFN(zemin_b,.85f); } else { Sesler.yuruFN(zemin_b,.9f); }
        sola_b = true;
        if (!kontrol_engel_b)
        {
            
            animator.SetFloat("yanhiz", -1f);
           StartCoroutine(solaCN());
        }
    }

    public void soladurFN()
    {

        Sesler.durFN();
        sola_b = false;
        animator.SetFloat("yanhiz", 0);
    }

    public IEnumerator solaCN()
    {

        // The side, back and run chains push before they check their flag, so one last push lands
        // after the stop method clears it.
        GetComponent<Rigidbody>().AddForce(transform.root.right.normalized * -2f * hiz );
                      
        
        if (sola_b) { yield return new WaitForSeconds(0.05f); StartCoroutine(solaCN()); }
        else { yield return null; }
    }
    // SAG

    public void sagaFN()
    {
        if (egil_b) { Sesler.yuruFN(zemin_b, .85f); } else { Sesler.yuruFN(zemin_b, .9f); }
        saga_b = true;
        if (!kontrol_engel_b)
        {
            
            animator.SetFloat("yanhiz", 1f);
           StartCoroutine(sagaCN());
        }
    }
    public void sagadurFN()
    {
        Sesler.durFN();
        saga_b = false;
        animator.SetFloat("yanhiz", 0);
    }
    public IEnumerator sagaCN()
    {

        GetComponent<Rigidbody>().AddForce(transform.root.right.normalized * 2f * hiz);
                                        
        
        if (saga_b) { yield return new WaitForSeconds(0.05f); StartCoroutine(sagaCN()); }
        else { yield return null; }
    }

    // GERI
    public void geriFN()
    {
        if (egil_b) { Sesler.yuruFN(zemin_b, .55f); } else { Sesler.yuruFN(zemin_b, 1f); }
        geri_b = true;
        if (!kontrol_engel_b)
        {
            
            animator.SetFloat("hiz", -1f);
            StartCoroutine(geriCN());
        }
    }
    public void geridurFN()
    {
        Sesler.durFN();
        geri_b = false;
        animator.SetFloat("hiz", 0);
    }
    public IEnumerator geriCN()
    {
        
        GetComponent<Rigidbody>().AddForce(transform.root.forward.normalized * -1f * hiz);


        if (geri_b) { yield return new WaitForSeconds(0.05f); StartCoroutine(geriCN());  }
        else { yield return null; }
    }

    public void kosFN()
    {
        if (!egil_b) { Sesler.yuruFN(zemin_b, 1.4f); }
        kos_b = true;
        // Running starts only when standing and unblocked; while crouched, kos_b is still set, but
        // nothing plays or moves.
        if (!egil_b && !kontrol_engel_b)
        {
            
            animator.SetFloat("hiz", 2f);
            StartCoroutine(kosCN());
        }

    }

    public void kosdurFN()
    {
        Sesler.durFN();

        kos_b = false;
        animator.SetFloat("hiz", 0);
    }
    public IEnumerator kosCN()
    {
              

        GetComponent<Rigidbody>().AddForce(transform.root.forward.normalized * 3.2f * hiz);
                                
        if (kos_b) { yield return new WaitForSeconds(0.05f); StartCoroutine(kosCN()); }
        else { yield return null; }
    }


    public void egilFN() {

        if (!kontrol_engel_b)
        {
            egil_b = !egil_b;

            if (egil_b)
            {

                // Centre y minus half the height is about 0.15 in both poses (7.35 − 7.2 and 9.3 −
                // 9.155), so the collider shrinks from the top.
                gameObject.GetComponent<CapsuleCollider>().height = 14.3973f;
                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(.49f, 7.35f, -.8f);


            }

            else {
                gameObject.GetComponent<CapsuleCollider>().height = 18.31f;
                gameObject.GetComponent<CapsuleCollider>().center = new Vector3(.49f, 9.3f, -.8f);
            }

            // Toggling the crouch clears the direction and run flags. Running coroutines stop at
            // their next tick.
            ileri_b = false;
            sola_b = false;
            saga_b = false;
            geri_b = false;
            kos_b = false;
        }
    
    
    }





    void OnTriggerStay(Collider col) {


        // Any object staying in the trigger is recorded, ground or not, and duplicates are
        // skipped.
        if (!triggerliste.Contains(col.gameObject))
         {

                triggerliste.Add(col.gameObject); }


        if (col.gameObject.tag == "yer") {
            zemin_b = col.gameObject.layer -11;      
            
            // Landing lifts the block unless kontrolEngelle locked it. It then restores normal
            // drag and re-issues each held movement so that its chain restarts.
            if (kontrol_engel_b && !kontrol_kilit_b) {
                kontrol_engel_b = false;
                gameObject.GetComponent<Rigidbody>().drag = 2.5f;
           
                if (ileri_b ) { ileriFN(); }
                if (saga_b ) { sagaFN(); }
                if (sola_b ) { solaFN(); }
                if (geri_b ) { geriFN(); }
                if (kos_b) { kosFN(); }


            }
            float dikeyHiz = Mathf.Abs(gameObject.GetComponent<Rigidbody>().velocity.y);

            // This check runs on every stay frame, not only on entry.
            if (dikeyHiz > 30)  {
                 kayit_noktasi.GetComponent<Kayit_Olum>().OlumBaslatFN();

            }
        }

    }

    /// <summary>
    /// Same landing handling as OnTriggerStay, so it already runs on the first contact frame; this
    /// one does not record the object in triggerliste.
    /// </summary>
    void OnTriggerEnter(Collider col) {
      

        if (col.gameObject.tag == "yer") {
            zemin_b = col.gameObject.layer - 11;
            

            if (kontrol_engel_b && !kontrol_kilit_b) {
                kontrol_engel_b = false;
                gameObject.GetComponent<Rigidbody>().drag = 2.5f;

                if (ileri_b ) { ileriFN(); }
                if (saga_b ) { sagaFN(); }
                if (sola_b ) { solaFN(); }
                if (geri_b ) { geriFN(); }
                if (kos_b) { kosFN(); }
            }
        }


      


    }





    void OnTriggerExit(Collider col) {

        if (triggerliste.Contains(col.gameObject))
        {
            triggerliste.Remove(col.gameObject);
        }
        

        // Counts the ground objects still touching after the leaving one is removed; only losing
        // the last one counts as leaving the ground.
        int yerkontrolSayi = 0;


        foreach (GameObject triggerGO in triggerliste) {
            if (triggerGO.tag == "yer")
            {
                yerkontrolSayi += 1;
            }
        }

        

        if (col.gameObject.tag == "yer" && yerkontrolSayi == 0)
        {
          

           kontrol_engel_b = true;
            StopAllCoroutines();
            animator.SetFloat("hiz", 0f);
            animator.SetFloat("yanhiz", 0);
        

            // Velocity keeps a tenth, e.g. (10, 0, 5) becomes (1, 0, 0.5). A local downward force
            // of 30000 and near-zero drag then let gravity take over until landing restores 2.5.
            GetComponent<Rigidbody>().velocity *= .1f;
                GetComponent<Rigidbody>().AddRelativeForce(Vector3.up *-30000);
            GetComponent<Rigidbody>().drag = 0.05f;
                
            
        }

    }







}
