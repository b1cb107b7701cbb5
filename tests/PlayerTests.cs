/*
 * Exercises the player scripts: MoveObject movement, crouching, falling and landing, footsteps and
 * light, KameraCevir mouse look, and Etkilesim, which acts on the object in range according to its
 * layer. P builds a karakter-tagged MoveObject with a CapsuleCollider, Animator, Light, hiz 10 and
 * an AyakAdım_Sesler holding two sound lists, then runs one Frame. Yer makes ground colliders
 * tagged yer on a given layer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Sahne
{
    static MoveObject P()
    {
        var m = Yeni<MoveObject>();
        var g = m.gameObject; g.tag = "karakter"; g.AddComponent<CapsuleCollider>();
        m.animator = g.AddComponent<Animator>();
        m.isik = g.AddComponent<Light>(); m.hiz = 10;
        var s = m.Sesler = g.AddComponent<AyakAdım_Sesler>();
        s.karakter = m; s.ses_kaynak = g.AddComponent<AudioSource>();
        s.SesListe = new List<SesListe> { L("a", 1), L("b", .56f) };
        Scene.Frame(.02f); return m;
    }

    static SesListe L(string n, float w) => new SesListe { sesler = new[] { new AudioClip(n) }, bekleme_sure = w };

    static Collider Yer(int l)
    {
        var c = Yeni<BoxCollider>(); c.tag = "yer"; c.gameObject.layer = l; return c;
    }

    [Fact]
    public void Move_and_held_buttons_push()
    {
        var m = P(); var b = m.GetComponent<Rigidbody>();
        var a = m.animator;
        // Velocity builds up across calls: Move(1,1) gives 0.2 on z and x, and Move(0,-1) takes z
        // down by 0.1, half the forward step.
        m.Move(new Vector2(1, 1));
        Assert.Equal(.2f, b.velocity.z, 4); Assert.Equal(.2f, b.velocity.x, 4);
        Assert.Equal(2, a.GetFloat("hiz")); Assert.Equal(2, a.GetFloat("yanhiz"));
        m.Move(new Vector2(0, -1));
        Assert.Equal(.1f, b.velocity.z, 4); Assert.Equal(-1, a.GetFloat("hiz"));
        b.velocity = Vector3.zero;
        m.ileriFN(); Scene.Run(.2f, .05f);
        Assert.Equal(2.5f, b.velocity.z, 3);
        // Releasing with ileridurFN keeps the 2.5 reached while held but sets hiz to 0: nothing
        // pushes and nothing brakes.
        m.ileridurFN(); Scene.Run(.2f, .05f);
        Assert.Equal(2.5f, b.velocity.z, 3); Assert.Equal(0, a.GetFloat("hiz"));
        b.velocity = Vector3.zero;
        m.solaFN(); m.geriFN(); Scene.Run(.05f, .05f);
        Assert.Equal(-.8f, b.velocity.x, 3); Assert.Equal(-.4f, b.velocity.z, 3);
        m.soladurFN(); m.geridurFN();
        Scene.Run(.1f, .05f); var v = b.velocity; Scene.Run(.2f, .05f);
        Assert.Equal(v, b.velocity);
    }

    [Fact]
    public void Crouch_sizes_quiet_steps_no_run()
    {
        var m = P(); var b = m.GetComponent<Rigidbody>();
        var c = m.GetComponent<CapsuleCollider>();
        var s = m.Sesler.ses_kaynak;
        // egilFN toggles: the first call shrinks the capsule to height 14.3973 and centre y 7.35,
        // and the second restores 18.31 and 9.3.
        m.egilFN();
        Assert.Equal(14.3973f, c.height); Assert.Equal(7.35f, c.center.y);
        // Crouched, kosFN adds no z speed and plays no step, and ileriFN sets the quiet 0.16
        // volume and 0.7 pitch.
        m.kosFN(); Scene.Run(.1f, .05f);
        Assert.Equal(0, b.velocity.z); Assert.Empty(s.oneShots);
        m.ileriFN();
        Assert.Equal(.16f, s.volume); Assert.Equal(.7f, s.pitch);
        m.egilFN();
        Assert.Equal(18.31f, c.height); Assert.Equal(9.3f, c.center.y);
        b.velocity = Vector3.zero; m.kosFN();
        Assert.Equal(.64f, b.velocity.z, 4); Assert.Equal(2, m.animator.GetFloat("hiz")); Assert.Equal(.3f, s.volume);
        // Crouching again after the run zeroes the velocity, yet 0.2 later z reads 0.64 again.
        m.egilFN(); b.velocity = Vector3.zero; Scene.Run(.2f, .05f);
        Assert.Equal(.64f, b.velocity.z, 4);
        // This is the fourth egilFN. The third crouched again, and with control blocked the fourth
        // must not stand up, so egil_b stays true.
        m.kontrolEngelle(); m.egilFN(); Assert.True(m.egil_b);
    }

    [Fact]
    public void Falling_blocks_landing_restores()
    {
        var m = P(); var g = m.gameObject; var b = m.GetComponent<Rigidbody>();
        var y = Yer(11);
        g.SendMessage("OnTriggerEnter", y);
        m.ileriFN(); b.velocity = new Vector3(0, 0, 10);
        // Leaving layer-11 ground while moving blocks control and cuts z from 10 to 1, with a fall
        // velocity of -600 and drag 0.05.
        g.SendMessage("OnTriggerExit", y);
        Assert.True(m.kontrol_engel_b); Assert.Equal(0, m.animator.GetFloat("hiz"));
        Assert.Equal(1, b.velocity.z, 4); Assert.Equal(-600, b.velocity.y, 2); Assert.Equal(.05f, b.drag);
        Scene.Run(.2f, .05f); Assert.Equal(1, b.velocity.z, 4);
        // Landing on layer 12 lifts the block. With ileriFN still held, it sets hiz back to 1 and
        // raises z from 1 to 1.5.
        g.SendMessage("OnTriggerEnter", Yer(12));
        Assert.False(m.kontrol_engel_b); Assert.Equal(1, m.zemin_b); Assert.Equal(2.5f, b.drag);
        Assert.Equal(1, m.animator.GetFloat("hiz")); Assert.Equal(1.5f, b.velocity.z, 4);
    }

    [Fact]
    public void Overlap_keeps_ground_fast_landing_kills()
    {
        var k = Yeni<Kayit_Olum>(); k.tag = "kayitnoktasi"; k.ekran_kararma = Yeni<Image>();
        var m = P(); var g = m.gameObject; var b = m.GetComponent<Rigidbody>();
        Collider y = Yer(11), y2 = Yer(11);
        g.SendMessage("OnTriggerExit", y);
        // Falling at 30 onto y after leaving it is survived and counts as ground again.
        b.velocity = new Vector3(0, -30, 0); g.SendMessage("OnTriggerStay", y);
        Assert.False(m.kontrol_engel_b); Assert.False(k.olum_durum);
        g.SendMessage("OnTriggerStay", y2);
        g.SendMessage("OnTriggerExit", y);
        Assert.False(m.kontrol_engel_b);
        // Falling at 31 kills, so the limit lies between 30 and 31; timeScale drops to 0.3.
        b.velocity = new Vector3(0, -31, 0); g.SendMessage("OnTriggerStay", y2);
        Assert.True(k.olum_durum); Assert.True(m.kontrol_engel_b); Assert.Equal(.3f, Time.timeScale);
        g.SendMessage("OnTriggerStay", y2); Assert.True(m.kontrol_engel_b);
    }

    [Fact]
    public void Camera_turns_and_rises_on_stand()
    {
        var k = Yeni<KameraCevir>();
        var a = (k.karakter = new GameObject()).AddComponent<Animator>();
        var t = (k.kamera = new GameObject()).transform;
        t.localEulerAngles = new Vector3(10, 0, 0);
        Scene.Frame(.02f); Assert.Equal(150, k.hassaslik);
        // At sensitivity 150, input (1,-1) turns the karakter 6 around y and raises the pitch from
        // 10 to 13.
        k.cevir(new Vector2(1, -1));
        Assert.Equal(6, k.karakter.transform.localEulerAngles.y, 3); Assert.Equal(13, t.localEulerAngles.x, 3);
        k.egilFN(); Assert.True(a.GetBool("egilme"));
        k.cevir(new Vector2(0, -17)); k.egilFN();
        // Standing up after a steep crouched look starts at 63, then eases down to 58 by 0.1 and
        // to 40 by 1.1.
        Assert.False(a.GetBool("egilme")); Assert.Equal(63, t.localEulerAngles.x, 3);
        Scene.Run(.1f); Assert.Equal(58, t.localEulerAngles.x, 3);
        Scene.Run(1); Assert.Equal(40, t.localEulerAngles.x, 3);
    }

    [Fact]
    public void Pitch_clamps_and_saved_sensitivity()
    {
        PlayerPrefs.SetFloat("Hassaslik", 50);
        var k = Yeni<KameraCevir>();
        k.karakter = Yeni<Animator>().gameObject;
        var t = (k.kamera = new GameObject()).transform;
        Scene.Frame(.02f); Assert.Equal(100, k.hassaslik);
        k.cevir(new Vector2(0, -40)); Assert.Equal(47, t.localEulerAngles.x, 3);
        k.cevir(new Vector2(0, 21.75f)); Assert.Equal(4, t.localEulerAngles.x, 3);
        // Standing, the pitch stops at 47 for a large input; crouched, the same input stops at 70.
        k.egilFN(); k.cevir(new Vector2(0, -40)); Assert.Equal(70, t.localEulerAngles.x, 3);
    }

    [Fact]
    public void Steps_follow_ground_until_durFN()
    {
        var m = P();
        var s = m.Sesler.ses_kaynak;
        m.gameObject.SendMessage("OnTriggerEnter", Yer(12));
        // Within 0.7 two steps play, and the second one's clip is the one named b.
        m.kosFN(); Assert.Equal(1.4f, s.pitch); Scene.Run(.7f);
        Assert.Equal(2, s.oneShots.Count); Assert.Equal("b", s.oneShots[1].name);
        m.kosdurFN(); m.isik.intensity = 0; Scene.Run(1);
        // kosdurFN stops the steps, and the light, set to 0, must recover to 3 to 3.5 within 1.
        Assert.Equal(2, s.oneShots.Count); Assert.InRange(m.isik.intensity, 3, 3.5f);
    }

    [Fact]
    public void Prompt_lever_and_clear()
    {
        var e = Yeni<Etkilesim>(); var eg = e.gameObject;
        var ui = e.etkilesimUI = new GameObject(); ui.SetActive(false);
        var s = Yeni<Salter>();
        var c = s.gameObject.AddComponent<BoxCollider>();
        s.tag = "etkilesim"; s.gameObject.layer = 8;
        s.animator = s.gameObject.AddComponent<Animator>(); s.olay = new UnityEvent();
        eg.SendMessage("OnTriggerStay", c); Assert.True(ui.activeSelf);
        e.YapFN(); Assert.True(s.durum);
        eg.SendMessage("OnTriggerExit", c); Assert.False(ui.activeSelf);
        // Once the lever has left, YapFN throws NullReferenceException, and the test pins that.
        Assert.Throws<System.NullReferenceException>(() => e.YapFN());
    }

    [Fact]
    public void YapFN_acts_by_layer()
    {
        var e = Yeni<Etkilesim>(); var eg = e.gameObject;
        var ui = e.etkilesimUI = new GameObject();
        var o = Yeni<Olaylar>(); var g = o.gameObject;
        var ch = new GameObject(); ch.transform.SetParent(g.transform);
        g.tag = ch.tag = "etkilesim";
        eg.SendMessage("OnTriggerStay", g.AddComponent<BoxCollider>());
        // The untagged collider that stays second must not replace the Olaylar as target. Layer 16
        // then acts like olay6FN in OlaylarTests, hiding kagit1 and showing yazilar[0] for TR.
        eg.SendMessage("OnTriggerStay", Yeni<BoxCollider>());
        PlayerPrefs.SetString("Dil", "TR");
        o.kagit1 = new GameObject(); o.yazi = Yeni<Text>(); o.yazilar = new[] { "tr", "en" };
        g.layer = 16; e.YapFN();
        Assert.False(o.kagit1.activeSelf); Assert.Equal("tr", o.yazi.text);
        (o.olay9_etkilesimGO = new GameObject()).SetActive(false);
        // Layer 17 also hides the prompt; layer 25 invokes the OlayTetikle's Olay on the same
        // object once.
        o.olay8GO = new GameObject(); g.layer = 17; e.YapFN();
        Assert.True(o.olay9_etkilesimGO.activeSelf); Assert.False(o.olay8GO.activeSelf); Assert.False(ui.activeSelf);
        var t = g.AddComponent<OlayTetikle>(); t.Olay = new UnityEvent();
        int n = 0; t.Olay.AddListener(() => n++);
        g.layer = 25; e.YapFN(); Assert.Equal(1, n);
        o.para_tas = new GameObject(); o.para_yer = new GameObject(); ch.layer = 21;
        eg.SendMessage("OnTriggerStay", ch.AddComponent<BoxCollider>());
        e.YapFN(); Assert.Equal("etkilesim", o.para_tas.tag); Assert.False(o.para_yer.activeSelf);
    }

    [Fact]
    public void YapFN_stone_events_14_9_16()
    {
        var e = Yeni<Etkilesim>(); var eg = e.gameObject; e.etkilesimUI = new GameObject();
        var ts = Yeni<TasSimge>(); ts.tag = "etkilesim"; ts.gameObject.layer = 10;
        ts.dondurmeOlay = new UnityEvent(); ts.simgeGO = new GameObject(); ts.DonmeAci = 90;
        eg.SendMessage("OnTriggerStay", ts.gameObject.AddComponent<BoxCollider>());
        // Layer 10 turns the TasSimge: right after YapFN it is engel and already at 5 of the 90
        // degrees.
        e.YapFN(); Assert.True(ts.engel); Assert.Equal(5, ts.simgeGO.transform.localEulerAngles.z);
        var o = Yeni<Olaylar>(); var g = o.gameObject; g.tag = "etkilesim";
        var r = g.AddComponent<MeshRenderer>();
        eg.SendMessage("OnTriggerStay", g.AddComponent<BoxCollider>());
        o.pl1 = new GameObject(); o.pl2 = new GameObject(); o.pl1_s = Yeni<AudioSource>();
        o.tasmasa14 = new GameObject(); var bc = o.tasmasa14.AddComponent<BoxCollider>();
        g.layer = 20; e.YapFN();
        Assert.False(r.enabled); Assert.False(bc.enabled); Assert.Equal(1.2f, o.pl1.transform.localPosition.y, 4);
        o.olay9_etkilesimGO = new GameObject(); o.olay8GO = new GameObject();
        o.tas9 = new GameObject(); o.tas9_s = Yeni<AudioSource>();
        // Layer 23 moves the Olaylar object from (3,3,3) to the origin and starts tas9 at local z
        // 0.2.
        g.transform.position = new Vector3(3, 3, 3); g.layer = 23; e.YapFN();
        Assert.False(o.olay8GO.activeSelf); Assert.Equal(Vector3.zero, g.transform.position); Assert.Equal(.2f, o.tas9.transform.localPosition.z, 4);
        var ch = new GameObject { tag = "etkilesim", layer = 22 }; ch.transform.SetParent(g.transform);
        (o.para_tas2 = new GameObject()).SetActive(false); o.olay16_salter = Yeni<Salter>(); o.olay16_salter.donma = true;
        o.Olay16 = new UnityEvent(); o.Olay16_anim1 = g.AddComponent<Animator>();
        // A layer-22 child triggers the olay16 path seen in OlaylarTests: para_tas2 shown, donma
        // cleared, gec set.
        eg.SendMessage("OnTriggerStay", ch.AddComponent<BoxCollider>()); e.YapFN();
        Assert.True(o.para_tas2.activeSelf); Assert.False(o.olay16_salter.donma); Assert.True(o.Olay16_anim1.GetBool("gec"));
    }
}
