using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SIS;

// Este scriptul principal la baza jocului: startul de initializare; tot ce e aici
// ruleaza doar atunci cand jucatorul apasa pe titlul jocului
public class StartUP_Joc : MonoBehaviour
{
    #region PREGATIRE MOTOR JOC
    // Incarca resursele inainte ca jucatorul sa apese PLAY
    // Verifica conexiunile si incarca scena principala (meniul)

    public Text textAfisareLog,
                textVersiuneJoc;

    public string textVersiune;
    private bool esteInternet,
                autentificatFB,
                autentificatGP,
                autentificatTW;
    private string primaData;
    private bool primaDataInJoc;
    public GameObject popUpTermeniConditii;
    private string titluTC_ENG = "Welcome, traveler!";
    private string mesajTC_ENG = "TERMS & CONDITIONS";
    private string butonAcept_ENG = "I AGREE";
    private string intrebare_ENG = "I have read and accept <color=white>Terms & Conditions</color>.";
    private string titluTC_RO = "Bine ai venit, calatorule!";
    private string mesajTC_RO = "TERMENI SI CONDITII";
    private string butonAcept_RO = "DE ACORD";
    private string intrebare_RO = "Am citit si am acceptat <color=white>Termenii & Conditiile</color>.";
    private string _conectatLaFB,
                   _conectatLaGP,
                   _conectatLaTW;
    public Text textTitlu,
                textButon,
                textButonAccept,
                textIntrebare;
    private string _taraJuc;

    public float timpIntarziere = 1f;


    // Si aici porneste tot cu metoda Awake()
    private void Awake()
    {
        // Analytics and social SDKs start before the first-run check.
        IncepemJocul();

        // An empty value means the terms were never accepted; only the exact value
        // "TermeniSiConditii" counts as accepted.
        primaData = PlayerPrefs.GetString("PrimulAccesInJoc");

        // Primul acces in joc
        if (string.IsNullOrEmpty(primaData))
        {
            primaDataInJoc = true;
            // On first run resources load only after the player agrees, from SUNT_DE_ACORD_TC.
            Invoke("AfiseazaPopUpTermeniSiConditii", 1.5f);
        }
        else if (primaData == "TermeniSiConditii")
        {
            primaDataInJoc = false;
        }

        // Incarca resurse
        if (!primaDataInJoc)
        {
            StartCoroutine(InitiereResurse());

        }
    }

    private void Start()
    {
        // Start runs after Awake but well before the 1.5 s pop-up delay, so _taraJuc is already
        // set when the pop-up reads it.
        InceLimbaEsteAcestDevice();
    }
    #endregion


    // Metode utilitare
    #region RETELE SOCIALE    
    // Verificam ce retele sociale avem; verificam conexiunea cu FB; GP si Twitter
    private void VerificConexiuniReteleDeSocializare()
    {
        // Each network is marked only by its exact stored code; a missing key or any other value
        // leaves the flag false.
        if (PlayerPrefs.HasKey("conectatFB"))
        {
            _conectatLaFB = PlayerPrefs.GetString("conectatFB");

            if (_conectatLaFB == "cfb")
            {
                autentificatFB = true;
                SufletJoc.copie.ConectatLaFB = true;
            }
            else if (_conectatLaFB == "dfb")
            {
                autentificatFB = false;
                SufletJoc.copie.ConectatLaFB = false;
            }
        }

        if (PlayerPrefs.HasKey("conectatGP"))
        {
            _conectatLaGP = PlayerPrefs.GetString("conectatGP");

            if (_conectatLaGP == "cGP")
            {
                autentificatGP = true;
                SufletJoc.copie.ConectatLaGP = true;
            }
            else if (_conectatLaGP == "dGP")
            {
                autentificatGP = false;
                SufletJoc.copie.ConectatLaGP = false;
            }
        }

        if (PlayerPrefs.HasKey("conectatTW"))
        {
            _conectatLaTW = PlayerPrefs.GetString("conectatTW");

            if (_conectatLaTW == "cTW")
            {
                autentificatTW = true;
                SufletJoc.copie.ConectatLaTW = true;
            }
            else if (_conectatLaTW == "dTW")
            {
                autentificatTW = false;
                SufletJoc.copie.ConectatLaTW = false;
            }
        }
    }

    private void ConectareAutomataFB()
    {
        if (autentificatFB == true)
        {
            SPFacebook.Instance.Login();
            Debug.Log("Jucatorul s-a conectat la FB!");
        }
    }

    private void ConectareAutomataGP()
    {
        if (autentificatGP == true)
        {
            GooglePlayConnection.Instance.Connect();
            Debug.Log("Jucatorul s-a conectat la GP!");
        }
    }

    private void ConectareAutomataTW()
    {
        if (autentificatTW == true)
        {
            AndroidTwitterManager.Instance.Init();
            Debug.Log("Jucatorul s-a conectat la TW!");
        }
    }
    #endregion

    #region TERMENI SI CONDITII LA PRIMUL JOC
    /// <summary>
    /// Saving the accepted marker here keeps the pop-up from appearing on later launches.
    /// </summary>
    public void SUNT_DE_ACORD_TC()
    {
        popUpTermeniConditii.SetActive(false);
        PlayerPrefs.SetString("PrimulAccesInJoc", "TermeniSiConditii");
        primaDataInJoc = false;

        // Stores 0 under "armaDeblocata" when the player first accepts.
        DBManager.SetPlayerData("armaDeblocata", new SimpleJSON.JSONData(0));

        StartCoroutine(InitiereResurse());
    }

    public void DumaLaTermeniSiConditii()
    {
        if (_taraJuc == "STRAIN")
        {
            Application.OpenURL("http://game-site.example/terms.php");
        }
        else if (_taraJuc == "ROMANIA")
        {
            Application.OpenURL("http://game-site.example/termsro.php");
        }
    }

    private void AfiseazaPopUpTermeniSiConditii()
    {
        popUpTermeniConditii.SetActive(true);


        // An unset language falls back to English.
        if (string.IsNullOrEmpty(_taraJuc))
        {
            _taraJuc = "STRAIN";
            textTitlu.text = titluTC_ENG;
            textButon.text = mesajTC_ENG;
            textButonAccept.text = butonAcept_ENG;
            textIntrebare.text = intrebare_ENG;
        }

        if (_taraJuc == "STRAIN")
        {
            textTitlu.text = titluTC_ENG;
            textButon.text = mesajTC_ENG;
            textButonAccept.text = butonAcept_ENG;
            textIntrebare.text = intrebare_ENG;
        }
        else if (_taraJuc == "ROMANIA")
        {

            textTitlu.text = titluTC_RO;
            textButon.text = mesajTC_RO;
            textButonAccept.text = butonAcept_RO;
            textIntrebare.text = intrebare_RO;

        }
    }

    #endregion

    #region LIMBA DEVICE JUCATOR
    /// <summary>
    /// Metoda apelata pentru a seta limba standard a aplicatiei;
    /// Daca limba devicului este engleza, limba jocului va fi engleza; altfel este romana;
    /// </summary>
    private void InceLimbaEsteAcestDevice()
    {
        // Any device language other than English is treated as Romanian.
        var limbaDevice = Application.systemLanguage.ToString();

        if (limbaDevice == "English")
        {
            _taraJuc = "STRAIN";
        }
        else
        {
            _taraJuc = "ROMANIA";
        }
    }

    #endregion



    // Apelate in Awake()
    #region INITIALIZARE RETELE SOCIALE
    // Aici initializam retelele sociale
    // Facebook; Google Play si Twitter
    private void IncepemJocul()
    {
        // Incepe jocul
        AndroidGoogleAnalytics.Instance.StartTracking();
        AndroidGoogleAnalytics.Instance.SetTrackerID("UA-XXXXXXXX-X");
        AndroidGoogleAnalytics.Instance.SendTiming("Joc pornit", (long)Time.time);

        // Incepe Facebook SDK
        SPFacebook.Instance.Init();
        // Incepe twitter
        AndroidTwitterManager.Instance.Init();

        VerificaVersiuneJoc();
    }
    #endregion

    #region ACTIONEAZA LA INPUT
    // Aici actionam in functie de input chei
    private void Update()
    {
        // inchide aplicatia pe Android cat timp se afiseaza termenii si conditiile la primul acces
        if ((Input.GetKeyDown("escape")) && primaDataInJoc)
        {
            Application.Quit();
        }
    }
    #endregion


    // Incarca meniul si unele resurse
    #region INITIEREA RESURSELOR ESENTIALE ADICA ALEA PENTRU MENIU
    /// <summary>
    /// Initiem resursele de joc; aici verificam ce retele sociale activate avem
    /// </summary>
    /// <returns>
    /// Initierea resurselor jocului;
    /// </returns>
    private IEnumerator InitiereResurse()
    {
        yield return new WaitForSeconds(.1f);

        // Verificam retelele sociale active
        VerificConexiuniReteleDeSocializare();

        // Aici avem primul log
        textAfisareLog.text = "Arriving to Transylvania...";

        yield return new WaitForSeconds(.3f);


        // Only Google Play is actually connected here; the Facebook and Twitter flags only change
        // the loading text.
        if (autentificatFB)
        {
            textAfisareLog.text = "Buying some garlic...";
        }


        yield return new WaitForSeconds(.3f);

        if (autentificatGP)
        {
            ConectareAutomataGP();
            textAfisareLog.text = "Feeding monsters...";
        }


        yield return new WaitForSeconds(.3f);

        if (autentificatTW)
        {
            textAfisareLog.text = "Removing flies from werewolves...";
        }

        yield return new WaitForSeconds(.3f);

        // cand se termina de incarcat toate resursele la bootstrapping
        textAfisareLog.text = "Waking up the vampires...";

        // The main menu loads timpIntarziere seconds after the last loading message.
        StartCoroutine(IntarziereProceseIncarcareNivel());


    }

    private IEnumerator IntarziereProceseIncarcareNivel()
    {
        yield return new WaitForSeconds(timpIntarziere);
        Application.LoadLevel("_MainMenu"); // nivelul de baza; meniul principal
    }
    #endregion

    #region CONECTARE INTERNET SI VERIFICARE VERSIUNE JOC
    /// <summary>
    /// Incarcarea informatiilor despre internet
    /// Daca exista internet actualizeaza wifiInfo cu informatii despre conexiune
    /// </summary>
    public void LoadNetworkInfo()
    {
        AndroidNativeUtility.Instance.LoadNetworkInfo();


        // The handler removes itself after the first result, so each LoadNetworkInfo call gets one
        // answer.
        AndroidNativeUtility.ActionNetworkInfoLoaded += VerificaDacaAreInternet;
    }

    /// <summary>
    /// Verificarea existentei internetului
    /// </summary>
    /// <param name="info">Informatii despre conexiune</param>
    private void VerificaDacaAreInternet(AN_NetworkInfo info)
    {
        string msg = "";
        msg += "IpAddress: " + info.IpAddress + " \n";
        msg += "SubnetMask: " + info.SubnetMask + " \n";
        msg += "MacAddress: " + info.MacAddress + " \n";
        msg += "SSID: " + info.SSID + " \n";
        msg += "BSSID: " + info.BSSID + " \n";
        msg += "LinkSpeed: " + info.LinkSpeed + " \n";
        msg += "NetworkId: " + info.NetworkId + " \n";


        print(msg);

        if (info.IpAddress == "0.0.0.0")
        {
            esteInternet = false;
            print("<<<LIPSA INTERNET!");
        }
        else
        {
            esteInternet = true;
            print("<<<ESTE INTERNET!");
        }

        AndroidNativeUtility.ActionNetworkInfoLoaded -= VerificaDacaAreInternet;

    }

    /// <summary>
    /// verificare versiune
    /// </summary>
    private void VerificaVersiuneJoc()
    {
        // Example: version 1.2 with textVersiune " beta" shows "v.1.2 beta".
        textVersiuneJoc.text = "v." + Application.version + textVersiune;
    }
    #endregion
}
