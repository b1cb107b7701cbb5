/*
 * Checks the scripted events of Olaylar one group at a time. Each test builds an Olaylar with
 * Yeni, fills the fields those events use, calls the event methods, steps time with Run, and
 * asserts positions, sounds, active flags and tags. G makes an object carrying an AudioSource at a
 * given local y, z and x angle, optionally inactive, so each moving stone brings the sound it
 * plays. Ates, Halka and Buton set up the fire, ring and button puzzles, and the two Bas overloads
 * press repeatedly with waits between.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;
using static UnityEngine.Scene;

public class OlaylarTests : Sahne
{
    static GameObject G(float y = 0, float z = 0, float rx = 0, bool on = true)
    {
        var t = Yeni<AudioSource>().transform;
        t.localPosition = new Vector3(0, y, z);
        t.localEulerAngles = new Vector3(rx, 0, 0);
        t.gameObject.SetActive(on);
        return t.gameObject;
    }
    static AudioSource A(GameObject g) => g.GetComponent<AudioSource>();
    static Vector3 P(GameObject g) => g.transform.localPosition;
    static float Z(GameObject g) => P(g).z;
    static bool On(GameObject g) => g.activeSelf;

    [Fact]
    public void Olay1_gidip_doner()
    {
        var o = Yeni<Olaylar>();
        var s = A(o.tas1 = G(0, -39));
        // The stone must go from z -39 to exactly -14.5 within 17, start back by 19 and be home by
        // 23, with sound only while it moves.
        o.olay1_2("1");
        True(s.isPlaying);
        Run(17);
        True(Z(o.tas1) == -14.5f && !s.isPlaying);
        Run(2);
        True(s.isPlaying);
        Run(4);
        True(Z(o.tas1) == -39 && !s.isPlaying);
    }
    [Fact]
    public void Olay2_3_4_5()
    {
        var o = Yeni<Olaylar>();
        o.tas2 = G(0, -20);
        var s3 = o.tas3_s = A(o.tas3 = G(0, 49));
        o.tas4 = G(0, 19);
        var t = Yeni<Rigidbody>(); o.top = t.gameObject;
        var s5 = o.tas5_s = A(o.tas5 = G(0, 50));
        o.olay1_2("2"); o.olay3(); o.olay4(); o.olay5Ac();
        Run(1);
        True(Z(o.tas2) == -14.5f && Z(o.tas3) >= 50 && !s3.enabled);
        True(Z(o.tas4) <= 18 && Z(o.tas5) > 52 && s5.isPlaying);
        // Closing event 5 returns tas5 to 50 or below and keeps the ball still on x; reopening it
        // pushes the ball toward negative x within 2.
        o.olay5Kapat();
        Run(8);
        True(Z(o.tas3) < 49 && s3.enabled && s3.isPlaying);
        True(Z(o.tas5) <= 50 && t.velocity.x == 0);
        o.olay5Ac();
        Run(2);
        True(t.velocity.x < 0);
        // At 46 in total, tas3, which first reached 50, has come down to -35.4 with its source
        // stopped and disabled again.
        Run(35);
        True(Z(o.tas3) <= -35.4f && !s3.isPlaying && !s3.enabled);
        True(Z(o.tas5) >= 74 && !s5.isPlaying);
    }
    [Fact]
    public void Olay7()
    {
        var o = Yeni<Olaylar>();
        var s = o.tas7_s = o.ses7 = A(o.tas7 = G());
        o.tozlar = G(on: false);
        var a = (o.tas7_atesler = G(on: false)).transform;
        G(on: false).transform.SetParent(a);
        G(on: false).transform.SetParent(a);
        o.sesler7 = new[] { new AudioClip("c") };
        o.tas7Collision_GO = G();
        o.olay7FN();
        Run(15);
        True(On(o.tozlar) && Z(o.tas7) >= 35 && !s.isPlaying);
        // The second stage plays at pitch 1.2, brings tas7 back to 0 within 3.1 and resets the
        // pitch to 1, leaving two one-shots.
        o.olay7_2FN();
        Run(0.1f);
        True(s.isPlaying && s.pitch == 1.2f);
        Run(3);
        True(Z(o.tas7) <= 0 && !s.isPlaying && s.pitch == 1);
        True(On(a.gameObject) && On(a.GetChild(1).gameObject) && s.oneShots.Count == 2);
        Equal(14f, o.tas7Collision_GO.transform.localScale.z);
    }
    [Fact]
    public void Olay9_13_15_16()
    {
        var o = Yeni<Olaylar>();
        var s9 = o.tas9_s = A(o.tas9 = G());
        var s13 = o.kapi13_ses = A(o.kapi13 = G());
        var s15 = o.olay15_tas_ses = A(o.olay15_tas = G(0, -75));
        o.atessag = G(on: false); o.atessol = G(on: false);
        o.para_tas = G(); o.para_yer = G(); o.para_tas2 = G(on: false);
        var l = o.olay16_salter = Yeni<Salter>(); l.donma = true;
        o.Olay16 = new UnityEvent();
        o.Olay16_anim1 = Yeni<Animator>();
        o.olay16_1(); o.olay16_2();
        True(o.para_tas.tag == "etkilesim" && !On(o.para_yer) && On(o.para_tas2));
        True(!l.donma && o.Olay16_anim1.GetBool("gec"));
        o.olay13(); o.olay15_1(); o.olay15sol();
        True(A(o.atessag).isPlaying && On(o.atessag) && On(o.atessol) && s13.isPlaying && s15.isPlaying);
        Run(8);
        // kapi13 reaches z 23 as in the Trap test, and olay15_tas climbs from -75 to at least
        // -69.12.
        True(Z(o.kapi13) >= 23 && Z(o.olay15_tas) >= -69.12f && !s13.isPlaying && !s15.isPlaying);
        o.olay9FN();
        Run(0.5f);
        True(s9.isPlaying);
        Run(3);
        True(Z(o.tas9) >= 26.5f && !s9.isPlaying && !On(o.gameObject));
    }
    [Fact]
    public void Olay14_16_18()
    {
        var o = Yeni<Olaylar>();
        var s14 = o.pl1_s = A(o.pl1 = G(0, -700, 270));
        o.pl2 = G(0, 0, 270);
        var c = Yeni<BoxCollider>(); o.tasmasa14 = c.gameObject;
        var s = o.olay16_3_ses = A(o.kapi16 = G(-80, 0, 270));
        o.olay16_tuzak = G();
        var s18 = A(o.duvar_18 = G(530, 0, 270)); s18.enabled = false;
        o.gaz18 = G(on: false);
        o.olay14(); o.olay16_3(); o.Olay18();
        True(!c.enabled && s.loop && s.isPlaying && s18.enabled);
        Run(0.5f);
        True(s14.isPlaying);
        Run(5);
        True(Z(o.pl1) <= -767 && Z(o.pl2) > 70 && !s14.isPlaying);
        // These two move on y: kapi16 rises from -80 to -66 or more, and duvar_18 drops from 530
        // to 520 or less.
        True(P(o.kapi16).y >= -66 && !s.isPlaying && P(o.duvar_18).y <= 520 && On(o.gaz18));
        o.olay16_4();
        True(!s.loop && s.isPlaying);
        Run(1);
        True(Z(o.olay16_tuzak) <= -29);
    }
    [Fact]
    public void Olay6_not()
    {
        var o = Yeni<Olaylar>();
        o.kagit1 = G(on: false);
        o.yazi = Yeni<Text>();
        o.yazilar = new[] { "tr", "en" };
        // Dil picks from yazilar: TR gives index 0 and EN index 1. The second call is expected to
        // hide kagit1 again.
        PlayerPrefs.SetString("Dil", "TR");
        o.olay6FN();
        True(On(o.kagit1) && o.yazi.text == "tr");
        PlayerPrefs.SetString("Dil", "EN");
        o.olay6FN();
        True(!On(o.kagit1) && o.yazi.text == "en");
    }
    [Fact]
    public void Olay10()
    {
        var o = Yeni<Olaylar>();
        var m = Yeni<Rigidbody>(); m.useGravity = false;
        (o.mesale = m.gameObject).AddComponent<MeshCollider>();
        var f = o.mesale_ates = Yeni<ParticleSystem>();
        o.mesale_sap = G();
        var n = o.olay10anim = Yeni<Animation>(); n.gameObject.SetActive(false);
        var p = o.patlamaCollider = (o.patlama = G(on: false)).AddComponent<SphereCollider>();
        o.varilGO = G(); o.varilparcalar = G(on: false);
        o.isGO = new[] { G(on: false), G(on: false) };
        o.olay10();
        True(m.useGravity && m.angularVelocity.z > 0 && f.gravityModifier == -1 && P(o.mesale_sap).x == -1.5f);
        // The times add up. The anim shows by 1.9. By 6.3 the explosion is on and the anim is done
        // and hidden. By 6.6 the barrel is swapped. By 13.6 patlama is destroyed, as read through
        // a Unity Object's bool conversion, after its collider grew past radius 130.
        Run(1.9f);
        True(n.isPlaying && On(n.gameObject) && f.startSize == 2);
        Run(4.4f);
        True(On(o.patlama) && !n.isPlaying && !On(n.gameObject));
        Run(0.3f);
        True(On(o.varilparcalar) && !On(o.varilGO) && On(o.isGO[1]));
        Run(7);
        True(!o.patlama && p.radius > 130);
    }
    /// <summary>
    /// The fires get distinct start colours, red for mavi_ates and green for yesil_ates. This lets
    /// the tests see which one is copied onto karakter_mesale_ates, which is the same object as
    /// normal_ates.
    /// </summary>
    static Olaylar Ates()
    {
        var o = Yeni<Olaylar>();
        o.olay11durum = -1;
        o.karakter_mesale_ates = o.normal_ates = Yeni<ParticleSystem>();
        (o.mavi_ates = Yeni<ParticleSystem>()).startColor = Color.red;
        (o.yesil_ates = Yeni<ParticleSystem>()).startColor = Color.green;
        o.fireball11 = A(G());
        o.s1 = Yeni<Image>(); o.s2 = Yeni<Image>(); o.y1 = Yeni<Image>();
        o.img_nrm = new Material(null);
        return o;
    }
    [Fact]
    public void Olay11_mavi()
    {
        var o = Ates();
        var k = o.karakter_mesale_ates;
        o.olay11(0);
        True(k.startColor.Equals(Color.red) && !k.colorOverLifetime.enabled && o.fireball11.volume == 0.18f);
        True(o.s1.canvasRenderer.GetAlpha() == 0.8f && o.y1.material == o.img_nrm);
        // After 20.1, every change asserted for olay11(0) is undone and olay11durum is back at -1.
        Run(20.1f);
        True(o.olay11durum == -1 && k.colorOverLifetime.enabled && o.fireball11.volume == 0.03f);
        True(o.s1.canvasRenderer.GetAlpha() == 0 && o.y1.material == null);
    }
    [Fact]
    public void Olay11_kurallar()
    {
        var o = Ates();
        var k = o.karakter_mesale_ates;
        o.olay11(0);
        Run(15);
        o.fireball11.volume = 0;
        // A repeat olay11(0) while the first effect still runs must leave the zeroed volume alone.
        o.olay11(0);
        Equal(0, o.fireball11.volume);
        o.olay11(1);
        True(k.startColor.Equals(Color.green) && k.colorOverLifetime.enabled);
        // olay11(1) came at 15. At 25, past the 20 that ended the effect in Olay11_mavi,
        // olay11durum still reads 1.
        Run(10);
        Equal(1, o.olay11durum);
    }
    /// <summary>
    /// Six stones sit at z -0.243, and the lever's olay calls olay12_kilit, so toggling salter12
    /// runs the lock check.
    /// </summary>
    static Olaylar Halka(out Salter l)
    {
        var o = Yeni<Olaylar>();
        o.simgeGO = G();
        var t = o.simgetas = new GameObject[6];
        for (int i = 0; i < 6; i++) t[i] = G(0, -0.243f);
        l = o.salter12 = Yeni<Salter>();
        l.animator = Yeni<Animator>();
        (l.olay = new UnityEvent()).AddListener(o.olay12_kilit);
        return o;
    }
    static void Bas(Olaylar o, int k)
    {
        for (; k > 0; k--) { o.olay12(); Run(0.5f); }
    }
    [Fact]
    public void Olay12()
    {
        var o = Halka(out var l);
        Bas(o, 4);
        False(l.donma);
        l.DurumDegistirFN();
        True(o.tas1_olay12 && l.donma);
        // After the lock, donma stays true for two presses and clears on the third.
        Bas(o, 2);
        True(l.donma);
        Bas(o, 1);
        False(l.donma);
        l.DurumDegistirFN();
        True(o.tas2_olay12 && l.donma);
        Run(5);
        True(o.simgeGO.transform.localEulerAngles.z == 60 && !A(o.simgeGO).isPlaying);
        for (int i = 0; i < 6; i++) Equal(i == 0 || i == 3, Z(o.simgetas[i]) > 0);
    }
    [Fact]
    public void Olay12_kisa()
    {
        var o = Halka(out var l);
        o.tas1_olay12 = true;
        Bas(o, 1);
        False(l.donma);
        Bas(o, 1);
        // A lock check after two presses must not set tas2_olay12; a third press then brings
        // sira12 to 0.
        o.olay12_kilit();
        False(o.tas2_olay12);
        Bas(o, 1);
        Equal(0, o.sira12);
        Bas(o, 1);
        True(Z(o.simgetas[2]) < 0 && Z(o.simgetas[0]) > 0);
        o.olay12_kilit();
        True(o.tas2_olay12);
        o.olay12();
        True(A(o.simgeGO).isPlaying && o.sira12 == 1);
    }
    static Olaylar Buton(out GameObject[] b)
    {
        var o = Yeni<Olaylar>();
        o.olay17_butonlar = new bool[8];
        o.olay17_butonlarGO = new GameObject[5];
        o.butonses = G(on: false);
        o.olay17_duvar = G();
        b = new GameObject[8];
        for (int i = 0; i < 8; i++) (b[i] = G()).tag = "etkilesim";
        return o;
    }
    static void Bas(Olaylar o, GameObject[] b, params int[] ns)
    {
        foreach (var n in ns) { o.Olay17(b[n]); o.Olay17_2(n); Run(1.5f); o.Olay17_Kontrol(); }
    }
    [Fact]
    public void Olay17()
    {
        var o = Buton(out var b);
        var d = A(o.olay17_duvar);
        // Pressing 1, 4, 5, 6 and 7 opens the wall: the last button sits below z -7, untagged,
        // with the wall and button sounds playing.
        Bas(o, b, 1, 4, 5, 6, 7);
        True(Z(b[7]) < -7 && b[7].tag == "Untagged" && d.isPlaying && A(o.butonses).isPlaying);
        Run(2);
        True(Z(o.olay17_duvar) >= 6 && !d.isPlaying && o.butonsayi == 0 && !o.olay17_butonlar[7]);
        True(Z(b[1]) > -.01f && b[1].tag == "etkilesim");
        // Unlike Bas, this loop checks before waiting. Afterwards every button must be back at z 0
        // with its tag.
        foreach (var n in new[] { 0, 2, 3, 4, 5 }) { o.Olay17(b[n]); o.Olay17_2(n); o.Olay17_Kontrol(); Run(1.5f); }
        Run(2);
        True(System.Array.TrueForAll(b, x => Mathf.Abs(Z(x)) < .01f && x.tag == "etkilesim"));
    }
    [Fact]
    public void Olay17_yanlis()
    {
        var o = Buton(out var b);
        // Pressing b[2] right after b[0] adds nothing: the count is 1 after both.
        o.Olay17(b[0]); o.Olay17(b[2]);
        Equal(1, o.butonsayi);
        Run(1.5f);
        // With 0 pressed first, these presses must not open the wall; the count resets, and b[2],
        // never accepted, stays exactly at z 0.
        Bas(o, b, 1, 4, 5, 6);
        Run(2);
        True(Z(o.olay17_duvar) == 0 && o.butonsayi == 0 && Z(b[0]) > -.01f && Z(b[2]) == 0);
    }
}
