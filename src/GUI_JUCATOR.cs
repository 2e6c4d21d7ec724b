/*
 * Drives the in-level HUD: Update mirrors the garlic count and score from the SufletJoc.copie
 * singleton and drains the power timer bar, while other methods show timed panels, messages,
 * warnings and Vlady's animations, each hidden again by a delayed Invoke. The weapon panel caches
 * the six projectile stocks in ActualizeazaTextNumarProiectile, and InteractiunePanouArme reads
 * those cached counts and stores the choice in PlayerPrefs. Startup is staggered by timers: stocks
 * refresh at 0.15 s, music starts at 0.5 s, and the level name is set at 1 s before the start
 * panel is revealed. Locked weapons are checked against DBManager purchases after 1 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using MadLevelManager;
using Spine;
using Spine.Unity;
using SIS;

public class GUI_JUCATOR : MonoBehaviour {
	[Header ("TEXTE & DAUNE")]
	public Text textUsturoi; // textul care afisaza numarul de usturoi culese
	[Header ("TEXTE & DAUNE")]
	public Text textPunctaj; // textul care afisaza punctajul curent
	public Text textNumarProiectile; 
	public Text textNumeNivel; 
	public Text textStart;
	public Button panouStart; 
	public EnergyBar baraPuteri;
	public GameObject mesajInfoPuteri;
	public Text textMesaj; 
	public Image imagineDamage;
	public Image imagineAvertisment;
	public GameObject textGameOver;

	[Space (3)]
	public SkeletonAnimation _Vlady; 
	[SpineAnimation] public string animatieFail;
	[SpineAnimation] public string animatieArataDreapta;
	[SpineAnimation] public string animatieArataSus;

	[Header ("PANOU PAGINI")]
	public Image[] pagini;
	public GameObject panouPagini;
	/// <summary>
	/// Seconds left on the power bar; TimpPuteri sets it, and Update counts it down and floors it
	/// at zero.
	/// </summary>
	float timpRamas;

	[Header ("PANOU ARME")]
	public GameObject panouAlegeArmaStart ;
	public GameObject panouInfoArme;
	public GameObject[] icoArmeCurenta ; // Gameobject pentru panou arma curent
	/// <summary>
	/// Five weapon buttons; button i pairs with the lock overlay icoArmeCurenta[i + 6] in
	/// VerificaArmeDeblocate.
	/// </summary>
	public Button[] butoaneArme;
	public Text textNumarProiectileCurent;
	public Text textPUsturoi;
	public Text textPTopor;
	public Text textPSageti;
	public Text textPArgint;
	public Text textPFoc;
	public Text textPApa;

	/// <summary>
	/// Cached stocks, floored at zero: nrpu mirrors nrProiectileUsturoi, nrpt Esenta, nrps Taruse,
	/// nrpg Argint, nrpf Foc and nrpa Apa; InteractiunePanouArme cases 0 to 5 read them in this
	/// order.
	/// </summary>
	private int nrpu;
    private int nrpt;
    private int nrps;
    private int nrpg;
    private int nrpf;
    private int nrpa;

    private Image icoArma;

    private bool saModificat;

    /// <summary>
    /// Language code that TraducereNumeNivel switches on; Start sets it before the 1 s delayed
    /// translation runs.
    /// </summary>
    private string limbaJoc;


	[Header ("PANOU SUPER PUTERI")]
	public Image[] icoSuperPuteri;
	public int indexSuperPutere;

    Transform _butonFocCatapulta;
    Transform _butonFocArbaleta;
    Transform _butonFocPistol;
    //--------------------------------------------------------------------------
    void Awake()
    {
		// Sa actualizeze si numarul de proiectile 
		Invoke ("ActualizeazaTextNumarProiectile",0.15f);

		Invoke ("AlegeOMelodiePentruAcestNivel",0.5f);

		// Falls back to the scene path when the inspector slot is empty;
		// ActualizeazaTextNumarProiectile shows and hides this panel.
		if (panouInfoArme == null)
			panouInfoArme = GameObject.Find ("_GUI_JUCATOR/panou_PRINCIPAL/panou_RUCSAC/panou_INFO_ARME");

		StartCoroutine (VerificaArmeDeblocate ()); 
    }
    //--------------------------------------------------------------------------
    // Use this for initialization
    void Start () 
	{
		// Read once, so a language change during the level does not reach the level name.
		limbaJoc = SufletJoc.copie.limbaSetata;
        
		Invoke ("TraducereNumeNivel", 1f);
	}

	//----------------------------------------
	// ACTUAlIZARI CONTINUE
	void Update () 
	{
		// Skipped while either text or SufletJoc.copie is missing.
		if (textUsturoi != null && textPunctaj != null && SufletJoc.copie != null) 
		{
			textUsturoi.text = SufletJoc.copie.UsturoiCurent.ToString ();
            textPunctaj.text = SufletJoc.copie.PunctajCurent.ToString ();
		}

		if(baraPuteri.gameObject.activeInHierarchy == true) 
		{
			// Counts down in milliseconds: after TimpPuteri(5) the bar max is 5000, and 2 s of
			// frames later timpRamas is 3 and the bar reads 3000. At 0 the bar hides itself, which
			// also stops this branch until something shows the bar again.
			timpRamas = Mathf.Max (timpRamas - Time.deltaTime , 0);
			EnergyBar bara = baraPuteri.GetComponent<EnergyBar> ();
			bara.valueCurrent = (int) (timpRamas * 1000);

			if (bara.valueCurrent == 0) 
			{
				baraPuteri.gameObject.SetActive (false);
			}
		}
	}



	//-----------------------------------------------


	public void ActualizeazaTextNumarProiectile()
	{
        if(SufletJoc.copie != null)
        {
			// Negative stocks display as 0 and count as empty in the tests below.
			nrpu = Mathf.Max (0, SufletJoc.copie.nrProiectileUsturoi);
			nrpt = Mathf.Max (0, SufletJoc.copie.nrProiectileEsenta);
			nrps = Mathf.Max (0, SufletJoc.copie.nrProiectileTaruse);
			nrpg = Mathf.Max (0, SufletJoc.copie.nrProiectileArgint);
			nrpf = Mathf.Max (0, SufletJoc.copie.nrProiectileFoc);
			nrpa = Mathf.Max (0, SufletJoc.copie.nrProiectileApa);

			textPUsturoi.text = nrpu.ToString();
			textPTopor.text = nrpt.ToString();
			textPSageti.text = nrps.ToString();
			textPArgint.text = nrpg.ToString();
			textPFoc.text = nrpf.ToString();
			textPApa.text = nrpa.ToString();

            //-AVERTISMENT Reincarca arme Stock

            if((nrpu <= 0) && (nrpt <= 0) && (nrps <= 0) && (nrpg <= 0) && (nrpf <= 0) && (nrpa <= 0))
            {
                panouInfoArme.SetActive(true);
            }
            else
            {
                if(nrpu + nrpt + nrps + nrpg + nrpf + nrpa <= 30)
                {
                    panouInfoArme.SetActive(true);    

                }
                else
                {
                    panouInfoArme.SetActive(false);
                }
            }

			// Each count turns red at 30 or below and white above, independently per weapon.
			if (nrpu <= 30) 
			{
				textPUsturoi.color = Color.red;
			}
			else 
			{
				textPUsturoi.color = Color.white;
			}

			if (nrpt <= 30) 
			{
				textPTopor.color = Color.red;
			}
			else 
			{
				textPTopor.color = Color.white;
			}

			if (nrps <= 30) 
			{
				textPSageti.color = Color.red;
			}
			else 
			{
				textPSageti.color = Color.white;
			}

			if (nrpg <= 30) 
			{
				textPArgint.color = Color.red;
			}
			else 
			{
				textPArgint.color = Color.white;
			}

			if (nrpf <= 30) 
			{
				textPFoc.color = Color.red;
			}
			else 
			{
				textPFoc.color = Color.white;
			}

			if (nrpa <= 30) 
			{
				textPApa.color = Color.red;
			}
			else 
			{
				textPApa.color = Color.white;
			}
        }
	}

	public void TimpPuteri(float _timp)
	{
		// Max and current both get the duration in milliseconds so the bar starts full, e.g. 2.5 s
		// gives 2500. The bar is not shown here, and Update only counts down while it is active.
		baraPuteri.GetComponent<EnergyBar> ().valueMax = (int) (_timp * 1000);
		baraPuteri.GetComponent<EnergyBar> ().valueCurrent = (int) (_timp * 1000);
		timpRamas = _timp;
	}
	//----------------------------------------------------------------
	private void ReseteazaCuloarea()
	{
		icoArma.GetComponent<Image>().CrossFadeColor(Color.grey, 2, true, false);
	}
	//----------------------------------------------------------------
	public void AfiseazaPaginiGasite(int numarPagini)
	{
		// Runs before the pages panel is activated, because AfiseazaMesaj hides that panel if it
		// is visible; it also leaves an empty message box up for 3 s.
		AfiseazaMesaj(string.Empty);
		panouPagini.gameObject.SetActive(true);

		// Whitens only the page matching the count; other pages keep their current color, and
		// counts outside 1 to 3 whiten none.
		switch (numarPagini) 
		{
			case 1:
				pagini [0].GetComponent<Image> ().color = Color.white;
				break;
			case 2:	
				pagini [1].GetComponent<Image> ().color = Color.white;
				break;
			case 3:	
				pagini [2].GetComponent<Image> ().color = Color.white;	
				break;
		}

		// Every call schedules its own hide, so after two calls 2 s apart the first timer hides
		// the panel 1 s after the second call.
		Invoke("AscundePanouPagini",3);
	}
	private void AscundePanouPagini()
	{
		panouPagini.gameObject.SetActive(false);
	}
	//---------------------------------------------------------------------------
	public void AfiseazaMesaj(string mesaj)
	{
		mesajInfoPuteri.gameObject.SetActive(true);
		textMesaj.text = mesaj;
		Invoke("AscundeMesaj",3);
		// A new message and the pages panel never share the screen: showing a message hides the
		// panel.
		if(panouPagini.gameObject.activeInHierarchy)
		{
			panouPagini.gameObject.SetActive(false);
		}
	}
	private void AscundeMesaj()
	{
		mesajInfoPuteri.gameObject.SetActive(false);
	}
    //--------------------------------------------------------------------------
    public void AplicaEfectText()
    {
        StartCoroutine(EFXTextColectareUsturoi());
    }

    // Ienumerator pentru efectul aplicat textului pentru numar USTUROI
    private IEnumerator EFXTextColectareUsturoi()
    {
        // After 0.1 s the garlic count pops to yellow, size 85, bold, and 0.5 s later returns to
        // white, 65, normal; overlapping calls each run their own restore.
        yield return new WaitForSeconds(0.1f);
        textUsturoi.color = Color.yellow;
        textUsturoi.fontSize = 85;
        textUsturoi.fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);
        textUsturoi.color = Color.white;
        textUsturoi.fontSize = 65;
        textUsturoi.fontStyle = FontStyle.Normal;
    }
	//---------------------------------------------------------------------------
	public void SaCanteTrompetele()
	{
		SufletJoc.copie.SaCanteMuzica();
	}
	/// <summary>
	/// Invoked 0.5 s after Awake.
	/// </summary>
	public void AlegeOMelodiePentruAcestNivel()
	{
		SufletJoc.copie.PuneOPiesa();
	}
	//-----------------------------------------------
	public void AfiseazaImagineDamage()
	{
		// The damage image stays visible with its tween playing for 2.5 s, then the tween is
		// restarted without playing and the image is hidden.
		imagineDamage.enabled = true;
		imagineDamage.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlay ();

		Invoke ("AscundeImagineDamage", 2.5f);
	}
	private void AscundeImagineDamage()
	{
		imagineDamage.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestart(false);	
		imagineDamage.enabled = false;

	}
    //----------------------------------------------------------------------------------

	public void VladySuparatPrimaData()
	{
		// First failure: shows the game-over text and the fail animation, then switches to
		// pointing right after 1.6 s.
		textGameOver.gameObject.SetActive (true);

		_Vlady.AnimationName = animatieFail;
		Invoke ("VladyArataSpreInvieri", 1.6f);
	}

	public void VladyArataSpreInvieri()
	{
		_Vlady.AnimationName = animatieArataDreapta;
	}

	public void VladyArataInSus()
	{
		// Hides the game-over text while pointing up, then returns to pointing right after 1.5 s.
		_Vlady.AnimationName = animatieArataSus;
		textGameOver.gameObject.SetActive (false);
		Invoke ("VladyArataSpreInvieri", 1.5f);
	}

	public void VladySuparatDeTot()
	{
		textGameOver.gameObject.SetActive (true);
		// Final failure: fail animation and text with no follow-up animation.
		_Vlady.AnimationName = animatieFail;
	}

	public void AvertizeazaJucator()
	{
		// Shown for 2 s; DeclansatorEveniment calls this once per warned enemy.
		imagineAvertisment.gameObject.SetActive (true);
		Invoke ("AscundeAvertismentJucator", 2f);
	}
	private void AscundeAvertismentJucator()
	{
		imagineAvertisment.gameObject.SetActive (false);
	}


	//------------PANOU ARME------------
	//--------------------------------------------------------------------
	public void InteractiunePanouArme(int _indexArma)
	{
		// Indexes 0 to 5 each show only their own icon among icoArmeCurenta[0..5], copy the
		// matching cached stock and save the index under armaActuala. Any other index changes
		// nothing, and lock overlays at 6 to 10 are never touched here.
		switch (_indexArma)
		{
			case 0: 
			{
				icoArmeCurenta[0].gameObject.SetActive(true);
				icoArmeCurenta[1].gameObject.SetActive(false);
				icoArmeCurenta[2].gameObject.SetActive(false);
				icoArmeCurenta[3].gameObject.SetActive(false);
				icoArmeCurenta[4].gameObject.SetActive(false);
                icoArmeCurenta[5].gameObject.SetActive(false);
                // Shows the count cached by the last ActualizeazaTextNumarProiectile call;
                // DeschideRucsac refreshes it first, so the open backpack shows the stock.
                textNumarProiectileCurent.text = nrpu.ToString();

					PlayerPrefs.SetInt("armaActuala" , _indexArma);				
				break;
			}
			case 1: 
			{
				icoArmeCurenta[0].gameObject.SetActive(false);
				icoArmeCurenta[1].gameObject.SetActive(true);
				icoArmeCurenta[2].gameObject.SetActive(false);
				icoArmeCurenta[3].gameObject.SetActive(false);
				icoArmeCurenta[4].gameObject.SetActive(false);
				icoArmeCurenta[5].gameObject.SetActive(false);
                textNumarProiectileCurent.text = nrpt.ToString();

					PlayerPrefs.SetInt("armaActuala" , _indexArma);
				break;

			}
			case 2: 
			{
				icoArmeCurenta[0].gameObject.SetActive(false);
				icoArmeCurenta[1].gameObject.SetActive(false);
				icoArmeCurenta[2].gameObject.SetActive(true);
				icoArmeCurenta[3].gameObject.SetActive(false);
				icoArmeCurenta[4].gameObject.SetActive(false);
				icoArmeCurenta[5].gameObject.SetActive(false);
                textNumarProiectileCurent.text = nrps.ToString();
            
               

					PlayerPrefs.SetInt("armaActuala" , _indexArma);
				break;

			}
			case 3: 
			{
				icoArmeCurenta[0].gameObject.SetActive(false);
				icoArmeCurenta[1].gameObject.SetActive(false);
				icoArmeCurenta[2].gameObject.SetActive(false);
				icoArmeCurenta[3].gameObject.SetActive(true);
				icoArmeCurenta[4].gameObject.SetActive(false);
				icoArmeCurenta[5].gameObject.SetActive(false);
                textNumarProiectileCurent.text = nrpg.ToString();
            
               

					PlayerPrefs.SetInt("armaActuala" , _indexArma);
				break;

			}
			case 4: 
			{
				icoArmeCurenta[0].gameObject.SetActive(false);
				icoArmeCurenta[1].gameObject.SetActive(false);
				icoArmeCurenta[2].gameObject.SetActive(false);
				icoArmeCurenta[3].gameObject.SetActive(false);
				icoArmeCurenta[4].gameObject.SetActive(true);
				icoArmeCurenta[5].gameObject.SetActive(false);
                textNumarProiectileCurent.text = nrpf.ToString();
            


					PlayerPrefs.SetInt("armaActuala" , _indexArma);
				break;

			}
			case 5: 
			{
				icoArmeCurenta[0].gameObject.SetActive(false);
				icoArmeCurenta[1].gameObject.SetActive(false);
				icoArmeCurenta[2].gameObject.SetActive(false);
				icoArmeCurenta[3].gameObject.SetActive(false);
				icoArmeCurenta[4].gameObject.SetActive(false);
				icoArmeCurenta[5].gameObject.SetActive(true);
                textNumarProiectileCurent.text = nrpa.ToString();
            

					PlayerPrefs.SetInt("armaActuala" , _indexArma);
				break;

			}
		}
	}
	//----------------------------------------------------------------
	public void RevinoInJoc()
	{
		// Needs a Pauza component on this same object, as JucatorulEsteInGamePlay does.
		GetComponent<Pauza>().DezactivarePauza();
	}

	//-----------PANOU SUPERPUTERI--------
	public void AfiseazaSuperPutere(int superPutere)
	{
		// Hides every visible icon first so only the requested one shows; an index outside the
		// array throws.
		for (int i = 0; i < icoSuperPuteri.Length; i++) 
		{
			if (icoSuperPuteri [i].gameObject.activeInHierarchy) 
			{
				icoSuperPuteri [i].gameObject.SetActive (false);
			}
		}
		icoSuperPuteri[superPutere].gameObject.SetActive(true);
	}

	public void AscundeIconitaSuperPuteri(int indexSP)
	{
		icoSuperPuteri[indexSP].gameObject.SetActive(false);
	}

	public void AfiseazaEfectSuperPutere(int superPutere)
	{
		// Same pattern for Animators: only the chosen icon's animator is left enabled, and those
		// already inactive are skipped by isActiveAndEnabled.
		for (int i = 0; i < icoSuperPuteri.Length; i++) 
		{
			if (icoSuperPuteri [i].GetComponent<Animator> ().isActiveAndEnabled) 
			{
				icoSuperPuteri [i].GetComponent<Animator> ().enabled = false;
			}
		}
		icoSuperPuteri[superPutere].GetComponent<Animator>().enabled = true;
	}


	private IEnumerator AparitieTextNumeNivel()
	{
		// The start text appears 2 s after the level name is set (3 s after Start), and the panel
		// becomes clickable one second later; clicking it marks the player as in gameplay on
		// Pauza.
		yield return new WaitForSeconds (2);
		textStart.gameObject.SetActive(true);
		yield return new WaitForSeconds (1);
		panouStart.interactable = true;
		panouStart.onClick.AddListener (JucatorulEsteInGamePlay);
	}
	void JucatorulEsteInGamePlay()
	{
		gameObject.GetComponent<Pauza> ().esteJucatorulInGamePlay = true;
	}

	private IEnumerator VerificaArmeDeblocate()
	{ 
		// Each of the five purchase IDs drives button i and overlay icoArmeCurenta[i + 6]. When
		// bought, the button is enabled and the overlay hidden; otherwise the button is disabled
		// and the overlay shown, and clicking it plays the locked-weapon sound.
		yield return new WaitForSeconds(1);

		bool _arma_ESENTA = DBManager.isPurchased ("arma_esenta");
		if (_arma_ESENTA == true) 
		{
			butoaneArme[0].interactable = true;
			icoArmeCurenta[6].gameObject.SetActive(false);
		}
		else 
		{
			butoaneArme[0].interactable  = false;
			icoArmeCurenta[6].gameObject.SetActive(true);
			icoArmeCurenta[6].GetComponent<Button> ().onClick.AddListener (SunetEroareGUI);
		}

		bool _arma_TARUSE = DBManager.isPurchased ("arma_taruse");
		if (_arma_TARUSE == true) 
		{
			butoaneArme[1].interactable = true;
			icoArmeCurenta[7].gameObject.SetActive(false);
		}
		else 
		{
			butoaneArme[1].interactable  = false;
			icoArmeCurenta[7].gameObject.SetActive(true);
			icoArmeCurenta[7].GetComponent<Button> ().onClick.AddListener (SunetEroareGUI);
		}

		bool _arma_ARGINT = DBManager.isPurchased ("arma_argint");
		if (_arma_ARGINT == true) 
		{
			butoaneArme[2].interactable = true;
			icoArmeCurenta[8].gameObject.SetActive(false);
		}
		else 
		{
			butoaneArme[2].interactable = false;
			icoArmeCurenta[8].gameObject.SetActive(true);
			icoArmeCurenta[8].GetComponent<Button> ().onClick.AddListener (SunetEroareGUI);
		}

		bool _arma_FOC = DBManager.isPurchased ("arma_foc");
		if (_arma_FOC == true) 
		{
			butoaneArme[3].interactable = true;
			icoArmeCurenta[9].gameObject.SetActive(false);
		}
		else 
		{
			butoaneArme[3].interactable  = false;
			icoArmeCurenta[9].gameObject.SetActive(true);
			icoArmeCurenta[9].GetComponent<Button> ().onClick.AddListener (SunetEroareGUI);
		}

		bool _arma_APA = DBManager.isPurchased ("arma_apa");
		if (_arma_APA == true) 
		{
			butoaneArme[4].interactable= true;
			icoArmeCurenta[10].gameObject.SetActive(false);
		}
		else 
		{
			butoaneArme[4].interactable = false;
			icoArmeCurenta[10].gameObject.SetActive(true);
			icoArmeCurenta[10].GetComponent<Button> ().onClick.AddListener (SunetEroareGUI);
		}
    }

	

	void SunetEroareGUI()
	{
		// Uses the saved effects volume; full volume until one is saved.
		float volEFXGui = PlayerPrefs.GetFloat("ves", 1);
		SoundPalette.PlaySound ("GUI/Arma_blocata" , volEFXGui , 1 , transform.position);
	}
	//---------------------------------------------------------
	private void TraducereNumeNivel()
	{
		// Splits the level name into its digits and everything else, each kept in order: Castle12
		// gives numar 12 and text Castle, and A1B2 gives 12 and AB.
		string numeNivel = MadLevel.currentLevelName;
		string numar = string.Empty;
		string text = string.Empty;
		foreach (var caracter in numeNivel)
		{
			if (char.IsDigit(caracter)) { numar += caracter; } else { text += caracter; }
		}
		// en-US and unlisted languages keep the English text with the number appended without a
		// space, except Mindscape, which gets a fixed phrase. ro-RO maps the first matching
		// keyword to a Romanian name, a space and the number. A name with no keyword leaves the
		// label unchanged.
		switch (limbaJoc) 
		{
		    case "en-US":
			    if(text.Contains("Castle")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Dungeon")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Cave")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Forest")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Lake")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Cornfield")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Village")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Graveyard")) {textNumeNivel.text = text + numar;}
                if (text.Contains("Mindscape")) { textNumeNivel.text = "Inside Dracula's mind " + numar; }
			    break;
		    case "ro-RO":
				if(text.Contains("Castle")) {textNumeNivel.text = "Castel " + numar;}
                else if (text.Contains("Dungeon")) {textNumeNivel.text = "Temnita " + numar;}
                else if (text.Contains("Cave")) {textNumeNivel.text = "Pestera " + numar;}
                else if (text.Contains("Forest")) {textNumeNivel.text = "Padurea Intunecata " + numar;}
                else if (text.Contains("Lake")) {textNumeNivel.text = "Lacul Rosu " + numar;}
                else if (text.Contains("Cornfield")) {textNumeNivel.text = "Lan porumb " + numar;}
                else if (text.Contains("Village")) {textNumeNivel.text = "Sat " + numar;}
                else if (text.Contains("Graveyard")) {textNumeNivel.text = "Cimitir " + numar;}
                else if (text.Contains("Mindscape")) {textNumeNivel.text = "In mintea lui Dracula " + numar;}
			    break;
		    default:
			    if(text.Contains("Castle")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Dungeon")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Cave")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Forest")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Lake")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Cornfield")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Village")) {textNumeNivel.text = text + numar;}
			    if(text.Contains("Graveyard")) {textNumeNivel.text = text + numar;}
                if (text.Contains("Mindscape")) { textNumeNivel.text = "Inside Dracula's mind " + numar; }
			    break;
		}
		// The start-panel reveal begins only after the name has been set, for every language.
		StartCoroutine (AparitieTextNumeNivel ());
	}
}
//-----------------------------------------
