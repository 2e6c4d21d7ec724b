/*
 * Runs the end-of-level screen: it copies the level's results from SufletJoc.copie, shows them,
 * counts the score up from zero and submits it to Google Play leaderboards. After that it adds the
 * collected garlic to the stored funds with a second count-up. The leaderboard coroutine and the
 * score count share pctjNivel, and the submit reads it before the count starts overwriting it.
 * When the score count ends with ecranFinal set, the menu buttons appear and the garlic count
 * runs. The end of the garlic count can unlock a weapon, chosen by level name, and grant the
 * bonusKate reward, which runs the garlic count a second time. Facebook image posts and Everyplay
 * replays reward the gift system in _sistemCadouri through event handlers that remove themselves
 * once they have run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using SIS;
using SimpleJSON;

public class FinalNivel : MonoBehaviour
{

    [Header("TEXTE")]
    public Text textUsturoiColectat;
    public Text textPaginiColectate;
    public Text textInamiciEliminati;
    public Text textPunctajTotal;

    [Header("STELE")]
    public GameObject[] Stele;

    private int ustColectat;
    private int paginiColectate;
    private int inaEliminati;


    [Header("SETARI")]
    public float durata = 1.5f; 
    /// <summary>
    /// Holds the level score copied in Awake. While NumaraPunctaj runs it holds the partial value
    /// on screen, and it is set back to the full score when the count ends.
    /// </summary>
    private int pctjNivel = 1;

    /// <summary>
    /// DistribuiePunctajPeFacebook joins these three pieces around the garlic and kill counts.
    /// Start overwrites them with looked-up text.
    /// </summary>
    private string AM_COLECTAT = "I collected ";
    private string USTUROI_SI_OMORAT = " garlic and killed ";
    private string GP_INTRECE_PUNCTAJUL = " monsters, can you beat my score?";


    [Header("OBIECTE")]
    public Button butonDistribuieEP, butonDistribuieFB;
    public GameObject btnAcasa, btnRestart, btnSelectieNivele;
    public GameObject bonusKate;

    /// <summary>
    /// Read once, when the score count ends. If it is still false then, the menu buttons and the
    /// garlic count never start.
    /// </summary>
    public bool ecranFinal;

    private string numeNivel;

    [Header("PANOU INVENTAR")]
    public GameObject panouInventar;
    public Text usturoiInventar;
    /// <summary>
    /// Starts as the stored garlic funds read in Start, then follows the number shown during each
    /// garlic count-up.
    /// </summary>
    public int usturoiInCont;
    public GameObject efectUsturoiInventar;

    [Header("PANOU DEBLOCARI")]
    public GameObject panouObiecteDeblocate;
    /// <summary>
    /// Both arrays are indexed 0 to 4 in the order of the cases in AfiseazaObiectDeblocat, so each
    /// needs at least five entries.
    /// </summary>
    public Image[] icoAlbNegre;
    public Image[] icoColor;
    public Text textDeblocare;

    private Texture2D textura;

    public GameObject PanouDistribuireFB;

    private string optiuneEP;

    AlvoLia.SistemCadouAleatoriu _sistemCadouri;         // referinta catre scriptul cadou aleatoriu, de pe panoul de cadouri

    /// <summary>
    /// Set before the bonus count starts, so the end of that second count does not grant the bonus
    /// again.
    /// </summary>
    private bool bonuOferitLuiKate;

    private string limbaJoc;


    void Awake()
    {
        limbaJoc = PlayerPrefs.GetString("limbaJoc");       // obtine limba in escena curenta

        // Stops the Everyplay recording 4 seconds into this screen, so DistribuieVideo replays the
        // level recorded up to that point.
        Invoke("OpresteInregistrarea", 4.0f);

        numeNivel = MadLevelManager.MadLevel.currentLevelName;          // obtine numele nivelului in care se joaca

        _sistemCadouri = GetComponent<AlvoLia.SistemCadouAleatoriu>();

        // These are copies taken on load. NumaraPunctaj and RecompensaLuiKate still read
        // SufletJoc.copie directly when they run.
        ustColectat = SufletJoc.copie.UsturoiCurent;
        paginiColectate = SufletJoc.copie.paginiCurente;
        pctjNivel = SufletJoc.copie.PunctajCurent;
        inaEliminati = SufletJoc.copie.InamiciCurent;

        // With no "Reluare" key, or any value other than the two checked here, the button keeps
        // the state set in the scene.
        if (PlayerPrefs.HasKey("Reluare"))
        {
            optiuneEP = PlayerPrefs.GetString("Reluare", optiuneEP);

            if (optiuneEP == "videoActiv")
            {
                butonDistribuieEP.gameObject.SetActive(true);
            }
            else if (optiuneEP == "videoOprit")
            {
                butonDistribuieEP.gameObject.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // daca limba jocului este romana, atunci folosim TEXT IN ROMANA
        if (limbaJoc == "ro-RO")
        {
            // Looked up by key through SufletJoc.copie.ml, replacing the English defaults declared
            // above.
            AM_COLECTAT = SufletJoc.copie.ml.GetTextValue("GP_AM_COLECTAT");
            USTUROI_SI_OMORAT = SufletJoc.copie.ml.GetTextValue("GP_USTUROI_SI_OMORAT");
            GP_INTRECE_PUNCTAJUL = SufletJoc.copie.ml.GetTextValue("GP_INTRECE_PUNCTAJUL");
        }

        // altfel, daca folosim limba ENGLEZA, atunci folosim TEXT IN ENGLEZA
        else
        {
            AM_COLECTAT = SufletJoc.copie.ml.GetTextValue("GP_AM_COLECTAT");
            USTUROI_SI_OMORAT = SufletJoc.copie.ml.GetTextValue("GP_USTUROI_SI_OMORAT");
            GP_INTRECE_PUNCTAJUL = SufletJoc.copie.ml.GetTextValue("GP_INTRECE_PUNCTAJUL");
        }


        // Each of these handlers unsubscribes itself once it has done its work, and OnDestroy
        // releases those still subscribed when the screen is left.
        Everyplay.UploadDidComplete += UploadDidCompleteDelegate;

        Everyplay.WasClosed += ModulEveryPlayInchis;

        SPFacebook.OnPostingCompleteAction += CapturaEcranPostataCuSucces;


        // Read before any garlic is added. AdaugaUsturoiInInventar adds to the funds only the
        // difference between its target and this value.
        usturoiInCont = DBManager.GetFunds("usturoi");
        usturoiInventar.text = usturoiInCont.ToString();

        textUsturoiColectat.text = ustColectat.ToString();
        // Shown out of 3, the same number as the stars.
        textPaginiColectate.text = paginiColectate + "/3";
        textInamiciEliminati.text = inaEliminati.ToString();

        // Runs at the same time as NumaraPunctaj. The first submit comes after 0.5 s, before the
        // count's 1 s wait ends and pctjNivel starts taking partial values, so the full score is
        // sent. Making this delay longer than that wait would submit a partial count.
        StartCoroutine(TrimitePunctajGPFB());

        StartCoroutine(NumaraPunctaj(pctjNivel));

        OferaRealizareGooglePlay();

        // Runs at once on load, while the gift panel may still be showing. DebloceazaArme runs
        // later, at the end of the garlic count.
        DebloceazaArmeFortat();

    }

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            // Escape closes the Facebook panel only when timeScale is at least 1.5 and the level
            // is not a tutorial.
            if (Time.timeScale >= 1.5f && !SufletJoc.copie.acestaEsteUnTutorial)
            {
                if (PanouDistribuireFB.activeInHierarchy)
                {
                    PanouDistribuireFB.SetActive(false);
                }
            }
        }
    }

    void OnDestroy()
    {
        // A handler that already removed itself is not in the event's list, so removing it again
        // does nothing.
        Everyplay.UploadDidComplete -= UploadDidCompleteDelegate;
        Everyplay.WasClosed -= ModulEveryPlayInchis;
        SPFacebook.OnPostingCompleteAction -= CapturaEcranPostataCuSucces;
    }

    public void MergiLaNivelul(string nivel)      // se va apela din fereastra de final, atunci cand se apasa pe unul din butoane
    {
        Application.LoadLevel(nivel);

        SufletJoc.copie.OpresteMuzica();
    }

    public void ReluareScena()
    {
        MadLevelManager.MadLevel.ReloadCurrent();
        SufletJoc.copie.OpresteMuzica();
    }

    /// <summary>
    /// The screenshot is taken at the end of this frame, before the share panel opens at 1 s. The
    /// post goes out at 1.5 s and the gift panel hides at 2 s, so the panel is not in the captured
    /// image.
    /// </summary>
    public void PostareScreenShotFB()
    {
        StartCoroutine(PostareScreenshot());
        Invoke("DeschidePanouDistribuieFB", 1f);
        Invoke("AscundeCadouInitial", 2f);
    }

    void DeschidePanouDistribuieFB()
    {
        PanouDistribuireFB.SetActive(true);
        Invoke("DistribuiePunctajPeFacebook", 0.5f);
    }

    public IEnumerator PostareScreenshot()
    {
        // ReadPixels reads what has been rendered so far, so waiting for the end of the frame
        // captures the full screen.
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;

        // Full-screen RGB texture with no alpha channel and no mipmaps. Apply pushes the pixels
        // read into it.
        textura = new Texture2D(width, height, TextureFormat.RGB24, false);
        textura.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        textura.Apply();
    }

    public void DistribuiePunctajPeFacebook()
    {
        // Distribuie imaginea capturata impreuna cu un mesaj
        SA_Singleton<SPFacebook>.Instance.PostImage(AM_COLECTAT + ustColectat + USTUROI_SI_OMORAT + inaEliminati + GP_INTRECE_PUNCTAJUL, textura);

        PanouDistribuireFB.SetActive(false);

        // Pozele distribuite pe Facebook se incarca in baza de date
        PlayerPrefs.SetInt("CEDistribuite", PlayerPrefs.GetInt("CEDistribuite", 0) + 1);

        // Stergerea texturii trimise pe facebook
        Destroy(textura, 1.5f);
    }

    IEnumerator TrimitePunctajGPFB()
    {
        // The state is checked once. If there is no connection at that moment, nothing is
        // submitted and the coroutine ends.
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            yield return new WaitForSeconds(0.5f);

            // The three scores go out 0.5 s apart: total score, garlic collected, then enemies
            // killed.
            SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_total_score", pctjNivel);

            yield return new WaitForSeconds(0.5f);

            SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_garlic_collected", ustColectat);

            yield return new WaitForSeconds(0.5f);

            SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_vampires_killed", inaEliminati);

        }
    }

    /// <summary>
    /// Runs when a Facebook post finishes. Only a successful post rewards the gift system and
    /// removes this handler. A failed post leaves it in place, so a later post can still earn the
    /// reward.
    /// </summary>
    private void CapturaEcranPostataCuSucces(FB_PostResult rezultat)
    {
        if (rezultat.IsSucceeded)
        {
            _sistemCadouri.oferitFN = false;  // se modifica variabila in false pentru a schimba culoarea cadoului de la culoare light pastel la culoarea blue
            _sistemCadouri.Recompenseaza("fn");  // se pune in metoda de reward final nivel cadou fn
            SPFacebook.OnPostingCompleteAction -= CapturaEcranPostataCuSucces;    // metoda de invocare dezactivata

            PanouDistribuireFB.SetActive(false);

            Debug.Log("JUCATORUL A POSTAT CU SUCCES PE FACEBOOK!");
        }

        else
        {
            Debug.Log("JUCATORUL NU A POSTAT CU SUCCES PE FACEBOOK!");
        }
    }

    /// <summary>
    /// The reward is not given here. ModulEveryPlayInchis gives it when the Everyplay view closes.
    /// </summary>
    public void DistribuieVideo()
    {
        // Distribuie video ultim nivel jucat
        Everyplay.PlayLastRecording();

        // Imprima informatii utile
        Everyplay.SetMetadata("punctaj", pctjNivel);
        Everyplay.SetMetadata("usturoi", ustColectat);
        Everyplay.SetMetadata("inamici", inaEliminati);
        Everyplay.SetMetadata("nivel", numeNivel);

        // Ascunde cadourile initiale
        Invoke("AscundeCadouInitial", 2f);
    }

    /// <summary>
    /// Invoked from Awake.
    /// </summary>
    void OpresteInregistrarea()
    {
        Everyplay.StopRecording();
    }

    /// <summary>
    /// Counts the upload in VDistribuite and changes the gift colour, but gives no reward. The
    /// reward comes from ModulEveryPlayInchis, whether or not an upload finished.
    /// </summary>
    void UploadDidCompleteDelegate(int videoId)
    {
        _sistemCadouri.oferitFN = false;  // se modifica variabila in false pentru a schimba culoarea cadoului de la culoare light pastel la culoarea blue

        // Videourile distribuite pe Everyplay se incarca in baza de date
        PlayerPrefs.SetInt("VDistribuite", PlayerPrefs.GetInt("VDistribuite", 0) + 1);

        // Deabonarea din delegatul sistemului Everyplay, dupa ce a terminat de incarcat
        Everyplay.UploadDidComplete -= UploadDidCompleteDelegate;
    }

    /// <summary>
    /// Rewards the "fn" gift once, on the first close, then removes itself.
    /// </summary>
    private void ModulEveryPlayInchis()
    {
        _sistemCadouri.Recompenseaza("fn");  // se pune in metoda de reward final nivel cadou fn

        // Deabonarea din delegatul sistemului Everyplay
        Everyplay.WasClosed -= ModulEveryPlayInchis;
    }

    public void InchidePanouFB()
    {
        PanouDistribuireFB.gameObject.SetActive(false);
        // Destroys the captured texture when the panel is closed without posting.
        Destroy(textura, 1f);
    }

    /// <summary>
    /// Counts from 0 to tinta in scaled time. With tinta 1000 and durata 1.5, the display shows 500
    /// at 0.75 s. The int cast rounds down, so the last frame of the loop can fall short, and the
    /// line after the loop sets the exact value.
    /// </summary>
    IEnumerator NumaraPunctaj(int tinta)
    {
        int start = 0;

        yield return new WaitForSeconds(1f);

        float timer = 0;
        while (timer < durata)
        {
            float progres = timer / durata;

            // Schimba punctajul catre tinta
            pctjNivel = (int)Mathf.Lerp(start, tinta, progres);
            textPunctajTotal.text = pctjNivel.ToString();

            // Reads the live page count each frame rather than the copy taken in Awake.
            if (SufletJoc.copie.paginiCurente >= 1)
            {
                Stele[0].SetActive(true);
            }

            if (SufletJoc.copie.paginiCurente >= 2)
            {
                Stele[1].SetActive(true);
            }

            if (SufletJoc.copie.paginiCurente >= 3)
            {
                Stele[2].SetActive(true);
            }

            yield return null;
            timer += Time.deltaTime;
        }

        // Sa nu depaseasca tinta nici in configurari speciale
        pctjNivel = tinta;
        textPunctajTotal.text = pctjNivel.ToString();

        // The garlic target is the funds read in Start plus this level's garlic. With 100 stored
        // and 40 collected, the count runs from 100 to 140.
        if (tinta == pctjNivel && ecranFinal)
        {
            StartCoroutine(AfisareButoaneMeniu());

            int _tintaUsturoi = usturoiInCont + SufletJoc.copie.UsturoiCurent;

            StartCoroutine(AdaugaUsturoiInInventar(_tintaUsturoi));
        }

        // Trebuie adaugat acest if pentru ca inventarul sa prioritizeze introducere luminita si usturoi, inaintea introducerii cadoului!
        if (tinta == pctjNivel && SufletJoc.copie.paginiCurente >= 3)
        {
            Invoke("JucatorulAreToatePaginile", 1.5f);
        }
        else
        {
            yield return null;
        }
    }

    /// <summary>
    /// The display counts from usturoiInCont to tinta over 2 seconds of unscaled time, so it still
    /// runs if the game is paused. The funds are increased first, by what the count adds.
    /// </summary>
    IEnumerator AdaugaUsturoiInInventar(int tinta)
    {
        // Example: usturoiInCont 100 and tinta 140 add 40 to the funds before the display moves.
        // The bonus call later passes usturoiInCont plus the bonus, so each run adds only its own
        // amount.
        DBManager.IncreaseFunds("usturoi", tinta - usturoiInCont);

        int start = usturoiInCont;
        float _durata = 2f;

        yield return new WaitForSeconds(0.3f);

        panouInventar.gameObject.SetActive(true);

        efectUsturoiInventar.gameObject.SetActive(true);

        float timer = 0;
        while (timer < _durata)
        {
            float progres = timer / _durata;

            // Schimba punctajul catre tinta
            usturoiInCont = (int)Mathf.Lerp(start, tinta, progres);
            usturoiInventar.text = usturoiInCont.ToString();

            yield return null;
            timer += Time.unscaledDeltaTime;
        }

        // Sa nu depaseasca tinta nici in configurari speciale
        usturoiInCont = tinta;
        usturoiInventar.text = usturoiInCont.ToString();

        if (tinta == usturoiInCont)
        {
            yield return new WaitForSeconds(1.7f);

            efectUsturoiInventar.gameObject.SetActive(false);

            // On the bonus run this is called again, but armaD has already moved past the level's
            // limit, so no weapon is unlocked twice.
            DebloceazaArme();

            yield return new WaitForSeconds(3f);

            panouInventar.GetComponent<Animator>().SetTrigger("AscundePanouInventar");


            // The flag is set inside RecompensaLuiKate before the nested count starts, so that
            // count ends without granting a second bonus.
            if (SufletJoc.copie.abilitateActivaKate && !bonuOferitLuiKate)
            {
                RecompensaLuiKate();
            }
        }
    }

    void JucatorulAreToatePaginile()
    {
        _sistemCadouri.Recompenseaza("fn");  // se pune in metoda de reward final nivel cadou fn
    }

    public IEnumerator AfisareButoaneMeniu()
    {
        // The menu and share buttons appear 4 seconds after the count ends; the video button
        // stays hidden when replays are off, as Awake left it.
        yield return new WaitForSeconds(4f);

        btnAcasa.SetActive(true);
        btnRestart.SetActive(true);
        btnSelectieNivele.SetActive(true);
        butonDistribuieEP.gameObject.SetActive(optiuneEP != "videoOprit");
        butonDistribuieFB.gameObject.SetActive(true);
    }

    void AscundeCadouInitial()
    {
        _sistemCadouri.panouCadou.gameObject.SetActive(false);
    }

    /// <summary>
    /// Must be called before the score count ends, 1 + durata scaled seconds after Start, or the
    /// end-of-count check misses it.
    /// </summary>
    public void AFISEAZA_BUTOANE()
    {
        ecranFinal = true;
    }

    void RecompensaLuiKate()
    {
        // Integer division: 41 garlic gives a bonus of 20. The bonus is added on top of the
        // current inventory count through a second AdaugaUsturoiInInventar run.
        int _ustRecompensa = SufletJoc.copie.UsturoiCurent / 2;

        bonusKate.gameObject.SetActive(true);

        bonusKate.GetComponent<Animator>().SetTrigger("Loopeaza");

        bonuOferitLuiKate = true;

        StartCoroutine(AdaugaUsturoiInInventar(usturoiInCont + _ustRecompensa));

        // The bonus animation is pulled back 5 s after it starts, independent of the garlic count.
        Invoke("RetrageBonus", 5f);

        Debug.Log("KATE A PRIMIT PRAJITURA CU: <<" + _ustRecompensa + ">> DE USTUROI DE LA BUNICA DIN TRANSYLVANIA!");
    }

    void RetrageBonus()
    {
        bonusKate.GetComponent<Animator>().SetTrigger("Retragere");
    }

    void OferaRealizareGooglePlay()      // se invoca metoda OferaRealizareDacaEsteCazul din SufletJoc
    {
        SufletJoc.copie.OferaRealizareDacaEsteCazul();
    }

    public void MergiLaUrmatorulNivel()
    {
        MadLevelManager.MadLevel.LoadNext();
        SufletJoc.copie.OpresteMuzica();
    }

    public void RESTART_NIVEL()
    {
        MadLevelManager.MadLevel.ReloadCurrent();
        SufletJoc.copie.OpresteMuzica();
    }

    /// <summary>
    /// Reads armaD and matches the level by exact name. Each match sets armaD to the level number
    /// plus one, shows the unlock and records the weapon. Example: armaD 12 on "The Dungeon 12"
    /// becomes 13, and a replay then reads 13 &lt;= 12 as false and unlocks nothing. A missing key
    /// reads as 0.
    /// </summary>
    void DebloceazaArme()
    {
        var _valoareD = PlayerPrefs.GetInt("armaD");

        if (numeNivel == "The Dungeon 12" && _valoareD <= 12)
        {
            PlayerPrefs.SetInt("armaD", 13);
            StartCoroutine(AfiseazaObiectDeblocat("arma_esenta"));

            DBManager.SetPlayerData("armaDeblocata", new JSONData(12));
            DBManager.SetToPurchased("arma_esenta");
        }
        if (numeNivel == "The Cave 18" && _valoareD <= 18)
        {
            PlayerPrefs.SetInt("armaD", 19);
            StartCoroutine(AfiseazaObiectDeblocat("arma_taruse"));

            DBManager.SetPlayerData("armaDeblocata", new JSONData(18));
            DBManager.SetToPurchased("arma_taruse");
        }

        if (numeNivel == "The Red Lake 30" && _valoareD <= 30)
        {
            PlayerPrefs.SetInt("armaD", 31);
            StartCoroutine(AfiseazaObiectDeblocat("arma_argint"));

            DBManager.SetPlayerData("armaDeblocata", new JSONData(30));
            DBManager.SetToPurchased("arma_argint");
        }

        if (numeNivel == "The Cornfield 36" && _valoareD <= 36)
        {
            PlayerPrefs.SetInt("armaD", 37);
            StartCoroutine(AfiseazaObiectDeblocat("arma_foc"));

            DBManager.SetPlayerData("armaDeblocata", new JSONData(36));
            DBManager.SetToPurchased("arma_foc");
        }

        if (numeNivel == "The Graveyard 48" && _valoareD <= 48)
        {
            PlayerPrefs.SetInt("armaD", 49);
            StartCoroutine(AfiseazaObiectDeblocat("arma_apa"));

            DBManager.SetPlayerData("armaDeblocata", new JSONData(48));
            DBManager.SetToPurchased("arma_apa");
        }
    }

    /// <summary>
    /// Same table as DebloceazaArme, but it uses a strict less-than, needs the gift panel to be
    /// showing, sets armaD to exactly the level number and shows no unlock panel. Example: armaD 0
    /// on "The Dungeon 12" becomes 12 here. The later DebloceazaArme still sees 12 &lt;= 12, raises
    /// it to 13 and shows the unlock.
    /// </summary>
    void DebloceazaArmeFortat()
    {
        var _valoareD = PlayerPrefs.GetInt("armaD");

        // Only this level's branch also hides the gift panel. The other branches leave it showing.
        if (numeNivel == "The Dungeon 12" && _valoareD < 12 && GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.activeInHierarchy)
        {
            GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.SetActive(false);

            PlayerPrefs.SetInt("armaD", 12);
            DBManager.SetPlayerData("armaDeblocata", new JSONData(12));
            DBManager.SetToPurchased("arma_esenta");
        }

        if (numeNivel == "The Cave 18" && _valoareD < 18 && GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.activeInHierarchy)
        {
            PlayerPrefs.SetInt("armaD", 18);
            DBManager.SetPlayerData("armaDeblocata", new JSONData(18));
            DBManager.SetToPurchased("arma_taruse");
        }

        if (numeNivel == "The Red Lake 30" && _valoareD < 30 && GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.activeInHierarchy)
        {
            PlayerPrefs.SetInt("armaD", 30);
            DBManager.SetPlayerData("armaDeblocata", new JSONData(30));
            DBManager.SetToPurchased("arma_argint");
        }

        if (numeNivel == "The Cornfield 36" && _valoareD < 36 && GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.activeInHierarchy)
        {
            PlayerPrefs.SetInt("armaD", 36);
            DBManager.SetPlayerData("armaDeblocata", new JSONData(36));
            DBManager.SetToPurchased("arma_foc");
        }

        if (numeNivel == "The Graveyard 48" && _valoareD < 48 && GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.activeInHierarchy)
        {
            PlayerPrefs.SetInt("armaD", 48);
            DBManager.SetPlayerData("armaDeblocata", new JSONData(48));
            DBManager.SetToPurchased("arma_apa");
        }
    }


    /// <summary>
    /// After 0.5 s, shows the item's grey icon, waits 2 s, swaps it for the coloured one, shows the
    /// unlock text and plays the gift sound. A name with no matching case shows nothing.
    /// </summary>
    IEnumerator AfiseazaObiectDeblocat(string numeObiect)
    {
        yield return new WaitForSeconds(0.5f);

        switch (numeObiect)
        {
            case "arma_esenta":

                // Only the arma_esenta case hides the gift panel before showing the unlock.
                GetComponent<AlvoLia.SistemCadouAleatoriu>().panouCadou.SetActive(false);

                panouObiecteDeblocate.SetActive(true);

                icoAlbNegre[0].gameObject.SetActive(true);

                yield return new WaitForSeconds(2f);

                icoColor[0].gameObject.SetActive(true);
                icoAlbNegre[0].gameObject.SetActive(false);

                textDeblocare.gameObject.SetActive(true);

                SoundPalette.PlaySound("GUI/cadou", 1f);

                break;

            case "arma_taruse":

                panouObiecteDeblocate.SetActive(true);

                icoAlbNegre[1].gameObject.SetActive(true);

                yield return new WaitForSeconds(2f);

                icoColor[1].gameObject.SetActive(true);
                icoAlbNegre[1].gameObject.SetActive(false);

                textDeblocare.gameObject.SetActive(true);

                SoundPalette.PlaySound("GUI/cadou", 1f);

                break;

            case "arma_argint":

                panouObiecteDeblocate.SetActive(true);

                icoAlbNegre[2].gameObject.SetActive(true);

                yield return new WaitForSeconds(2f);

                icoColor[2].gameObject.SetActive(true);
                icoAlbNegre[2].gameObject.SetActive(false);

                textDeblocare.gameObject.SetActive(true);

                SoundPalette.PlaySound("GUI/cadou", 1f);

                break;

            case "arma_foc":

                panouObiecteDeblocate.SetActive(true);

                icoAlbNegre[3].gameObject.SetActive(true);

                yield return new WaitForSeconds(2f);

                icoColor[3].gameObject.SetActive(true);
                icoAlbNegre[3].gameObject.SetActive(false);

                textDeblocare.gameObject.SetActive(true);

                SoundPalette.PlaySound("GUI/cadou", 1f);

                break;

            case "arma_apa":

                panouObiecteDeblocate.SetActive(true);

                icoAlbNegre[4].gameObject.SetActive(true);

                yield return new WaitForSeconds(2f);

                icoColor[4].gameObject.SetActive(true);
                icoAlbNegre[4].gameObject.SetActive(false);

                textDeblocare.gameObject.SetActive(true);

                SoundPalette.PlaySound("GUI/cadou", 1f);

                break;
        }
    }
}
