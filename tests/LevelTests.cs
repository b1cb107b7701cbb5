/*
 * Drives the level scripts in a test scene. Each test makes components with Yeni or KayitNoktasi
 * and sets their fields and events by hand. It then sends trigger and collision messages with
 * SendMessage and steps time with Run or Frame. The asserts check event counts, transforms,
 * PlayerPrefs, SahneAdi and Time.timeScale. E, C and K supply counted events, colliders and
 * karakter-tagged objects, and Tas and Tuzak hold the shared setup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Scene;

public class LevelTests : Sahne
{
    /// <summary>
    /// c and n are the same one-element array; c exists because a lambda can't capture an out
    /// parameter. Each Invoke of the event adds one to n[0], which the test reads afterwards.
    /// </summary>
    static UnityEvent E(out int[] n)
    {
        var c = n = new int[1]; var e = new UnityEvent(); e.AddListener(() => c[0]++); return e;
    }
    static Collider C(GameObject g) { return g.AddComponent<BoxCollider>(); }
    static GameObject K() { return new GameObject { tag = "karakter" }; }
    const string T = "OnTriggerEnter";

    [Fact]
    public void Zone()
    {
        var z = Yeni<OlayTetikle>(); z.Olay = E(out var o); z.SureliOlay = E(out var s); z.sureliOlayZaman = 1;
        z.gameObject.SendMessage(T, C(K()));
        Assert.Equal(1, o[0]);
        // 0.9 is short of sureliOlayZaman = 1, so the timed event must not have fired yet; the
        // next 0.2 brings the total to 1.1, past it.
        Run(0.9f); Assert.Equal(0, s[0]);
        Run(0.2f); Assert.Equal(1, s[0]);
    }

    [Fact]
    public void ZoneRules()
    {
        var z = Yeni<OlayTetikle>(); z.Olay = E(out var o); z.teksefer = z.pasif = true;
        var g = z.gameObject; var k = K();
        g.SendMessage(T, C(k));
        z.pasif = false;
        g.SendMessage(T, C(new GameObject()));
        g.SendMessage("OnCollisionEnter", new Collision(k));
        // pasif, the missing karakter tag and collision_b being false each block the event, so
        // none of the three attempts above counts.
        Assert.Equal(0, o[0]);
        z.collision_b = true;
        g.SendMessage("OnCollisionEnter", new Collision(k));
        // teksefer is set and the collision already fired, so this trigger adds nothing.
        g.SendMessage(T, C(k));
        Assert.Equal(1, o[0]);
    }

    [Fact]
    public void ZoneOverlay()
    {
        var z = Yeni<OlayTetikle>(); z.s4efekt = z.pasif = true;
        z.s4GO = new GameObject(); z.s4GO.SetActive(false);
        var r = z.s4resimler = new[] { Yeni<Image>(), Yeni<Image>() };
        var c = new GameObject(); c.transform.SetParent(z.transform); c.SetActive(false);
        // The overlay s4GO must turn on for this layer-24 visitor even while pasif is true.
        var g = z.gameObject; var b = C(new GameObject { layer = 24 });
        g.SendMessage(T, b);
        Assert.True(z.s4GO.activeSelf);
        // The zone's inactive child c is expected off after leaving and on after entering again,
        // each time 3.1 later.
        g.SendMessage("OnTriggerExit", b); Run(3.1f);
        Assert.False(c.activeSelf); Assert.Equal(0, r[0].canvasRenderer.GetAlpha());
        g.SendMessage(T, b); Run(3.1f);
        Assert.True(c.activeSelf);
        z.egilBTIMG = r[0]; z.egilBTFN();
        Assert.Equal(180, r[0].transform.eulerAngles.z, 3);
    }

    [Fact]
    public void LeverRules()
    {
        var s = Yeni<Salter>(); s.animator = s.gameObject.AddComponent<Animator>(); s.tekkullanim = true;
        s.olay = E(out var o); s.Deaktif_Olay = E(out var d);
        Frame(0.02f);
        s.DurumDegistirFN(); Run(3); s.DurumDegistirFN();
        Assert.True(s.durum && s.donma); Assert.Equal(1, o[0]); Assert.Equal(1, d[0]);
        // With deaktif set, one Frame alone must make the lever donma and the animator bool durum
        // true while the durum field stays false.
        var t = Yeni<Salter>(); t.animator = t.gameObject.AddComponent<Animator>(); t.deaktif = true;
        Frame(0.02f);
        Assert.True(t.donma && t.animator.GetBool("durum")); Assert.False(t.durum);
    }

    /// <summary>
    /// A TasSimge with DonmeAci 90 and hedefsayi 1; TamamlamaOlay counts into ok and YanlisOlay
    /// into no.
    /// </summary>
    static TasSimge Tas(out int[] ok, out int[] no)
    {
        var t = Yeni<TasSimge>(); t.simgeGO = new GameObject(); t.DonmeAci = 90; t.hedefsayi = 1;
        t.dondurmeOlay = new UnityEvent(); t.dondurDurmaOlay = new UnityEvent();
        t.TamamlamaOlay = E(out ok); t.YanlisOlay = E(out no);
        return t;
    }

    [Fact]
    public void Stone()
    {
        var t = Tas(out var ok, out var no);
        t.DondurFN();
        Run(1.2f);
        Assert.Equal(90, t.simgeGO.transform.localEulerAngles.z, 3); Assert.Equal(1, ok[0]);
    }

    [Fact]
    public void StoneRules()
    {
        var t = Tas(out var ok, out var no);
        // The second DondurFN comes mid-turn and is ignored; the tag becomes etkilesim only once
        // the turn ends.
        t.DondurFN(); t.DondurFN();
        Assert.Equal(1, t.sayi); Assert.Equal("Untagged", t.tag);
        Run(1.2f);
        Assert.Equal("etkilesim", t.tag);
        // Four turns of 90 make 360, read back as 0 because stored angles stay in 0 to 360; sayi
        // is back at 0 after three wrong results.
        for (int i = 0; i < 3; i++) { t.DondurFN(); Run(1.2f); }
        Assert.Equal(0, t.sayi); Assert.Equal(3, no[0]); Assert.Equal(1, ok[0]);
        Assert.Equal(0, t.simgeGO.transform.localEulerAngles.z, 3);
    }

    static Trap Tuzak(bool b2, float s2)
    {
        var o = Yeni<Olaylar>(); o.kapi13 = new GameObject(); o.kapi13_ses = o.gameObject.AddComponent<AudioSource>();
        o.tas1_olay12 = true; o.tas2_olay12 = b2;
        var t = Yeni<Trap>(); t.olaylar = o; t.anim = t.gameObject.AddComponent<Animation>();
        t.simge1 = Yeni<TasSimge>(); t.simge2 = Yeni<TasSimge>(); t.simge1.sayi = 2; t.simge2.sayi = s2;
        t.tetikle();
        return t;
    }

    [Fact]
    public void TrapDoor()
    {
        var t = Tuzak(true, 3); var o = t.olaylar;
        Assert.True(o.kapi13_ses.isPlaying);
        Run(7.5f);
        Assert.True(o.kapi13.transform.localPosition.z >= 23); Assert.False(o.kapi13_ses.isPlaying);
        Assert.False(t.anim.isPlaying);
    }

    [Fact]
    public void TrapRules()
    {
        // Each case breaks one condition, b2 false or simge2 at 2. Both traps are built before the
        // loop, so the second has also gone through the first Run.
        foreach (var t in new[] { Tuzak(false, 3), Tuzak(true, 2) })
        {
            Run(0.2f);
            Assert.True(t.anim.isPlaying); Assert.Equal(0, t.olaylar.kapi13.transform.localPosition.z);
        }
    }

    [Fact]
    public void DeathZone()
    {
        var k = KayitNoktasi(false); var o = Yeni<Olum>(); Frame(0.02f);
        o.gameObject.SendMessage(T, C(k.karakter));
        Assert.True(k.olum_durum); Assert.True(k.karakter.GetComponent<MoveObject>().kontrol_engel_b);
    }

    [Fact]
    public void DeathRules()
    {
        var k = KayitNoktasi(false); var o = Yeni<Olum>(); o.hiz_kosul_b = o.sesver1 = true; o.hiz = 25;
        var g = o.gameObject; var r = g.AddComponent<Rigidbody>(); o.sesver = g.AddComponent<AudioSource>();
        Frame(0.02f);
        var p = k.karakter; var y = new GameObject { tag = "yer" };
        g.SendMessage(T, C(p));
        // (0,3,4) has squared length 9 + 16 = 25, equal to hiz, and must not kill; (0,3,4.1) gives
        // 25.81 and must.
        r.velocity = new Vector3(0, 3, 4); g.SendMessage("OnCollisionEnter", new Collision(p));
        g.SendMessage("OnCollisionEnter", new Collision(y)); g.SendMessage("OnCollisionEnter", new Collision(y));
        Assert.False(k.olum_durum); Assert.Single(o.sesver.oneShots);
        r.velocity = new Vector3(0, 3, 4.1f); g.SendMessage("OnCollisionEnter", new Collision(p));
        Assert.True(k.olum_durum);
    }

    [Fact]
    public void Respawn()
    {
        Application.LoadLevel("s2");
        var k = KayitNoktasi(false); k.yersayi = 2; Frame(0.02f);
        var p = k.karakter.transform; p.position = new Vector3(1, 2, 3); p.eulerAngles = new Vector3(0, 90, 0);
        // The layer-9 collider sits on a child of the karakter; with yersayi 2 the saved point is
        // expected as kn2.
        var b = new GameObject { layer = 9 }; b.transform.SetParent(p);
        k.gameObject.SendMessage("OnTriggerStay", C(b));
        Assert.Equal("kn2", PlayerPrefs.GetString("kayityer")); Assert.Equal("s2", PlayerPrefs.GetString("kayitbolum"));
        p.position = Vector3.zero;
        k.OlumBaslatFN();
        Run(3);
        // Assert.False(k) uses a Unity Object's bool conversion, which is false once destroyed, so
        // the old checkpoint must be gone after the reload.
        Assert.False(k); Assert.Equal("s2", SahneAdi); Assert.True(Time.timeScale <= 0.1f);
        var n = KayitNoktasi(true); Frame(0.02f);
        p = n.karakter.transform;
        Assert.Equal(new Vector3(1, 2, 3), p.position); Assert.Equal(90, p.eulerAngles.y, 3);
        Assert.Equal("0", PlayerPrefs.GetString("kayitac_durum")); Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CheckpointRules()
    {
        var k = KayitNoktasi(true); k.yersayi = 2; var p = k.karakter.transform; p.position = Vector3.right;
        Frame(0.02f);
        Assert.Equal(Vector3.right, p.position);
        var g = k.gameObject;
        g.SendMessage("OnTriggerStay", C(new GameObject()));
        // A stored yersayi of 3, above this checkpoint's 2, must block the save even for a layer-9
        // karakter.
        PlayerPrefs.SetFloat("yersayi", 3); k.karakter.layer = 9;
        g.SendMessage("OnTriggerStay", C(k.karakter));
        Assert.Equal("", PlayerPrefs.GetString("kayityer"));
        k.OlumBaslatFN(); Run(0.3f); k.OlumBaslatFN();
        Assert.True(Time.timeScale < 0.29f);
        Run(3);
        Assert.Equal(("test", "0"), (SahneAdi, PlayerPrefs.GetString("kayitac_durum")));
    }

    [Fact]
    public void LevelEnd()
    {
        var s = Yeni<SeviyeSon>(); s.ekran_kararma = Yeni<Image>(); s.ekran_kararma.gameObject.SetActive(false);
        s.sonraki_seviye = "s3";
        s.gameObject.SendMessage(T, C(new GameObject { layer = 9 }));
        Assert.True(s.ekran_kararma.gameObject.activeSelf);
        Run(3);
        Assert.Equal("s3", SahneAdi); Assert.Equal("0", PlayerPrefs.GetString("kayitac_durum"));
        Assert.True(Time.timeScale <= 0.1f);
    }

    [Fact]
    public void GameEnd()
    {
        var s = Yeni<SeviyeSon>(); s.oyunson = true; s.oyunson_resim = Yeni<Image>(); s.oyunson_yazi = Yeni<Text>();
        s.gameObject.SendMessage(T, C(new GameObject { layer = 9 }));
        Assert.Equal("TO BE CONTINUED", s.oyunson_yazi.text);
        Assert.Equal("s5", PlayerPrefs.GetString("kayitbolum"));
        // A second oyunSonFN after setting Dil to TR must swap the text, so the language is read
        // on each call.
        PlayerPrefs.SetString("Dil", "TR"); s.oyunSonFN();
        Assert.Equal("DEVAM EDECEK", s.oyunson_yazi.text);
        // The menu load falls between 4.9 and 5.1 after the trigger.
        Run(4.9f); Assert.Equal("test", SahneAdi);
        Run(0.2f); Assert.Equal("anamenu", SahneAdi);
    }

    [Fact]
    public void Saw()
    {
        var t = Yeni<Testere>(); t.hiz = 1; t.donmehiz = 10;
        t.testereDis = new GameObject(); t.testereIc = new GameObject();
        t.noktalar = new[] { new GameObject(), new GameObject() };
        t.noktalar[1].transform.position = new Vector3(0, 0, 5); t.testereDis.transform.position = Vector3.forward * 2;
        var d = t.testereDis.transform;
        // The 500-frame cap ends a saw that never switches. The loop stops once konum leaves 0,
        // and the saw, which started at z 2, must then be within 0.45 of point 0.
        for (int i = 0; i < 500 && t.konum == 0; i++) Frame(0.02f);
        Assert.InRange(d.position.z, 0, 0.45f);
        for (int i = 0; i < 500 && t.konum == 1; i++) Frame(0.02f);
        // Reaching point 1 at z 5 sets konum back to 0, so the route wraps after the last point.
        Assert.InRange(d.position.z, 4.55f, 5); Assert.Equal(0, t.konum);
        Assert.NotEqual(0, t.testereIc.transform.localEulerAngles.z);
    }

    [Fact]
    public void SoundList()
    {
        var a = Yeni<AudioSource>(); var b = Yeni<AudioSource>();
        var t = Yeni<Testingooo>(); t.Sesler = new List<GameObject>();
        Frame(0.02f);
        // Assert.Equal compares in order, so Sesler must list the two sources in creation order.
        Assert.Equal(new[] { a.gameObject, b.gameObject }, t.Sesler);
    }
}
