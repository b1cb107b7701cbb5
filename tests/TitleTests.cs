/*
 * Drives CSFPS, MFAnimCS, FrameRate, Menu and checkpoint ads through simulated frames and asserts
 * on PlayerPrefs, the active scene name, quality level, time scale and ad counters. Fps and Mn
 * build components with every field they touch already wired, and Kultur runs a body under a
 * chosen culture. Time-dependent checks bracket a moment, such as "still test at 5.9 s, anamenu by
 * 6.1 s". Ad tests compare counters against values read at their start, because the Sahne
 * constructor resets PlayerPrefs and the scene but not those counters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using admob;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;
using A = UnityEngine.Advertisements.Advertisement;
using P = UnityEngine.PlayerPrefs;

public class TitleTests : Sahne
{
    static int Bn => Admob.Instance().bannerCount;

    /// <summary>
    /// The culture is restored in finally, so a failing assertion cannot leave tr-TR or en-US
    /// active for later tests that read it.
    /// </summary>
    static void Kultur(string c, Action a)
    {
        var o = CultureInfo.CurrentCulture;
        try { CultureInfo.CurrentCulture = new CultureInfo(c); a(); }
        finally { CultureInfo.CurrentCulture = o; }
    }

    static CSFPS Fps(bool ilk)
    {
        var f = Yeni<CSFPS>(); f.ilksahne = ilk; f.uitext = Yeni<Text>(); f.fpsfix = Yeni<Toggle>();
        return f;
    }

    /// <summary>
    /// With ana true, Dil is preset to "TR" before the Menu exists. Yazilar binds phrase row 0 to
    /// two Text objects and row 1 to one, and MenuCanvas and AyarlarGO start inactive so that
    /// opening them can be observed.
    /// </summary>
    static Menu Mn(bool ana)
    {
        if (ana) P.SetString("Dil", "TR");
        var m = Yeni<Menu>(); m.anamenu = ana; m.devamBT = Yeni<Button>();
        m.isiklar = new[] { Yeni<Light>(), Yeni<Light>() };
        m.ekran_kararma = Yeni<Image>(); m.YeniOyunSorgu = new GameObject(); m.YeniOyunSorgu.SetActive(false);
        m.ses = new AudioMixer();
        m.Kalite_slider = Yeni<Slider>(); m.Ses_slider = Yeni<Slider>(); m.Hassaslik_slider = Yeni<Slider>();
        m.MenuCanvas = new GameObject(); m.MenuCanvas.SetActive(false); m.KontrolCanvas = Yeni<Canvas>().gameObject;
        m.AyarlarGO = new GameObject(); m.AyarlarGO.SetActive(false); m.MenuGO = new GameObject();
        m.dil = Yeni<Dil>();
        m.dil.yazilar = new List<dilSinif> { new dilSinif { TR = "Ayar", EN = "Set" }, new dilSinif { TR = "Ses", EN = "Snd" } };
        m.Yazilar = new List<yazilar> { new yazilar { yazi = new[] { Yeni<Text>(), Yeni<Text>() } }, new yazilar { yazi = new[] { Yeni<Text>() } } };
        return m;
    }

    /// <summary>
    /// Row 0's two texts must both show a and row 1's single text must show b.
    /// </summary>
    static void Yazi(Menu m, string a, string b)
    {
        Assert.Equal(new[] { a, a, b }, new[] { m.Yazilar[0].yazi[0].text, m.Yazilar[0].yazi[1].text, m.Yazilar[1].yazi[0].text });
    }

    /// <summary>
    /// A first launch, with no ilkgiris stored, writes default settings, marks ilkgiris "1", takes
    /// Dil "TR" from the tr-TR culture and sets quality level 6; the scene becomes anamenu between
    /// 5.9 s and 6.1 s, with quality level 2 by then.
    /// </summary>
    [Fact]
    public void Intro() => Kultur("tr-TR", () =>
    {
        // The stored Ses of -7 is expected to be overwritten with 0 on a first launch.
        P.SetFloat("Ses", -7);
        Fps(true); Scene.Frame(0.02f);
        Assert.Equal(new[] { 2f, 75, 0 }, new[] { P.GetFloat("KaliteAyar"), P.GetFloat("Hassaslik"), P.GetFloat("Ses") });
        Assert.Equal(("1", "TR", 6), (P.GetString("ilkgiris"), P.GetString("Dil"), QualitySettings.GetQualityLevel()));
        Scene.Run(5.9f);
        Assert.Equal("test", SahneAdi);
        Scene.Run(0.2f);
        Assert.Equal(("anamenu", 2), (SahneAdi, QualitySettings.GetQualityLevel()));
    });

    /// <summary>
    /// With ilkgiris already set, the stored Hassaslik 30 is kept and KaliteAyar 4.6 gives quality
    /// level 4 after loading anamenu. Dil comes from the en-US culture as "EN".
    /// </summary>
    [Fact]
    public void LaunchRules() => Kultur("en-US", () =>
    {
        P.SetString("ilkgiris", "1"); P.SetFloat("KaliteAyar", 4.6f); P.SetFloat("Hassaslik", 30);
        Fps(true); Scene.Frame(0.02f);
        Assert.Equal((30f, "EN"), (P.GetFloat("Hassaslik"), P.GetString("Dil")));
        Scene.Run(6.1f);
        Assert.Equal(("anamenu", 4), (SahneAdi, QualitySettings.GetQualityLevel()));
        // The second half uses a CSFPS with ilksahne false and gorunmez true under a different
        // culture: Dil, ilkgiris and the scene stay unchanged, and the object, its parent and the
        // component all end up inactive.
        Application.LoadLevel("test"); P.SetString("ilkgiris", "");
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        var p = new GameObject(); var f = Fps(false); f.gorunmez = true; f.transform.SetParent(p.transform);
        Scene.Run(7);
        Assert.Equal(("EN", "", "test", ""), (P.GetString("Dil"), P.GetString("ilkgiris"), SahneAdi, f.uitext.text));
        Assert.False(p.activeSelf || f.gameObject.activeSelf || f.enabled);
    });

    /// <summary>
    /// The black image is fully opaque with mideria off through 0.5 s, then transparent with
    /// mideria on by 0.52 s; isik_gecis switches on only between 3.5 s and 3.52 s.
    /// </summary>
    [Fact]
    public void Splash()
    {
        var m = Yeni<MFAnimCS>(); m.siyah = Yeni<Image>(); m.isik_gecis = Yeni<Animator>(); m.mideria = Yeni<Animator>();
        m.isik_gecis.enabled = m.mideria.enabled = false;
        var r = m.siyah.canvasRenderer;
        Scene.Run(0.5f);
        Assert.Equal((1f, false), (r.GetAlpha(), m.mideria.enabled));
        Scene.Run(0.02f);
        Assert.Equal((0f, true, false), (r.GetAlpha(), m.mideria.enabled, m.isik_gecis.enabled));
        Scene.Run(2.98f);
        Assert.False(m.isik_gecis.enabled);
        Scene.Run(0.02f);
        Assert.True(m.isik_gecis.enabled);
    }

    /// <summary>
    /// Steps of 0.02 s give the text "20.0 ms (50 fps)" in yellow. FPSFix with the toggle on sets
    /// time scale 1.4 and target frame rate 60, and with it off returns time scale to 1. A sync
    /// slider value of 1.9 gives vSyncCount 1.
    /// </summary>
    [Fact]
    public void Counter()
    {
        var f = Fps(false); Scene.Run(2);
        Assert.Equal("20.0 ms (50 fps)", f.uitext.text);
        Assert.Equal(Color.yellow, f.uitext.color);
        f.fpsfix.isOn = true; f.FPSFix();
        Assert.Equal((1.4f, 60), (Time.timeScale, Application.targetFrameRate));
        f.fpsfix.isOn = false; f.FPSFix();
        Assert.Equal(1, Time.timeScale);
        var r = Yeni<FrameRate>(); r.sync_slider = Yeni<Slider>(); r.sync_slider.value = 1.9f; r.syncFN();
        Assert.Equal(1, QualitySettings.vSyncCount);
    }

    /// <summary>
    /// The same FrameRate text is green at 0.02 s frames (50 fps), yellow at 0.0225 s (about 44
    /// fps) and red at 0.1 s (10 fps).
    /// </summary>
    [Fact]
    public void Colours()
    {
        var r = Yeni<FrameRate>(); r.uitext = Yeni<Text>();
        Scene.Run(2);
        Assert.Equal(Color.green, r.uitext.color);
        Scene.Run(4, 0.0225f);
        Assert.Equal(Color.yellow, r.uitext.color);
        Scene.Run(20, 0.1f);
        Assert.Equal(Color.red, r.uitext.color);
    }

    /// <summary>
    /// With a save for scene s2, the two lights show only intensities 6 and 7 over 100 frames, and
    /// the continue button is enabled at time scale 0.95. AnaMenuDevam shows the fade image, loads
    /// s2 between 1.5 s and 1.6 s and sets kayitac_durum to "1".
    /// </summary>
    [Fact]
    public void MainMenu()
    {
        P.SetString("kayityer", "kn2"); P.SetFloat("yersayi", 2); P.SetString("kayitbolum", "s2");
        var m = Mn(true); var seen = new HashSet<float>();
        for (int i = 0; i < 100; i++) { Scene.Frame(0.02f); foreach (var l in m.isiklar) seen.Add(l.intensity); }
        Assert.True(seen.SetEquals(new[] { 6f, 7 }));
        Yazi(m, "Ayar", "Ses");
        Assert.Equal((true, 0.95f, false), (m.devamBT.interactable, Time.timeScale, m.ekran_kararma.gameObject.activeSelf));
        m.AnaMenuDevam();
        Assert.True(m.ekran_kararma.gameObject.activeSelf);
        Scene.Run(1.5f);
        Assert.Equal("test", SahneAdi);
        Scene.Run(0.1f);
        Assert.Equal(("s2", "1"), (SahneAdi, P.GetString("kayitac_durum")));
    }

    /// <summary>
    /// Without a save, continue stays disabled, no new-game question appears and s1 loads between
    /// 1.7 s and 1.9 s.
    /// </summary>
    [Fact]
    public void MenuRules()
    {
        var m = Mn(true); Scene.Frame(0.02f);
        Assert.False(m.devamBT.interactable);
        m.AnaMenuDevam(); m.YeniOyunFN();
        Assert.False(m.YeniOyunSorgu.activeSelf);
        Scene.Run(1.7f);
        Assert.Equal("test", SahneAdi);
        Scene.Run(0.2f);
        Assert.Equal("s1", SahneAdi);

        // With this save continue still stays disabled, yet YeniOyunFN shows the question and
        // nothing loads until YeniOyun_Evet, which clears all four progress keys.
        P.SetString("kayityer", "s5"); P.SetFloat("yersayi", 99); P.SetString("kayitbolum", "s5"); P.SetFloat("karakter_Tx", 5);
        Application.LoadLevel("test"); m = Mn(true); Scene.Frame(0.02f);
        Assert.False(m.devamBT.interactable);
        m.AnaMenuDevam(); m.YeniOyunFN();
        Assert.True(m.YeniOyunSorgu.activeSelf);
        Scene.Run(3);
        Assert.Equal("test", SahneAdi);
        m.YeniOyun_Evet();
        Assert.Equal(("", "", 0f, 0f), (P.GetString("kayityer"), P.GetString("kayitbolum"), P.GetFloat("yersayi"), P.GetFloat("karakter_Tx")));
        Application.quitRequested = false;
        m.AnamenuCikis();
        Assert.True(Application.quitRequested);
        m.AnaMenuFN();
        Assert.Equal("anamenu", SahneAdi);
    }

    /// <summary>
    /// Slider values are applied and stored as given: 3.7 gives quality level 3 while 3.7 is
    /// stored, and Hassaslik 0.5 gives the camera a hassaslik of 1 while 0.5 is stored. From an
    /// unset Dil, dilAyarla first chooses TR and then switches to EN.
    /// </summary>
    [Fact]
    public void Settings()
    {
        var m = Mn(false); m.hassaslikGO = Yeni<KameraCevir>();
        m.Kalite_slider.value = 3.7f; m.KaliteAyarlaFN();
        m.Ses_slider.value = -20; m.SesAyarlaFN();
        m.Hassaslik_slider.value = 0.5f; m.HassaslikAyarlaFN();
        m.ses.GetFloat("ses", out var v);
        Assert.Equal((3, -20f, 1f), (QualitySettings.GetQualityLevel(), v, m.hassaslikGO.hassaslik));
        Assert.Equal(new[] { 3.7f, -20, 0.5f }, new[] { P.GetFloat("KaliteAyar"), P.GetFloat("Ses"), P.GetFloat("Hassaslik") });
        m.AyarlarFN();
        Assert.True(m.AyarlarGO.activeSelf && !m.MenuGO.activeSelf);
        m.dilAyarla();
        Assert.Equal("TR", P.GetString("Dil"));
        Yazi(m, "Ayar", "Ses");
        m.dilAyarla();
        Yazi(m, "Set", "Snd");
    }

    /// <summary>
    /// Opening the menu loads the stored settings into the sliders and shows the stored EN texts.
    /// </summary>
    [Fact]
    public void SettingsRules()
    {
        P.SetFloat("KaliteAyar", 4); P.SetFloat("Ses", -5); P.SetFloat("Hassaslik", 60); P.SetString("Dil", "EN");
        var m = Mn(false);
        m.MenuAcKapatFN();
        Assert.Equal(new[] { 4f, -5, 60 }, new[] { m.Kalite_slider.value, m.Ses_slider.value, m.Hassaslik_slider.value });
        Yazi(m, "Set", "Snd");
    }

    /// <summary>
    /// With menuAcBt set, the first MenuAcKapatFN pauses time and audio, shows MenuCanvas and
    /// disables the control canvas; the second resumes at time scale 0.95. Leaving through
    /// AnaMenuFN while paused also unpauses audio.
    /// </summary>
    [Fact]
    public void Pause()
    {
        P.SetFloat("Ses", -10);
        var m = Mn(false); m.menuAcBt = true; AudioListener.pause = false;
        var c = m.KontrolCanvas.GetComponent<Canvas>();
        Scene.Frame(0.02f);
        Assert.True(m.ses.GetFloat("ses", out var v) && v == -10);
        m.MenuAcKapatFN();
        Assert.Equal((0f, true, true, false, 0f), (Time.timeScale, AudioListener.pause, m.MenuCanvas.activeSelf, c.enabled, m.Ses_slider.value));
        m.MenuAcKapatFN();
        Assert.Equal((0.95f, false, false, true), (Time.timeScale, AudioListener.pause, m.MenuCanvas.activeSelf, c.enabled));
        m.MenuAcKapatFN(); m.AnaMenuFN();
        Assert.False(AudioListener.pause);
    }

    /// <summary>
    /// A menu plus a checkpoint adds 4 banners in the first frame and 15 after 25 s more; two
    /// deaths, each followed by 3 s, yield exactly one full-screen ad.
    /// </summary>
    [Fact]
    public void Ads()
    {
        int b = Bn, s = A.showCount;
        Mn(false); KayitNoktasi(false); Scene.Frame(0.02f);
        Assert.Equal(b + 4, Bn);
        Scene.Run(25);
        Assert.Equal(b + 15, Bn);
        for (int i = 0; i < 2; i++) { var k = KayitNoktasi(false); Scene.Frame(0.02f); k.OlumBaslatFN(); Scene.Run(3); }
        Assert.Equal(s + 1, A.showCount);
    }

    /// <summary>
    /// The main menu adds only 2 banners in 10 s. With reklamsureli 1, a KayitMerkez checkpoint
    /// shows no ad by 2.5 s (value -1) but one by 3.5 s, after which the value is 260; with empty
    /// prefs a plain checkpoint stores 300.
    /// </summary>
    [Fact]
    public void AdRules()
    {
        int b = Bn, s = A.showCount;
        Mn(true); Scene.Run(10);
        Assert.Equal(b + 2, Bn);
        Application.LoadLevel("test"); P.SetFloat("reklamsureli", 1);
        KayitNoktasi(true); Scene.Run(2.5f);
        Assert.Equal((s, -1f), (A.showCount, P.GetFloat("reklamsureli")));
        Scene.Run(1);
        Assert.Equal((s + 1, 260f), (A.showCount, P.GetFloat("reklamsureli")));
        Application.LoadLevel("test"); P.DeleteAll();
        KayitNoktasi(false); Scene.Run(3);
        Assert.Equal(300, P.GetFloat("reklamsureli"));
    }
}
