/*
 * Keeps game-wide state in a singleton that survives scene loads: the chosen language, social
 * flags, projectile and revive counts, per-run counters, power-up durations, unlock flags,
 * background music and localized shop messages. Awake sets up the singleton and the AudioSource.
 * Start reads the saved language, applies it, sets the volume and loads the localized strings. The
 * other methods copy values from SIS.DBManager into these fields, write values into shop UI
 * elements, pick weighted random music or hand out social rewards. Methods that use ml depend on
 * Start having run first.
 */
using UnityEngine;
using System.Collections;
using SmartLocalization;
using UnityEngine.UI;
using System.Collections.Generic;

public class SufletJoc : MonoBehaviour {

	/// <summary>
	/// Fallback language tag, replaced in Start by the saved "limbaJoc" value when that value is
	/// non-empty.
	/// </summary>
	public string limbaPrestabilita = "en-US";

	/// <summary>
	/// Set in Awake to the first instance. A later instance destroys its own GameObject, so this
	/// keeps pointing at the first one.
	/// </summary>
	public static SufletJoc copie = null;

	[HideInInspector]
	public LanguageManager ml;

	/// <summary>
	/// Holds the last value read from PlayerPrefs "limbaJoc". It is an empty string until a
	/// language has been saved.
	/// </summary>
	public string limbaSetata;

	/// <summary>
	/// Of the three connection flags, only ConectatLaTW is written in this class: Start sets it to
	/// true without any check.
	/// </summary>
	public bool ConectatLaFB;
	public bool ConectatLaGP;
	public bool ConectatLaTW;
	/// <summary>
	/// Loaded in Awake from the PlayerPrefs key "operatorTel". It is empty if that key was never
	/// saved.
	/// </summary>
	public string operatrTel;
	public bool setariNotificari;
	/// <summary>
	/// Mirrors PlayerPrefs "apreciazaFB" == 1. Start sets it, and OnLikesLoaded overwrites it.
	/// </summary>
	public bool jucatorulApreciazaFB;

	/// <summary>
	/// Counts are copied from SIS.DBManager by ActualizareInventar and shown in the shop by
	/// AtasareValoriTextProiectile.
	/// </summary>
	[Header("NUMAR PROIECTILE")]

	public int nrProiectileUsturoi;
	public int nrProiectileEsenta;
	public int nrProiectileTaruse;
	public int nrProiectileArgint;
	public int nrProiectileFoc;
	public int nrProiectileApa;

	/// <summary>
	/// Per-run counters that ReseteazaValoriCurente sets back to zero.
	/// </summary>
	[Header("NUMAR COLECTABILE")]

	public int UsturoiCurent;
	public int paginiCurente;
	public int InamiciCurent;
	public int PunctajCurent;
	public float CeasCurent;

	/// <summary>
	/// Filled by CatiInamiciSuntPeAcestNivel.
	/// </summary>
	[Header("NUMAR INAMICI PE NIVEL")]

	public int numarInamiciNivel;

	/// <summary>
	/// The durations are loaded from SIS.DBManager by ActualizeazaSuperPuteri. dubleazaPunctaj is
	/// not written here.
	/// </summary>
	[Header("DURATA SUPER PUTERI")]

	public bool dubleazaPunctaj;
	public int durataScut;
	public int durataMagnet;
	public int durataDublaj;
	public int durataFantoma;
	public int durataVampirism;
	public int durataLuminaSf;

	/// <summary>
	/// SchimbaAbilitateJucator only ever sets these to true, and nothing in this class clears them.
	/// </summary>
	[Header("ABILITATI PERSONAJE")]

	public bool abilitateActivaJack;
	public bool abilitateActivaMichael;
	public bool abilitateActivaEmily;
	public bool abilitateActivaKate;

	[Header("NUMAR INVIERI")]

	public int nrInvieri;

	/// <summary>
	/// When this is null, the three shop helpers look up the "VANZATOARE" object by name on every
	/// call instead.
	/// </summary>
	public MagazinInteractiune  magazinInteractiune;	

	private AudioSource sursaAudio;
	private AudioClip piesa;

	/// <summary>
	/// Cached Text references filled by AtasareValoriTextProiectile. They stay null until it has
	/// run.
	/// </summary>
	private Text _textNP_Usturoi;
	private Text _textNP_Topor;
	private Text _textNP_Sageti;
	private Text _textNP_Argint;
	private Text _textNP_Foc;
	private Text _textNP_Apa;

	[HideInInspector]
	public SufletJucator _sufletJucator;

	/// <summary>
	/// Cleared and rebuilt on each call to CatiInamiciSuntPeAcestNivel.
	/// </summary>
	List<GameObject> listaInamici = new List<GameObject>();

	[Header("RETELE SOCIALIZARE & TEL")]

	public string IDPaginaFacebook = "YOUR_FACEBOOK_PAGE_ID";

	[HideInInspector]
	public bool acestaEsteUnTutorial = false;

	[Header("****************************")]
	public int valAbilitateJack = 3;
	public int valAbilitateKate = 2;

	/// <summary>
	/// VerificaCeCaractereSiArmeSuntDeblocate only ever sets these to true.
	/// </summary>
	[Header("PERSONAJE & INAMICI")]
	public bool moroi;
	public bool ogre;
	public bool oak;
	public bool strigoi;
	public bool scarecrow;
	public bool varcolac;
	public bool solomonar;
	public bool demon;

	[Header("ARME")]
	public bool EsentaDeblocata;
	public bool TaruseDeblocata;
	public bool ArgintDeblocata;
	public bool FocDeblocata;
	public bool ApaDeblocata;

	/// <summary>
	/// Each probabilitate is a relative weight, so the weights need not add up to 1. With weights 3
	/// and 1, the first song is picked about 75% of the time.
	/// </summary>
	[Header("MUZICA JOC")]

	public List<Melodie> melodii = new List<Melodie>();
	public float volum = 1.0f;

	/// <summary>
	/// English defaults that MesajeInFunctieDeLimba overwrites when the saved language is en-US or
	/// ro-RO.
	/// </summary>
	[Header("MESAJE MAGAZIN")]
	public string textUsturoiPrimit = "garlic were added to your balance!";
	public string textInvieriPrimite = "revives were added to your inventory!";
	public string textPachetePrimite = "were added to your inventory!";
	public string textPachetTurist = "Tourist pack";
	public string textPachetExplorator = "Explorer pack";
	public string textInapoiereAchizitii = "Restored transactions!";
	public string textDeblocat = "unlocked!";
	public string textPersonaj = "Character:";
	public string textEroareTranzactie = "Transaction cancelled";
	public string textBaniInsuficienti = "Insufficient funds!";
	public string MSG_CADOU_LIKE_FB = "500 garlic were added to your balance!";
	public string MSG_PACALICI_LIKE_FB = "You'll have to like our fan page first";

	[Header("TEXTE RANK/TITLU MAGAZIN")]
	public string RANK_TURIST = "Tourist";
	public string RANK_SUPRAVETUITOR = "Survivor";
	public string RANK_LUPTATOR = "Fighter";
	public string RANK_VETERAN = "Veteran";
	public string RANK_SLAYER = "Slayer";
	public string RANK_MODEST = "Modest Picker";
	public string RANK_DEDICAT = "Dedicated Worker";
	public string RANK_GURMAND = "Garlic Gourmet";

	public string POSTAT_CU_SUCCES_PE_FB = "Successfully posted to Facebook!";
	public string POSTAT_CU_SUCCES_PE_TW = "Successfully posted to Twitter!";


	void Awake(){

		if (copie == null) 
		{
			copie = this;
		}
		else if (copie != this) 
		{
			Destroy(gameObject);
		}


		// Keeps this object, with its music and state, alive across scene loads.
		DontDestroyOnLoad(gameObject);

		// Every music method uses this AudioSource, so the GameObject must carry one.
		sursaAudio = GetComponent<AudioSource>();

		operatrTel = PlayerPrefs.GetString ("operatorTel");
	}

	/// <summary>
	/// ml is assigned here and nowhere else, so SeteazaLimbaJoc and MesajeInFunctieDeLimba must not
	/// run before Start.
	/// </summary>
	void Start(){

		// Get an instance of the LanguageManager
		ml = LanguageManager.Instance;

		LanguageManager.SetDontDestroyOnLoad ();

		limbaSetata = PlayerPrefs.GetString ("limbaJoc");

		// A saved language wins over the default. SeteazaLimbaJoc then saves whichever was chosen,
		// so "limbaJoc" holds a value afterwards.
		if (!string.IsNullOrEmpty (limbaSetata)) {

			limbaPrestabilita = limbaSetata;

		}
		SeteazaLimbaJoc( limbaPrestabilita );

		// If "vm" was never saved, the music starts at full volume.
		ActualizeazaVolumSuneteSiMuzica ();

		// This runs after SeteazaLimbaJoc because it reads "limbaJoc" back from PlayerPrefs to
		// choose which strings to load.
		MesajeInFunctieDeLimba ();


		if (PlayerPrefs.GetInt ("apreciazaFB") == 1) {
			jucatorulApreciazaFB = true;
		} else {
			jucatorulApreciazaFB = false;
		}

		ConectatLaTW = true;

	} // sfarsit Start

	/// <summary>
	/// Overwrites the local counts with stored player data. Call it before
	/// AtasareValoriTextProiectile so the shop shows the stored values.
	/// </summary>
	public void ActualizareInventar(){
		
		nrProiectileUsturoi = SIS.DBManager.GetPlayerData ("np_usturoi").AsInt;
		nrProiectileEsenta = SIS.DBManager.GetPlayerData ("np_esenta").AsInt;
		nrProiectileTaruse = SIS.DBManager.GetPlayerData ("np_taruse").AsInt;
		nrProiectileArgint = SIS.DBManager.GetPlayerData ("np_argint").AsInt;
		nrProiectileFoc = SIS.DBManager.GetPlayerData ("np_foc").AsInt;
		nrProiectileApa = SIS.DBManager.GetPlayerData ("np_apa").AsInt;
		nrInvieri = SIS.DBManager.GetPlayerData ("invieri").AsInt;
	}

	public void ActualizeazaSuperPuteri()
	{
		durataScut = SIS.DBManager.GetPlayerData ("escut").AsInt;
		durataMagnet = SIS.DBManager.GetPlayerData ("emagnet").AsInt;
		durataDublaj = SIS.DBManager.GetPlayerData ("edublaj").AsInt;
		durataFantoma = SIS.DBManager.GetPlayerData ("efantoma").AsInt;
		durataVampirism = SIS.DBManager.GetPlayerData ("evampirism").AsInt;
		durataLuminaSf = SIS.DBManager.GetPlayerData ("eluminasfanta").AsInt;
	}

	/// <summary>
	/// Run before a level starts so its collectables, kills, score and timer begin at zero.
	/// </summary>
	public void ReseteazaValoriCurente()
	{
		UsturoiCurent = 0;
		paginiCurente = 0;
		InamiciCurent = 0;
		PunctajCurent = 0;
		CeasCurent = 0;
	}

	/**
	 * Adds up the probabilies of each songs.
	 */
	private float SumaGreutati() {
		float sum = 0.0f;
		for (int i = 0; i < melodii.Count; i++) {
			Melodie m = melodii[i];
			sum += m.probabilitate;
		}
		return sum;
	}

	/**
	 * Chooses a song based on its probability.
	 */
	private Melodie AlegeOMelodie(float num) {
		// Walks the cumulative weights. With weights 2, 1, 1 and num 2.5: 2.5 > 2, so num becomes
		// 0.5, and 0.5 <= 1 returns the second song. A num of 0 returns the first song.
		for (int i = 0; i < melodii.Count; i++) {
			Melodie m = melodii[i];
			float w = m.probabilitate;
			if (num <= w) {
				return m;
			}
			num -= w;
		}

		// this shouldn't happen if weights are working.
		return melodii[melodii.Count - 1];
	}

	/// <summary>
	/// Stores the saved volume in volum so PuneOPiesa can apply the same level when it changes the
	/// clip.
	/// </summary>
	public void ActualizeazaVolumSuneteSiMuzica()
	{
		volum = PlayerPrefs.GetFloat ("vm", 1.0f);
		sursaAudio.volume = volum;
	}

	/// <summary>
	/// Only sets the clip; SaCanteMuzica has to be called to start it. The range covers the whole
	/// total weight, so every song with a positive weight can be chosen.
	/// </summary>
	public void PuneOPiesa()
	{
		float n = SumaGreutati ();
		Melodie m = AlegeOMelodie (Random.Range (0.0f, n));
		sursaAudio.volume = volum;
		sursaAudio.clip = m.melodie;
	}

	public void SaCanteMuzica()
	{
		sursaAudio.Play ();
	}

	public void OpresteMuzica()
	{
		sursaAudio.Stop ();
	}

	public void PauzaMuzica()
	{
		sursaAudio.Pause ();
	}

	/// <summary>
	/// UnPause continues from the paused position, whereas Play after Stop starts the clip from the
	/// beginning.
	/// </summary>
	public void ReiaMuzica()
	{
		sursaAudio.UnPause ();
	}

	/// <summary>
	/// Writes each saved upgrade level into the first progress bar of the matching shop item. The
	/// "luminasfLvl" level goes to the item with ID "hollylight".
	/// </summary>
	public void ActulizareValoareBaraUpgradeMagazin()
	{
		int temp_Viata = SIS.DBManager.GetPlayerData ("viataLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("viata").baraUpgrade [0].value = temp_Viata;

		int temp_Scut = SIS.DBManager.GetPlayerData ("scutLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("scut").baraUpgrade [0].value = temp_Scut;

		int temp_Magnet = SIS.DBManager.GetPlayerData ("magnetLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("magnet").baraUpgrade [0].value = temp_Magnet;

		int temp_Dublaj = SIS.DBManager.GetPlayerData ("dublajLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("dublaj").baraUpgrade [0].value = temp_Dublaj;

		int temp_Fantoma = SIS.DBManager.GetPlayerData ("fantomaLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("fantoma").baraUpgrade [0].value = temp_Fantoma;

		int temp_Vampirism = SIS.DBManager.GetPlayerData ("vampirismLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("vampirism").baraUpgrade [0].value = temp_Vampirism;

		int temp_Lumina_Sf = SIS.DBManager.GetPlayerData ("luminasfLvl").AsInt;
		SIS.ShopManager.GetIAPItem ("hollylight").baraUpgrade [0].value = temp_Lumina_Sf;
	}

	/// <summary>
	/// Marks a skin as purchased in SIS when its PlayerPrefs flag is 1. A flag that is 0 or missing
	/// does not undo an earlier purchase.
	/// </summary>
	public void ActulizareSkinuriMagazin()
	{
		if (PlayerPrefs.GetInt("michael") == 1)
		{
			SIS.DBManager.SetToPurchased ("michael");
		}

		if (PlayerPrefs.GetInt("kate") == 1)
		{
			SIS.DBManager.SetToPurchased ("kate");
		}

		if (PlayerPrefs.GetInt("dracula") == 1)
		{
			SIS.DBManager.SetToPurchased ("dracula");
		}
	}

	/// <summary>
	/// Refreshes the references and counts first, then enlarges the chosen counter and turns it
	/// yellow. The coroutine restores it after 1.5 s. An unknown ID changes no text.
	/// </summary>
	public void ActulizareNumarProiectileMagazin(string _idProdus)
	{
		AtasareValoriTextProiectile ();

		switch (_idProdus)
		{
		case "proiectil_usturoi":
			_textNP_Usturoi.resizeTextMaxSize = 60;
			_textNP_Usturoi.color = Color.yellow;
			break;
		case "proiectil_esenta":
			_textNP_Topor.resizeTextMaxSize = 60;
			_textNP_Topor.color = Color.yellow;
			break;
		case "proiectil_taruse":
			_textNP_Sageti.resizeTextMaxSize = 60;
			_textNP_Sageti.color = Color.yellow;
			break;
		case "proiectil_argint":
			_textNP_Argint.resizeTextMaxSize = 60;
			_textNP_Argint.color = Color.yellow;
			break;
		case "proiectil_foc":
			_textNP_Foc.resizeTextMaxSize = 60;
			_textNP_Foc.color = Color.yellow;
			break;
		case "proiectil_apa":
			_textNP_Apa.resizeTextMaxSize = 60;
			_textNP_Apa.color = Color.yellow;
			break;
		}

		StartCoroutine (EfectTextProiectile (_idProdus));
	}

	/// <summary>
	/// After 1.5 s it restores the normal size of 35 and white color, using the references cached
	/// at that moment.
	/// </summary>
	IEnumerator EfectTextProiectile(string idProdus)
	{
		yield return new WaitForSeconds (1.5f);

		switch (idProdus)
		{
		case "proiectil_usturoi":
			_textNP_Usturoi.resizeTextMaxSize = 35;
			_textNP_Usturoi.color = Color.white;
			break;
		case "proiectil_esenta":
			_textNP_Topor.resizeTextMaxSize = 35;
			_textNP_Topor.color = Color.white;
			break;
		case "proiectil_taruse":
			_textNP_Sageti.resizeTextMaxSize = 35;
			_textNP_Sageti.color = Color.white;
			break;
		case "proiectil_argint":
			_textNP_Argint.resizeTextMaxSize = 35;
			_textNP_Argint.color = Color.white;
			break;
		case "proiectil_foc":
			_textNP_Foc.resizeTextMaxSize = 35;
			_textNP_Foc.color = Color.white;
			break;
		case "proiectil_apa":
			_textNP_Apa.resizeTextMaxSize = 35;
			_textNP_Apa.color = Color.white;
			break;
		}
	}

	/// <summary>
	/// Each text shows its count as, for example, "x 12", taken from the current field values
	/// rather than from the database.
	/// </summary>
	public void AtasareValoriTextProiectile()
	{
		_textNP_Usturoi = SIS.ShopManager.GetIAPItem ("proiectil_usturoi").inventar [0];
		_textNP_Usturoi.text = "x " + nrProiectileUsturoi;

		_textNP_Topor = SIS.ShopManager.GetIAPItem ("proiectil_esenta").inventar [0];
		_textNP_Topor.text = "x " + nrProiectileEsenta;

		_textNP_Sageti = SIS.ShopManager.GetIAPItem ("proiectil_taruse").inventar [0];
		_textNP_Sageti.text = "x " + nrProiectileTaruse;

		_textNP_Argint = SIS.ShopManager.GetIAPItem ("proiectil_argint").inventar [0];
		_textNP_Argint.text = "x " + nrProiectileArgint;

		_textNP_Foc = SIS.ShopManager.GetIAPItem ("proiectil_foc").inventar [0];
		_textNP_Foc.text = "x " + nrProiectileFoc;

		_textNP_Apa = SIS.ShopManager.GetIAPItem ("proiectil_apa").inventar [0];
		_textNP_Apa.text = "x " + nrProiectileApa;
	}

	/// <summary>
	/// AnimeazaVanzator, NuSuntUsuroiSuficienti and ArataUnPachetMagazin share this lookup. The
	/// object found by name is not stored, so each call searches again when no reference is
	/// assigned.
	/// </summary>
	public void AnimeazaVanzator()
	{
		if (magazinInteractiune == null) 
		{
			GameObject _automat = GameObject.Find ("VANZATOARE");

			_automat.GetComponent<MagazinInteractiune> ().Achizitionare ();
		} 
		else
		{
			magazinInteractiune.Achizitionare ();
		}
	}

	public void NuSuntUsuroiSuficienti()
	{
		if (magazinInteractiune == null) 
		{
			GameObject _automat = GameObject.Find ("VANZATOARE");

			_automat.GetComponent<MagazinInteractiune> ().UsturoiInsuficient ();
		} 
		else
		{
			magazinInteractiune.UsturoiInsuficient ();
		}
	}

	public void ArataUnPachetMagazin(string numePachetMagazin)
	{
		if (magazinInteractiune == null) 
		{
			GameObject _automat = GameObject.Find ("VANZATOARE");

			_automat.GetComponent<MagazinInteractiune> ().AfiseazaPachet (numePachetMagazin);
		} 
		else
		{
			magazinInteractiune.AfiseazaPachet (numePachetMagazin);
		}
	}

	private void SeteazaLimbaJoc(string limba)
	{
		// The change takes effect and is saved at once, so the next Start loads this language.
		ml.ChangeLanguage(limba);
		PlayerPrefs.SetString ("limbaJoc", limba);
	}

	/// <summary>
	/// Both cases read the same keys from ml, which returns text in its active language. Any other
	/// saved language code leaves the current strings unchanged.
	/// </summary>
	public void MesajeInFunctieDeLimba()
	{
		limbaSetata = PlayerPrefs.GetString ("limbaJoc");

		switch (limbaSetata) 
		{

		case "en-US":

			textUsturoiPrimit = ml.GetTextValue("MSG_MAGAZIN_USTUROI_PRIMIT");
			textInvieriPrimite = ml.GetTextValue("MSG_MAGAZIN_INIVERI_PRIMITE");
			textPachetePrimite = ml.GetTextValue("MSG_MAGAZIN_PACHETE_PRIMITE");
			textPachetTurist = ml.GetTextValue("MSG_MAGAZIN_PACHET_TURIST");
			textPachetExplorator = ml.GetTextValue("MSG_MAGAZIN_PACHET_EXPLORATOR");
			textInapoiereAchizitii = ml.GetTextValue("MSG_MAGAZIN_ACHIZITII_INAPOIATE");
			textDeblocat = ml.GetTextValue("MSG_MAGAZIN_DEBLOCAT");
			textPersonaj = ml.GetTextValue("MSG_MAGAZIN_CARACTER");
			textEroareTranzactie = ml.GetTextValue("MSG_MAGAZIN_EROARE_TRANZACTIE");
			textBaniInsuficienti = ml.GetTextValue("MSG_MAGAZIN_BANI_INSUFICIENTI");
			MSG_CADOU_LIKE_FB = ml.GetTextValue("MSG_MAGAZIN_CADOU_LIKE_FB");
			MSG_PACALICI_LIKE_FB = ml.GetTextValue("MSG_MAGAZIN_PACALICI_LIKE_FB");
			RANK_TURIST = ml.GetTextValue("STATS_RANK_TURIST");
			RANK_SUPRAVETUITOR = ml.GetTextValue("STATS_RANK_SUPRAVETUITOR");
			RANK_LUPTATOR = ml.GetTextValue("STATS_RANK_LUPTATOR");
			RANK_VETERAN = ml.GetTextValue("STATS_RANK_VETERAN");
			RANK_SLAYER = ml.GetTextValue("STATS_RANK_SLAYER");
			RANK_MODEST = ml.GetTextValue("STATS_RANK_MODEST");
			RANK_DEDICAT = ml.GetTextValue("STATS_RANK_DEDICAT");
			RANK_GURMAND = ml.GetTextValue("STATS_RANK_GURMAND");
			POSTAT_CU_SUCCES_PE_FB = ml.GetTextValue ("STS_POSTAT_CU_SUCCES_PE_FB");
			POSTAT_CU_SUCCES_PE_TW = ml.GetTextValue ("STS_POSTAT_CU_SUCCES_PE_TW");

			break;

		case "ro-RO":

			textUsturoiPrimit = ml.GetTextValue("MSG_MAGAZIN_USTUROI_PRIMIT");
			textInvieriPrimite = ml.GetTextValue("MSG_MAGAZIN_INIVERI_PRIMITE");
			textPachetePrimite = ml.GetTextValue("MSG_MAGAZIN_PACHETE_PRIMITE");
			textPachetTurist = ml.GetTextValue("MSG_MAGAZIN_PACHET_TURIST");
			textPachetExplorator = ml.GetTextValue("MSG_MAGAZIN_PACHET_EXPLORATOR");
			textInapoiereAchizitii = ml.GetTextValue("MSG_MAGAZIN_ACHIZITII_INAPOIATE");
			textDeblocat = ml.GetTextValue("MSG_MAGAZIN_DEBLOCAT");
			textPersonaj = ml.GetTextValue("MSG_MAGAZIN_CARACTER");
			textEroareTranzactie = ml.GetTextValue("MSG_MAGAZIN_EROARE_TRANZACTIE");
			textBaniInsuficienti = ml.GetTextValue("MSG_MAGAZIN_BANI_INSUFICIENTI");
			MSG_CADOU_LIKE_FB = ml.GetTextValue("MSG_MAGAZIN_CADOU_LIKE_FB");
			MSG_PACALICI_LIKE_FB = ml.GetTextValue("MSG_MAGAZIN_PACALICI_LIKE_FB");
			RANK_TURIST = ml.GetTextValue("STATS_RANK_TURIST");
			RANK_SUPRAVETUITOR = ml.GetTextValue("STATS_RANK_SUPRAVETUITOR");
			RANK_LUPTATOR = ml.GetTextValue("STATS_RANK_LUPTATOR");
			RANK_VETERAN = ml.GetTextValue("STATS_RANK_VETERAN");
			RANK_SLAYER = ml.GetTextValue("STATS_RANK_SLAYER");
			RANK_MODEST = ml.GetTextValue("STATS_RANK_MODEST");
			RANK_DEDICAT = ml.GetTextValue("STATS_RANK_DEDICAT");
			RANK_GURMAND = ml.GetTextValue("STATS_RANK_GURMAND");
			POSTAT_CU_SUCCES_PE_FB = ml.GetTextValue ("STS_POSTAT_CU_SUCCES_PE_FB");
			POSTAT_CU_SUCCES_PE_TW = ml.GetTextValue ("STS_POSTAT_CU_SUCCES_PE_TW");

			break;
		
		}
	}

	public void OferaRealizareDacaEsteCazul()
	{
		// Requires a RealizariJucator component on the same GameObject.
		GetComponent<RealizariJucator> ().VerificaSiOferaRealizari ();
	}


	/// <summary>
	/// Weapons follow their purchase state. Each character or enemy flag turns on once its
	/// milestone level is completed or unlocked, and is never turned back off here.
	/// </summary>
	public void VerificaCeCaractereSiArmeSuntDeblocate()
	{
		EsentaDeblocata = SIS.DBManager.isPurchased("arma_esenta");
		TaruseDeblocata = SIS.DBManager.isPurchased("arma_taruse");
		ArgintDeblocata = SIS.DBManager.isPurchased("arma_argint");
		FocDeblocata = SIS.DBManager.isPurchased("arma_foc");
		ApaDeblocata = SIS.DBManager.isPurchased("arma_apa");

		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Castle 6") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Castle 6")) 
		{
			moroi = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Dungeon 12") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Dungeon 12")) 
		{
			ogre = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Cave 18") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Cave 18")) 
		{
			oak = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Black Forest 24") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Black Forest 24")) 
		{
			strigoi = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Red Lake 30") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Red Lake 30")) 
		{
			scarecrow = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Cornfield 36") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Cornfield 36")) 
		{
			varcolac = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Village 42") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Village 42")) 
		{
			solomonar = true;
		}
		if (MadLevelManager.MadLevelProfile.IsLevelCompleted ("The Graveyard 48") || !MadLevelManager.MadLevelProfile.IsLevelLocked ("The Graveyard 48")) 
		{
			demon = true;
		}
	}

	public void SchimbaAbilitateJucator(string numeJucator)
	{
		// Names not listed here are ignored.
		switch (numeJucator)
		{
		case "Jack":
			abilitateActivaJack = true;
			break;
		case "Michael":
			abilitateActivaMichael = true;
			break;
		case "Emily":
			abilitateActivaEmily = true;
			break;
		case "Kate":
			abilitateActivaKate = true;
			break;
		}
	}

	//*********** ACTUALIZARI DE PE GOOGLE CLOUD ************

	public void ActualizareDateDePeGoogleCloud()
	{
		// PlayerPrefs "usturoi" replaces the shop balance outright, while "invieri" is added to
		// the stored revive count; a key never saved changes nothing.
		int temp_Usturoi = PlayerPrefs.GetInt ("usturoi");

		if (PlayerPrefs.HasKey ("usturoi")) {

			SIS.DBManager.SetFunds ("usturoi", temp_Usturoi);
		}

		// The keys are not removed after use, so each call adds the saved "invieri" value again.
		int temp_Invieri = PlayerPrefs.GetInt ("invieri");

		if (PlayerPrefs.HasKey ("invieri")) {

			SIS.DBManager.IncrementPlayerData ("invieri", temp_Invieri);
		}
	}

	/// <summary>
	/// FindObjectsOfType returns only active objects, and the name must be exactly "inamic".
	/// Inactive or renamed enemies are not counted.
	/// </summary>
	public void CatiInamiciSuntPeAcestNivel()
	{
		listaInamici.Clear ();

		foreach (GameObject go in FindObjectsOfType<GameObject>())
		{
			if (go.name == "inamic")
			{ 
				listaInamici.Add (go);
			}
		}

		numarInamiciNivel = listaInamici.Count;
	}

	//********************* FB LIKE *************

	public void LikeLaPaginaNoastra()
	{
		// Opens the fan page in a browser without checking anything or granting a reward.
		Application.OpenURL("https://www.facebook.com/example-game-page");
	}

	/// <summary>
	/// If the cached data does not yet show a like, it asks for the likes to be loaded. In both
	/// cases OnLikesLoaded checks again after a fixed 2 s, whether or not the load has finished.
	/// </summary>
	public void VerificaLike()
	{
		bool localUserLikesPage = SA_Singleton<SPFacebook>.Instance.IsUserLikesPage (SA_Singleton<SPFacebook>.Instance.UserId, IDPaginaFacebook); 

		if (localUserLikesPage) {
		} else {
			SA_Singleton<SPFacebook>.Instance.LoadLikes (SA_Singleton<SPFacebook>.Instance.UserId, IDPaginaFacebook);
		}

		Invoke ("OnLikesLoaded", 2.0f);
	}

	/// <summary>
	/// Grants 500 garlic and saves "apreciazaFB" as 1 each time the check finds a like. Otherwise
	/// it saves 0 and shows the "like first" message.
	/// </summary>
	void OnLikesLoaded() {
		bool localUserLikesPage = SA_Singleton<SPFacebook>.Instance.IsUserLikesPage (SA_Singleton<SPFacebook>.Instance.UserId, IDPaginaFacebook); 
		if (localUserLikesPage) {
			jucatorulApreciazaFB = true;
			PlayerPrefs.SetInt ("apreciazaFB", 1);
			SIS.DBManager.IncreaseFunds ("usturoi", 500);
			SIS.ShopManager.ShowMessage (MSG_CADOU_LIKE_FB);
		} else {
			jucatorulApreciazaFB = false;
			PlayerPrefs.SetInt ("apreciazaFB", 0);
			SIS.ShopManager.ShowMessage (MSG_PACALICI_LIKE_FB);
		}
	}

	//**************** TW FOLLOW ****************
	public void RecompensaUrmarireTwitter()
	{
		Application.OpenURL("https://twitter.com/example_game");

		Invoke ("NeUrmarestePeTwitter", 2.0f);
	}

	void NeUrmarestePeTwitter()
	{
		SIS.DBManager.IncreaseFunds ("usturoi", 500);
		// Uses the Facebook gift text as its confirmation message.
		SIS.ShopManager.ShowMessage (MSG_CADOU_LIKE_FB);
	}
}
