// The host's part: what the engine and the game's scenes would do for the main path. It builds the
// objects of each scene it visits in code, as the scene files would, runs frames on the stand-in's
// frame loop, builds the next scene when the game loads one, and prints what happens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Application.LoadLevel("giris");
        Yaz("first launch, intro scene: " + Sahne);
        var fps = new GameObject("fps").AddComponent<CSFPS>();
        fps.ilksahne = true;
        fps.uitext = new GameObject("fps yazi").AddComponent<Text>();
        Bekle(() => Sahne == "anamenu", 10);
        Yaz("defaults: KaliteAyar " + PlayerPrefs.GetFloat("KaliteAyar") + ", Hassaslik " + PlayerPrefs.GetFloat("Hassaslik")
            + ", Ses " + PlayerPrefs.GetFloat("Ses") + ", Dil " + PlayerPrefs.GetString("Dil") + ", quality " + QualitySettings.GetQualityLevel());

        Yaz("scene " + Sahne);
        var menu = AnaMenuKur();
        Scene.Frame(0.02f);
        Yaz("Continue enabled: " + menu.devamBT.interactable + ", texts: " + menu.Yazilar[0].yazi[0].text + " / " + menu.Yazilar[1].yazi[0].text);
        Yaz("New game");
        menu.YeniOyunFN();
        Bekle(() => Sahne == "s1", 5);

        Yaz("scene " + Sahne);
        var oyuncu = S1Kur(out var kayit, out var olum);
        Scene.Frame(0.02f);
        oyuncu.GetComponent<MoveObject>().ileriFN();
        Bekle(() => oyuncu.transform.position.z >= 5, 10);
        kayit.SendMessage("OnTriggerStay", oyuncu.GetComponent<CapsuleCollider>());
        Yaz("player at the checkpoint " + oyuncu.transform.position + "; saved kayityer " + PlayerPrefs.GetString("kayityer")
            + ", yersayi " + PlayerPrefs.GetFloat("yersayi") + ", kayitbolum " + PlayerPrefs.GetString("kayitbolum")
            + ", position (" + PlayerPrefs.GetFloat("karakter_Tx") + ", " + PlayerPrefs.GetFloat("karakter_Ty") + ", " + PlayerPrefs.GetFloat("karakter_Tz") + ")");
        Bekle(() => oyuncu.transform.position.z >= 10, 10);
        Yaz("player enters the death zone at " + oyuncu.transform.position);
        olum.SendMessage("OnTriggerEnter", oyuncu.GetComponent<CapsuleCollider>());
        Bekle(() => !oyuncu, 20);

        Yaz("scene " + Sahne + " reloaded, kayitac_durum " + PlayerPrefs.GetString("kayitac_durum"));
        oyuncu = S1Kur(out kayit, out olum);
        Scene.Frame(0.02f);
        Yaz("player back at the checkpoint: " + oyuncu.transform.position + ", kayitac_durum " + PlayerPrefs.GetString("kayitac_durum"));
    }

    static string Sahne { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    static void Yaz(string line) { Console.WriteLine("== " + line); }

    static void Bekle(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.02f) Scene.Frame(0.02f);
    }

    static Menu AnaMenuKur()
    {
        var menu = new GameObject("menu").AddComponent<Menu>();
        menu.anamenu = true;
        menu.devamBT = new GameObject("devam").AddComponent<Button>();
        menu.isiklar = new[] { new GameObject("isik").AddComponent<Light>() };
        menu.ekran_kararma = new GameObject("kararma").AddComponent<Image>();
        menu.YeniOyunSorgu = new GameObject("sorgu");
        menu.YeniOyunSorgu.SetActive(false);
        menu.dil = new GameObject("dil").AddComponent<Dil>();
        menu.dil.yazilar = new List<dilSinif>
        {
            new dilSinif { TR = "DEVAM", EN = "CONTINUE" },
            new dilSinif { TR = "YENİ OYUN", EN = "NEW GAME" },
        };
        menu.Yazilar = new List<yazilar>();
        foreach (var ad in new[] { "devam yazi", "yeni yazi" })
            menu.Yazilar.Add(new yazilar { yazi = new[] { new GameObject(ad).AddComponent<Text>() } });
        return menu;
    }

    static GameObject S1Kur(out GameObject kayit, out GameObject olum)
    {
        var oyuncu = new GameObject("karakter") { tag = "karakter", layer = 9 };
        oyuncu.AddComponent<CapsuleCollider>();
        var hareket = oyuncu.AddComponent<MoveObject>();
        hareket.hiz = 10;
        hareket.animator = oyuncu.AddComponent<Animator>();
        hareket.isik = new GameObject("mesale").AddComponent<Light>();
        hareket.Sesler = oyuncu.AddComponent<AyakAdım_Sesler>();
        hareket.Sesler.karakter = hareket;
        hareket.Sesler.ses_kaynak = oyuncu.AddComponent<AudioSource>();
        hareket.Sesler.SesListe = new List<SesListe> { new SesListe { sesAdi = "tas", sesler = new[] { new AudioClip("adim") }, bekleme_sure = 0.5f } };
        var kamera = new GameObject("kamera");
        kamera.transform.SetParent(oyuncu.transform);
        var bakis = oyuncu.AddComponent<KameraCevir>();
        bakis.karakter = oyuncu;
        bakis.kamera = kamera;
        oyuncu.AddComponent<Etkilesim>().etkilesimUI = new GameObject("etkilesim ui");

        var zemin = new GameObject("zemin") { tag = "yer", layer = 11 };
        oyuncu.SendMessage("OnTriggerEnter", zemin.AddComponent<BoxCollider>());

        kayit = new GameObject("kayit noktasi") { tag = "kayitnoktasi" };
        kayit.transform.position = new Vector3(0, 0, 5);
        var nokta = kayit.AddComponent<Kayit_Olum>();
        nokta.KayitMerkez = true;
        nokta.yersayi = 1;
        nokta.ekran_kararma = new GameObject("kararma").AddComponent<Image>();

        olum = new GameObject("olum bolgesi");
        olum.transform.position = new Vector3(0, 0, 10);
        olum.AddComponent<Olum>();
        return oyuncu;
    }
}
