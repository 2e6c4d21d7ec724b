/*
 * Runs the in-game pause menu. Escape or an application pause first captures the screen at end of
 * frame, then freezes time, music, recording and touch controls, and shows the panel with that
 * capture. Resuming restarts time at 0.4 and ramps it to 1.5 through a coroutine. While paused,
 * the confirmation panel runs whichever action SchimbaCaz last stored: restart, main menu or
 * share. Sharing posts the capture texture to Facebook or Twitter or saves it to the gallery, and
 * plugin events report the result and hide the waiting panel.
 */
using UnityEngine;
using System.Collections;
using InControl;
using UnityEngine.UI;
using MTAssets;
	
public class Pauza : MonoBehaviour
{
    [Header("PANOURI PAUZA")]
    public GameObject panouPauza;
    public GameObject panouConfiramre;
    public RawImage imagineCaptura;
    public GameObject panouAsteptare;
    public GameObject avertismentLipsaInternet;
    public GameObject avertismentNecesitaLogare;
    public GameObject avertismentCESalvata;
    public Text _textCESalvata;
    public Text _textIntrebare;

    [Header("*****************")]
    public TouchManager Incotrol;
    /// <summary>
    /// Set once OnApplicationPause has started a capture and cleared by DezactivarePauza, so
    /// repeated application pause callbacks capture only once per pause.
    /// </summary>
    private bool pauzaAaplicatie;
    /// <summary>
    /// It starts false, and in this class only DezactivarePauza sets it true; PauzaActivata clears
    /// it, and OnApplicationPause acts only while it is true.
    /// </summary>
    public bool esteJucatorulInGamePlay = false;

    /// <summary>
    /// The latest screen capture: shown in imagineCaptura, used by the post and gallery methods,
    /// and handed to DistrugeTextura for destruction.
    /// </summary>
    private Texture2D textura;
    /// <summary>
    /// Pending action for confirmDa, set by SchimbaCaz: restart, meniu or distribuie.
    /// </summary>
    private string caz;
    private string reteaSocializare;

    private EnergyBar baraPuteri;
    /// <summary>
    /// Records whether the power bar was visible when the pause began, so DezactivarePauza restores
    /// that state instead of always showing the bar.
    /// </summary>
    private bool eraBaraPuteriActiva = false;

    /// <summary>
    ///        TEXTELE GUI 
    /// </summary>

    public string TEXT_MENIU_PRINCIPAL = "Home?";
    public string TEXT_DSTRIBUIE_FB = "Share on facebook?";
    public string TEXT_DSTRIBUIE_TW = "Share on twitter?";
    public string TEXT_DSTRIBUIE_MOBIL_SUCCES = "Image saved to gallery!";
    public string TEXT_DSTRIBUIE_MOBIL_ESEC = "Saving image to gallery failed!";
    public string TEXT_DSTRIBUIE_NECESITA_LOGARE = "Oops! You need to login first...";
    public string TEXT_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK = "Playing Escape from Transylvania\nGET IT NOW: https://game.example/get";

    void Start()
    {
        // Verificam daca exista input manager-ul pentru atingeri
        if (Incotrol == null)
        {
            Incotrol = GameObject.Find("InControl").GetComponent<TouchManager>();
        }

        // Requires a GUI_JUCATOR on this same object; its bar is hidden during the pause and
        // restored afterwards.
        baraPuteri = GetComponent<GUI_JUCATOR>().baraPuteri;

        // Both branches load the same keys, so every text field's inspector default is replaced
        // from SufletJoc.copie.ml whatever limbaSetata holds.
        if (SufletJoc.copie.limbaSetata == "ro-RO")
        {
            TEXT_MENIU_PRINCIPAL = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_MENIU_PRINCIPAL");

            TEXT_DSTRIBUIE_FB = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_FB");
            TEXT_DSTRIBUIE_TW = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_TW");
            TEXT_DSTRIBUIE_MOBIL_SUCCES = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_MOBIL_SUCCES");
            TEXT_DSTRIBUIE_MOBIL_ESEC = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_MOBIL_ESEC");
            TEXT_DSTRIBUIE_NECESITA_LOGARE = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DSTRIBUIE_NECESITA_LOGARE");
            TEXT_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK");
        }
        else
        {
            TEXT_MENIU_PRINCIPAL = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_MENIU_PRINCIPAL");

            TEXT_DSTRIBUIE_FB = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_FB");
            TEXT_DSTRIBUIE_TW = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_TW");
            TEXT_DSTRIBUIE_MOBIL_SUCCES = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_MOBIL_SUCCES");
            TEXT_DSTRIBUIE_MOBIL_ESEC = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_MOBIL_ESEC");
            TEXT_DSTRIBUIE_NECESITA_LOGARE = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DSTRIBUIE_NECESITA_LOGARE");
            TEXT_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK");
        }

        avertismentNecesitaLogare.GetComponent<Text>().text = TEXT_DSTRIBUIE_NECESITA_LOGARE;
    }

    // Update is called once per frame
    void Update()
    {
        // Pausing needs full play speed, so during the resume ramp (timeScale 0.4 to 1.2) Escape
        // does nothing. While paused, timeScale 0 makes deltaTime 0. There, one Escape closes an
        // open waiting panel, and the next one resumes.
        if (Input.GetKeyDown("escape") && Time.timeScale >= 1.5f && SufletJoc.copie.acestaEsteUnTutorial == false)
        {
            // Only the capture starts here, and the capture coroutine opens the pause itself.
            // Controls are switched off at once so input in the meantime is ignored.
            CapturaEcran();
            Incotrol.controlsEnabled = false;
            Incotrol.enableControlsOnTouch = false;
        }
        else if (Input.GetKeyDown("escape") && Time.deltaTime == 0 && panouAsteptare.activeInHierarchy == true)
        {
            panouAsteptare.SetActive(false);
        }
        else if (Input.GetKeyDown("escape") && Time.deltaTime == 0 && panouAsteptare.activeInHierarchy == false)
        {
            DezactivarePauza();
        }
    }

    public void MergiLaScena(string nivel)
    {
        SufletJoc.copie.OpresteMuzica();
        Application.LoadLevel(nivel);
        Everyplay.StopRecording();

        DistrugeTextura();
    }

    void PauzaActivata()
    {
        panouPauza.SetActive(true);
        // A timeScale of 0 is what Update detects through deltaTime == 0 to treat Escape as
        // resume.
        Time.timeScale = 0;
        SufletJoc.copie.PauzaMuzica();
        Everyplay.PauseRecording();
        Incotrol.controlsEnabled = false;
        Incotrol.enableControlsOnTouch = false;
        esteJucatorulInGamePlay = false;

        if(baraPuteri.isActiveAndEnabled)
        {
            eraBaraPuteriActiva = true;
            baraPuteri.gameObject.SetActive(false);
        }
        else
        {
            eraBaraPuteriActiva = false;
        }
    }

    public void DezactivarePauza()
    {
        // NumaratoareInversa waits 0.25 scaled seconds per step. At 0.4, 0.8 and 1.2 these take
        // about 0.63, 0.31 and 0.21 real seconds before timeScale reaches 1.5.
        Time.timeScale = 0.4f;
        panouPauza.SetActive(false);
        Everyplay.ResumeRecording();
        StartCoroutine(NumaratoareInversa());
        Incotrol.controlsEnabled = true;
        Incotrol.enableControlsOnTouch = true;
        DistrugeTextura();
        pauzaAaplicatie = false;
        esteJucatorulInGamePlay = true;

        if(eraBaraPuteriActiva == true)
        { 
            baraPuteri.gameObject.SetActive(true);
        }
        else
        { 
            baraPuteri.gameObject.SetActive(false);
        }
    }

    public void AfiseazaPanouConfirmare()
    {
        panouConfiramre.gameObject.SetActive(true);
    }

    public void SchimbaCaz(string Textcaz)
    {
        caz = Textcaz;

        // Only meniu and restart change the question; any other value, such as distribuie, keeps
        // the text already shown, which SchimbaReteaSocializare sets for sharing.
        if (caz == "meniu")
        {
            _textIntrebare.text = TEXT_MENIU_PRINCIPAL;
        }
        else if (caz == "restart")
        {
            _textIntrebare.text = "Restart?";
        }
    }

    public void SchimbaReteaSocializare(string _reteaS)
    {
        // DistribuiereCEReteaSocializare later reads this component's esteInternetWIFI and
        // esteInternetCartela flags, together with the network name stored here.
        GetComponent<VerificareConexiuneInternet>().VerificaConexiuneInternet();
        reteaSocializare = _reteaS;

        if (_reteaS == "facebook")
        {
            _textIntrebare.text = TEXT_DSTRIBUIE_FB;
        }
        else if (_reteaS == "twitter")
        {
            _textIntrebare.text = TEXT_DSTRIBUIE_TW;
        }
        Debug.Log("Retea de socializare : " + _reteaS);
    }

    public void confirmDa()
    {
        // Restart clears the Facebook and Twitter gift flags and unpauses audio. It also sets
        // timeScale to the 1.5 play speed, since timeScale stays 0 across a scene reload
        // otherwise.
        if (caz == "restart")
        {
            GetComponent<AlvoLia.SistemCadouAleatoriu>().oferitFB = false;
            GetComponent<AlvoLia.SistemCadouAleatoriu>().oferitTW = false;

            SufletJoc.copie.ActualizareInventar();
            SufletJoc.copie.OpresteMuzica();
            AudioListener.pause = false;

            Time.timeScale = 1.5f;
            Everyplay.StopRecording();

            DistrugeTextura();
            MadLevelManager.MadLevel.ReloadCurrent();
        }
        else if (caz == "distribuie")
        {
            DistribuiereCEReteaSocializare();
        }
        else if (caz == "meniu")
        {
            // MergiLaScena stops the music again, stops recording and loads the main menu.
            SufletJoc.copie.OpresteMuzica();
            AudioListener.pause = false;

            MergiLaScena("_MainMenu");
        }
    }

    public void confirmNu()
    {
        // Closes the confirmation and any open warning, leaving the pause panel itself visible.
        panouConfiramre.gameObject.SetActive(false);

        if (avertismentLipsaInternet.activeInHierarchy)
        {
            avertismentLipsaInternet.gameObject.SetActive(false);
        }
        if (avertismentCESalvata.activeInHierarchy)
        {
            avertismentCESalvata.gameObject.SetActive(false);
        }
        if (avertismentNecesitaLogare.activeInHierarchy)
        {
            avertismentNecesitaLogare.gameObject.SetActive(false);
        }
    }

    public void CapturaEcran()
    {
        StartCoroutine(CreeareCaptura());
    }

    IEnumerator CreeareCaptura()
    {
        // ReadPixels must run after the frame is rendered. The capture then shows gameplay rather
        // than the pause panel, which PauzaActivata opens only afterwards.
        yield return new WaitForEndOfFrame();

        // Create a texture the size of the screen, RGB24 format
        int width = Screen.width;
        int height = Screen.height;
        // A new full-screen RGB24 texture without mipmaps per capture; at 1920x1080 that is about
        // 6.2 MB.
        textura = new Texture2D(width, height, TextureFormat.RGB24, false);

        // Read screen contents into the texture
        textura.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply uploads the read pixels so the RawImage can display them.
        textura.Apply();

        imagineCaptura.texture = textura;
        imagineCaptura.gameObject.SetActive(true); // pozitionam capturata in canvas

        PauzaActivata();
    }

    public void DistribuiereCEReteaSocializare()
    {
        Debug.Log("CONECTAT WIFI:  " + GetComponent<VerificareConexiuneInternet>().esteInternetWIFI + "CONECTAT CARTELA:  " + GetComponent<VerificareConexiuneInternet>().esteInternetCartela + " CONECTAT LA FB/TW " + SufletJoc.copie.ConectatLaFB + SufletJoc.copie.ConectatLaTW);

        // Either Wi-Fi or mobile data is enough; with neither, the no-internet warning shows
        // instead.
        if (GetComponent<VerificareConexiuneInternet>().esteInternetWIFI == true ||
            GetComponent<VerificareConexiuneInternet>().esteInternetCartela == true)
        {
            if (reteaSocializare == "facebook")
            {
                if (SufletJoc.copie.ConectatLaFB == true)
                {
                    // The completion handler is attached after the post call. The PlayerPrefs
                    // share counter rises when the post is requested, not when it succeeds.
                    SA_Singleton<SPFacebook>.Instance.PostImage(TEXT_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK, textura);
                    SPFacebook.OnPostingCompleteAction += PostatPeFacebook;
                    PlayerPrefs.SetInt("CEDistribuite", PlayerPrefs.GetInt("CEDistribuite", 0) + 1);
                    // The waiting panel stays up until PostatPeFacebook hides it, whatever the
                    // result.
                    panouAsteptare.SetActive(true);
                    panouConfiramre.SetActive(false);
                }
                else
                {
                    // Without a login, the warning and error sound show, and AscundeAvertisment
                    // hides the warning again.
                    avertismentNecesitaLogare.SetActive(true);
                    SoundPalette.PlaySound("GUI/snd_eroare");
                    StartCoroutine(AscundeAvertisment());
                }
            }
            else if (reteaSocializare == "twitter")
            {
                if (SufletJoc.copie.ConectatLaTW == true)
                {
                    // Same flow as Facebook, through the Android Twitter manager, with
                    // PostatpeTwitter hiding the waiting panel.
                    SA_Singleton<AndroidTwitterManager>.Instance.Post(TEXT_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK, textura);
                    SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction += PostatpeTwitter;
                    PlayerPrefs.SetInt("CEDistribuite", PlayerPrefs.GetInt("CEDistribuite", 0) + 1);
                    panouAsteptare.SetActive(true);
                    panouConfiramre.SetActive(false);
                }
                else
                {
                    avertismentNecesitaLogare.SetActive(true);
                    SoundPalette.PlaySound("GUI/snd_eroare");
                    StartCoroutine(AscundeAvertisment());
                }
            }
        }
        else
        {
            avertismentLipsaInternet.gameObject.SetActive(true);
            SoundPalette.PlaySound("GUI/snd_eroare");
            StartCoroutine(AscundeAvertisment());
        }
    }

    /// <summary>
    /// Only success grants the fb gift and detaches this handler; a failed post just hides the
    /// waiting panel and leaves the handler attached.
    /// </summary>
    void PostatPeFacebook(FB_PostResult rezultat)
    {
        // La final oferim un cadou pentru care distribuie in retelele sociale
        if (rezultat.IsSucceeded == true)
        {
            GetComponent<AlvoLia.SistemCadouAleatoriu>().Recompenseaza("fb");
            
            panouAsteptare.SetActive(false);
            Debug.Log("AM POSTAT PE FACEBOOK" + rezultat);

            SPFacebook.OnPostingCompleteAction -= PostatPeFacebook;
        }
        else
        {
            panouAsteptare.gameObject.SetActive(false);
            Debug.Log("<<<EROARE>>>CAPTURA ECRAN NU A FOST POSTATA PE FACEBOOK!");
        }
    }

    /// <summary>
    /// Mirrors PostatPeFacebook, granting the tw gift on success.
    /// </summary>
    void PostatpeTwitter(TWResult rezultat)
    {
        // la final oferim un cadou pentru care distribuie in retelele sociale
        if (rezultat.IsSucceeded == true)
        {
            GetComponent<AlvoLia.SistemCadouAleatoriu>().Recompenseaza("tw");

            panouAsteptare.SetActive(false);

            Debug.Log("AM POSTAT PE FACEBOOK" + rezultat);
            SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction -= PostatpeTwitter;
        }
        else
        {
            panouAsteptare.gameObject.SetActive(false);
            Debug.Log("<<<EROARE>>>CAPTURA ECRAN NU A FOST POSTATA PE TWITTER!");
        }
    }

    IEnumerator AscundeAvertisment()
    {
        // WaitForSeconds uses scaled time and would not advance while timeScale is 0 during the
        // pause, so the wait goes through AsteaptaTimpReal. Both warnings are then hidden,
        // whichever one was shown.
        yield return StartCoroutine(AlvoLia.CoroutineIgnoraTimp.AsteaptaTimpReal(3));
        avertismentNecesitaLogare.gameObject.SetActive(false);
        avertismentLipsaInternet.gameObject.SetActive(false);
    }

    public void SalveazaCapturaEcranPeMobil()
    {
        // Subscribing before the save call means the result event finds the handler attached. The
        // counter and waiting panel are updated at request time.
        SA_Singleton<AndroidCamera>.Instance.OnImageSaved += ImagineSalvataPeMobil;
        SA_Singleton<AndroidCamera>.Instance.SaveImageToGallery(textura, "EFT_Screenshot");

        PlayerPrefs.SetInt("CEDistribuite", PlayerPrefs.GetInt("CEDistribuite", 0) + 1);
        panouAsteptare.SetActive(true);
        panouConfiramre.SetActive(false);
    }

    IEnumerator NumaratoareInversa()
    {
        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 1.2f;

        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 1.5f;

        // Music and the AudioListener resume only when the ramp reaches 1.5, the speed Update
        // requires before Escape can pause again.
        SufletJoc.copie.ReiaMuzica();

        AudioListener.pause = false;
    }

    void DistrugeTextura()
    {
        // Destruction is deferred by 3 seconds instead of happening immediately.
        Destroy(textura, 3);
    }

    void ImagineSalvataPeMobil(GallerySaveResult rezultat)
    {
        // Detaches itself first in both outcomes, so each save request is handled here once.
        SA_Singleton<AndroidCamera>.Instance.OnImageSaved -= ImagineSalvataPeMobil;

        if (rezultat.IsSucceeded)
        {
            avertismentCESalvata.gameObject.SetActive(true);
            avertismentCESalvata.GetComponent<Image>().color = Color.green;
            _textCESalvata.text = TEXT_DSTRIBUIE_MOBIL_SUCCES;
            _textCESalvata.color = Color.green;
            panouAsteptare.SetActive(false);
        }
        else
        {
            avertismentCESalvata.GetComponent<Image>().color = Color.red;
            avertismentCESalvata.gameObject.SetActive(true);
            _textCESalvata.text = TEXT_DSTRIBUIE_MOBIL_ESEC;
            _textCESalvata.color = Color.red;
            panouAsteptare.gameObject.SetActive(false);
        }
    }

    void InchideAvertismentLI()
    {
        avertismentLipsaInternet.gameObject.SetActive(false);
    }

    void OnApplicationPause()
    {
        // Acts only during play and only once until DezactivarePauza clears pauzaAaplicatie; the
        // capture coroutine then opens the pause panel.
        if (pauzaAaplicatie == false && esteJucatorulInGamePlay == true)
        {
            StartCoroutine(CreeareCaptura());

            // Dezactivez jucatorul daca s-a dat pauza...
            Incotrol.controlsEnabled = false;
            Incotrol.enableControlsOnTouch = false;

            pauzaAaplicatie = true;
        }
    }
}
