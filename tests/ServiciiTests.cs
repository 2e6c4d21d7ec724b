/*
 * Exercises the game's service and effect components, one per test, each built by hand on fresh
 * GameObjects and driven through HostLoop time. Inactiv creates objects switched off so that
 * fields can be assigned before activation runs Awake. Apasa routes a call through a Button's
 * onClick, the way the scene's wiring does. Results are read back from what the host records:
 * social shares, Facebook posts and requests, OneSignal tags, analytics lists, AudioSource
 * one-shots and logs. Helpers such as ButonVideoFinal, CameraInNivel and EfectActiv build a
 * configured component and return the one fact a test compares, so a test can repeat a setup
 * across several cases.
 */
using System.Collections.Generic;
using System.Linq;
using AlvoLia;
using SIS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class ServiciiTests : TestJoc
{
	// An object built inactive, so the inspector's fields can be set before Awake.
	static GameObject Inactiv(string nume)
	{
		GameObject go = new GameObject(nume);
		go.SetActive(false);
		return go;
	}

	// A button whose inspector event calls the handler, clicked.
	static void Apasa(UnityAction handler)
	{
		Button b = new GameObject("Buton").AddComponent<Button>();
		b.onClick.AddListener(handler);
		b.onClick.Invoke();
	}

	[Fact]
	public void CapturaEcran_UmplePrevizualizareaDeschidePanoulSiPosteazaPentru50Usturoi()
	{
		// These counts feed the posted text: 12 and 3 appear in the message.
		PlayerPrefs.SetInt("Usturoi", 12);
		PlayerPrefs.SetInt("InamiciEliminati", 3);
		GameObject panou = Inactiv("PanouDistribuireFB");
		GameObject go = Inactiv("Captura");
		CapturaEcran c = go.AddComponent<CapturaEcran>();
		c.coperta = new GameObject("coperta").AddComponent<RawImage>();
		c.PanouDistribuireFB = panou;
		c.InTimpulJocului = true;
		go.SetActive(true);
		// Funds start at 100, so the +50 reward for posting shows up as 150.
		DBManager.SetFunds("usturoi", 100);

		Apasa(c.PostareScreehShotFB);
		// One step lets the end-of-frame capture fill coperta with a texture as wide as the
		// screen.
		HostLoop.Step();
		Assert.Equal(Screen.width, c.coperta.texture.width);
		// The share panel opens between 0.9 s and 1.05 s after the click.
		HostLoop.Run(0.9f);
		Assert.False(panou.activeSelf);
		HostLoop.Run(0.15f);
		Assert.True(panou.activeSelf);

		Apasa(c.DistribuiePunctajPeFacebook);
		Assert.Equal("I collected 12 garlic and killed 3 vampires, can you beat my score?", SPFacebook.Instance.Posts.Single());
		// Posting adds 50 garlic to the "usturoi" funds and closes the panel.
		Assert.Equal(150, DBManager.GetFunds("usturoi"));
		Assert.False(panou.activeSelf);
	}

	[Fact]
	public void ScreenshotsShare_PartajeazaCapturaSauCopertaSiTrimiteInvitatia()
	{
		ScreenshotsShare ss = new GameObject("Meniu").AddComponent<ScreenshotsShare>();
		// The cover texture is what PostareScreehShotFB posts, after the frame ends.
		ss.shareCoperta = new Texture2D(8, 8);
		Apasa(ss.ShareScreehshot);
		Apasa(ss.PostareScreehShotFB);
		Assert.Empty(AndroidSocialGate.Shares); // the capture waits for the end of the frame
		HostLoop.Step();
		Assert.Equal("Escape from Transylvania", SPFacebook.Instance.Posts.Single());

		Apasa(ss.GoogleShare);
		Apasa(ss.TwitterShare);
		Apasa(ss.invitaPrieteni);
		// Each share entry has three fields joined by '|'. The screenshot share leaves the third
		// field empty, while the Google and Twitter shares fill it.
		Assert.Equal(new[] {
			"Your's Escape from Transylvania Statistics|Escape from Transylvania Statistics|",
			"Escape from Transylvania|The most captivating game of 2014|com.google.android.apps.plus",
			"Escape from Transylvania|The most captivating game of 2014|twi" }, AndroidSocialGate.Shares);
		Assert.Equal("Come play this great game!", SPFacebook.Instance.AppRequests.Single());
	}

	// The end screen's video button, shown or hidden before its Awake; its state after Awake.
	static bool ButonVideoFinal(bool vizibilInainte)
	{
		// SufletJoc is created only once, because SufletJoc_LaStart shows that a second copy is
		// destroyed.
		if (SufletJoc.copie == null)
		{
			GameObject suflet = new GameObject("SufletJoc");
			suflet.AddComponent<AudioSource>();
			suflet.AddComponent<SufletJoc>();
		}
		GameObject go = Inactiv("FinalNivel");
		FinalNivel f = go.AddComponent<FinalNivel>();
		f.butonDistribuieEP = new GameObject("btn_EP").AddComponent<Button>();
		f.butonDistribuieEP.gameObject.SetActive(vizibilInainte);
		go.SetActive(true);
		// Returns the button's visibility after Awake. The replay test shows it visible with no
		// choice saved or with video on, and hidden with video off, whatever its state was before.
		return f.butonDistribuieEP.gameObject.activeSelf;
	}

	[Fact]
	public void Reluari_AlegereaDinSetariPornesteSauOpresteInregistrarea()
	{
		// img_rec is never handed to the component, yet its visibility follows the saved choice,
		// so it has to exist before each InregistrareReluari is added.
		GameObject rec = new GameObject("img_rec");
		rec.AddComponent<RawImage>();

		// With no "Reluare" key saved, nothing records, the icon stays on and the video button is
		// kept.
		new GameObject("Nivel").AddComponent<InregistrareReluari>();
		Assert.False(Everyplay.IsRecording);
		Assert.True(rec.activeSelf);
		Assert.True(ButonVideoFinal(true));

		PlayerPrefs.SetString("Reluare", "videoActiv");
		new GameObject("Nivel").AddComponent<InregistrareReluari>();
		Assert.True(Everyplay.IsRecording);
		Assert.True(Everyplay.SingleCoreDevicesDisabled);
		Assert.True(rec.activeSelf);
		Assert.True(ButonVideoFinal(false));

		PlayerPrefs.SetString("Reluare", "videoOprit");
		new GameObject("Nivel").AddComponent<InregistrareReluari>();
		Assert.False(Everyplay.IsRecording);
		// The count of 1 comes from the "videoActiv" instance; turning video off stops the
		// recording without adding another.
		Assert.Equal(1, Everyplay.Recordings);
		Assert.False(rec.activeSelf);
		Assert.False(ButonVideoFinal(true));
	}

	[Fact]
	public void OneSignal_PornesteNotificarileCitesteOperatorulSiPastreazaReducerea()
	{
		// Set before the component is added, since the operator is read about two seconds after
		// set-up.
		HostLoop.SimOperator = "22610";
		SistemOneSignal os = new GameObject("OneSignal").AddComponent<SistemOneSignal>();
		os.eticheta = "operator";
		// Messaging starts between 0.9 s and 1.1 s, and the operator tag is sent between 2.8 s and
		// 3.2 s.
		HostLoop.Run(0.9f);
		Assert.False(GoogleCloudMessageService.Instance.IsInited);
		HostLoop.Run(0.2f);
		Assert.True(GoogleCloudMessageService.Instance.IsInited);
		HostLoop.Run(1.7f);
		Assert.Empty(OneSignal.Tags);
		HostLoop.Run(0.4f);
		Assert.Equal(new[] { "operator=Orange" }, OneSignal.Tags);
		Assert.Equal("ORANGE", PlayerPrefs.GetString("operatorTel"));
		os.DeUndeEsteJucatorul();
		Assert.Equal("ROMANIA", os.taraJucator);

		// A notification without a "discount" entry leaves "reducerii" unset; with one, that key
		// name is stored.
		GoogleCloudMessageService.Instance.HostReceiveNotification("Bonus", new Dictionary<string, object> { { "bonusCredits", "5" } }, true);
		Assert.False(PlayerPrefs.HasKey("reducerii"));
		GoogleCloudMessageService.Instance.HostReceiveNotification("-20%", new Dictionary<string, object> { { "discount", "20" } }, true);
		Assert.Equal("discount", PlayerPrefs.GetString("reducerii"));
	}

	[Fact]
	public void OneSignal_FiecareCodDeOperatorAreEtichetaSiTaraLui()
	{
		SistemOneSignal os = new GameObject("OneSignal").AddComponent<SistemOneSignal>();
		os.eticheta = "op";
		// Each case gives a SIM code, the expected tag, the stored operator name and the country.
		// An empty code maps to the unknown operator and to "STRAIN".
		var cazuri = new[] {
			("22603", "op=Telekom", "TELEKOM", "ROMANIA"), ("22606", "op=Telekom", "TELEKOM", "ROMANIA"),
			("22601", "op=Vodafone", "VODAFONE", "ROMANIA"), ("22605", "op=DigiMobil", "DIGI", "ROMANIA"),
			("", "op=Necunoscut", "NECUNOSCUT", "STRAIN") };
		foreach (var (cod, eticheta, pref, tara) in cazuri)
		{
			HostLoop.SimOperator = cod;
			os.gameObject.SendMessage("OperatorSIM"); // what the Invoke two seconds after the set-up calls
			Assert.Equal(eticheta, OneSignal.Tags.Last());
			Assert.Equal(pref, PlayerPrefs.GetString("operatorTel"));
			os.DeUndeEsteJucatorul();
			Assert.Equal(tara, os.taraJucator);
		}
		// a foreign code sends no tag and keeps the stored operator, and the player is abroad, after the SIM check too
		HostLoop.SimOperator = "310260";
		os.gameObject.SendMessage("OperatorSIM");
		os.VerificaSIM();
		os.DeUndeEsteJucatorul();
		// Five tags, one per loop case, none for the foreign code.
		Assert.Equal(5, OneSignal.Tags.Count);
		Assert.Equal("NECUNOSCUT", PlayerPrefs.GetString("operatorTel"));
		Assert.Equal("STRAIN", os.taraJucator);
	}

	[Fact]
	public void Analytics_TrimiteEcranulTimpulSiAchizitiaCuNivelulSiOperatorul()
	{
		HostLoop.Run(3f); // time spent before the level does not count
		HostLoop.LoadLevelNow("The Red Lake 25");
		PlayerPrefs.SetString("operatorTel", "ORANGE");
		GameObject suflet = new GameObject("SufletJoc");
		suflet.AddComponent<AudioSource>();
		suflet.AddComponent<SufletJoc>();
		StatisticaGAnalytics s = new GameObject("Statistica").AddComponent<StatisticaGAnalytics>();
		// 2.5 s spent in the level is reported as "=2" on the level name.
		HostLoop.Run(2.5f);

		s.TrimiteEcranAccesat("Magazin");
		s.TrimiteTimpPetrecutInNivel();
		s.EvenimentAnalytics("achizitie");
		AndroidGoogleAnalytics ga = AndroidGoogleAnalytics.Instance;
		Assert.Equal(new[] { "Magazin" }, ga.Views);
		Assert.Equal(new[] { "The Red Lake 25=2" }, ga.Timings);
		// The event carries the stored operator, then the action, then "usturoi".
		Assert.Equal(new[] { "ORANGE|achizitionat|usturoi" }, ga.Events);
	}

	[Fact]
	public void Retea_WifiDupaAdresaSiDateMobileDupaPing()
	{
		GameObject go = Inactiv("Pauza");
		VerificareConexiuneInternet v = go.AddComponent<VerificareConexiuneInternet>();
		v.adresaPing = "127.0.0.1";
		go.SetActive(true);

		AndroidNativeUtility.Instance.HostNetworkInfo.IpAddress = "0.0.0.0";
		v.VerificaConexiuneInternet();
		HostLoop.Run(0.2f);
		Assert.False(v.esteInternetWIFI);
		Assert.True(v.esteInternetCartela);

		AndroidNativeUtility.Instance.HostNetworkInfo.IpAddress = "192.168.1.7";
		v.VerificaConexiuneInternet();
		HostLoop.Run(0.2f);
		Assert.True(v.esteInternetWIFI);
	}

	[Fact]
	public void StartUP_VerificareaReteleiRaspundeODataPeCerere()
	{
		GameObject go = Inactiv("StartUP");
		StartUP_Joc s = go.AddComponent<StartUP_Joc>();
		s.textVersiuneJoc = new GameObject("txt_versiune").AddComponent<Text>();
		s.textAfisareLog = new GameObject("txt_log").AddComponent<Text>();
		go.SetActive(true);

		AndroidNativeUtility.Instance.HostNetworkInfo.IpAddress = "0.0.0.0";
		// Each LoadNetworkInfo call logs one result, and the filter keeps their order.
		s.LoadNetworkInfo();
		HostLoop.Step();
		AndroidNativeUtility.Instance.HostNetworkInfo.IpAddress = "10.0.0.2";
		s.LoadNetworkInfo();
		HostLoop.Step();
		Assert.Equal(new[] { "Log: <<<LIPSA INTERNET!", "Log: <<<ESTE INTERNET!" },
			HostLoop.Logs.Where(l => l.Contains("INTERNET!")));
	}

	// The level's camera with its four background effects (all shown in the scene) after its first frame.
	static CameraJucator CameraInNivel(string nivel)
	{
		HostLoop.LoadLevelNow(nivel);
		Transform erou = new GameObject("Erou").transform;
		// The camera keeps a fixed offset from the hero: (10,2,0) gives (17,4,-30), and (25,6,0)
		// gives (32,4,-30). X follows at +7, while y stays 4 and z stays -30 in both cases.
		erou.position = new Vector3(10, 2, 0);
		GameObject go = Inactiv("Main Camera");
		go.AddComponent<Camera>();
		CameraJucator c = go.AddComponent<CameraJucator>();
		c.jucator = erou;
		c.efxPrestabilit = new GameObject("efxPrestabilit");
		c.efxPadure = new GameObject("efxPadure");
		c.efxLac = new GameObject("efxLac");
		c.efxPorumb = new GameObject("efxPorumb");
		go.SetActive(true);
		HostLoop.Step();
		return c;
	}

	static string EfectActiv(CameraJucator c)
	{
		// Joins the names of every active effect, so having two active at once would fail the
		// comparison.
		return string.Join(",", new[] { c.efxPrestabilit, c.efxPadure, c.efxLac, c.efxPorumb }.Where(e => e.activeSelf).Select(e => e.name));
	}

	[Fact]
	public void Camera_UrmaresteEroulSiPornesteEfectulCapitolului()
	{
		CameraJucator c = CameraInNivel("The Black Forest 19");
		Assert.Equal(new Vector3(17, 4, -30), c.transform.position);
		Assert.Equal("efxPadure", EfectActiv(c));

		c.jucator.position = new Vector3(25, 6, 0);
		HostLoop.Step();
		Assert.Equal(new Vector3(32, 4, -30), c.transform.position);
	}

	[Fact]
	public void Camera_EfectulDeFundalPeCapitole()
	{
		// The effect is chosen from the level name: lake levels use efxLac, cornfield levels use
		// efxPorumb, and the castle falls back to efxPrestabilit.
		Assert.Equal("efxLac", EfectActiv(CameraInNivel("The Red Lake 25")));
		Assert.Equal("efxPorumb", EfectActiv(CameraInNivel("The Cornfield 36")));
		Assert.Equal("efxPrestabilit", EfectActiv(CameraInNivel("The Castle 1")));
	}

	[Fact]
	public void Camera_CutremurulOZgaltaieSiOPuneLaLocIarZoomulUrmeazaInaltimea()
	{
		GameObject rig = new GameObject("Rig");
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.SetParent(rig.transform);
		cam.AddComponent<Camera>();
		cam.AddComponent<CutremurCamera>().durata = 0.2f;
		// "q" starts a shake lasting durata, 0.2 s. Midway the camera is off-centre; by 0.25 s it
		// is back at the local origin.
		HostLoop.PressKey("q");
		HostLoop.Run(0.1f);
		Assert.NotEqual(Vector3.zero, cam.transform.localPosition);
		HostLoop.Run(0.15f);
		Assert.Equal(Vector3.zero, cam.transform.localPosition);

		GameObject erou = new GameObject("Erou");
		erou.transform.position = new Vector3(0, 1.8f, 0);
		Camera_Zoom z = cam.AddComponent<Camera_Zoom>();
		z._camera = cam.GetComponent<Camera>();
		z._player = erou;
		z.speed = 0.1f;
		// Three seconds at speed 0.1 let the size settle: height 1.8 gives 6.8, 9 gives 7.5, and
		// -3 gives 5.5.
		foreach (var (y, marime) in new[] { (1.8f, 6.8f), (9f, 7.5f), (-3f, 5.5f) })
		{
			erou.transform.position = new Vector3(0, y, 0);
			HostLoop.Run(3f);
			Assert.Equal(marime, z._camera.orthographicSize, 3);
		}
	}

	[Fact]
	public void FPS_RataPeJumatateDeSecundaInBenziDeCuloare()
	{
		Text text = new GameObject("txt_FPS").AddComponent<Text>();
		text.gameObject.AddComponent<CalculFPS>();
		// Two seconds of default steps read as 60 FPS, in the green band.
		HostLoop.Run(2f);
		Assert.Equal("60.00 FPS\n excelent", text.text);
		Assert.Equal(Color.green, text.color);

		foreach (var (cadru, banda, culoare) in new[] { (0.05f, "binisor", Color.yellow), (0.1f, "foarte rau", Color.red) })
		{
			for (int i = 0; i < 20; i++)
				HostLoop.Step(cadru); // a slow device: fewer frames per half second of real time
			// The expected rate is 0.5 / cadru * 2: 0.05 s frames give 20.00 in yellow, and 0.1 s
			// frames give 10.00 in red. The 20 steps span 1 s or 2 s, more than one half-second
			// window.
			Assert.Equal((0.5f / cadru * 2).ToString("F2") + " FPS\n " + banda, text.text);
			Assert.Equal(culoare, text.color);
		}
	}

	[Fact]
	public void Sunete_OInstantaPesteScene_EfecteleLaVolumulSalvat_ButonulCuSunet()
	{
		// The effects volume is read both by EfecteSonore and by the button sound.
		PlayerPrefs.SetFloat("ves", 0.4f);
		GameObject go = Inactiv("EfecteSonore");
		EfecteSonore es = go.AddComponent<EfecteSonore>();
		es.eSUsturoi = new AudioClip("usturoi", 0.5f);
		es.eSScut = new AudioClip("scut", 5f);
		es.eSMagnet = new AudioClip("magnet", 5f);
		go.SetActive(true);
		HostLoop.LoadLevelNow("The Castle 1");
		// A copy added after a level load is destroyed, and the first one survives the scene
		// change.
		EfecteSonore dublura = new GameObject("EfecteSonore").AddComponent<EfecteSonore>();
		HostLoop.Step();
		Assert.True(dublura == null);
		Assert.Same(es, EfecteSonore.instant);

		AudioSource sursa = go.GetComponent<AudioSource>();
		// Short sounds play as one-shots at the saved volume. The "sp" sounds replace the looping
		// clip, so magnet replaces shield, and OpresteEfectSonor stops it and clears the clip.
		es.Sunet("sUsturoi");
		Assert.Same(es.eSUsturoi, sursa.oneShots.Single());
		Assert.Equal(0.4f, sursa.oneShotVolumes.Single());
		es.Sunet("spScut");
		es.Sunet("spMagnet");
		Assert.Same(es.eSMagnet, sursa.clip);
		Assert.True(sursa.isPlaying);
		es.OpresteEfectSonor();
		Assert.False(sursa.isPlaying);
		Assert.Null(sursa.clip);

		SoundPalette.Register("UI", new AudioClip("click", 0.2f));
		GameObject buton = Inactiv("btn_Play");
		buton.AddComponent<Button>();
		// numeSunet names a palette group and a clip, which are registered under "UI" above.
		buton.AddComponent<EfectSonor>().numeSunet = "UI/click";
		// Its panel opened twice: one click, one sound.
		buton.SetActive(true);
		buton.SetActive(false);
		buton.SetActive(true);
		buton.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(0.4f, SoundPalette.Played.Single().volume);

		// no effects volume saved yet: effects and clicks play at full volume
		HostLoop.Reset();
		SoundPalette.Register("UI", new AudioClip("click", 0.2f));
		sursa = new GameObject("EfecteSonore").AddComponent<EfecteSonore>().GetComponent<AudioSource>();
		EfecteSonore.instant.Sunet("sUsturoi");
		buton = new GameObject("btn_Play");
		buton.AddComponent<Button>();
		buton.AddComponent<EfectSonor>().numeSunet = "UI/click";
		buton.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(1f, sursa.oneShotVolumes.Single());
		Assert.Equal(1f, SoundPalette.Played.Single().volume);
	}

	[Fact]
	public void EfecteText_ConturulSauAlfaOscileazaIarInventarulClipeste()
	{
		GameObject contur = Inactiv("txt_Titlu");
		contur.AddComponent<Text>();
		contur.AddComponent<Outline>();
		EfectTextTranzitie ec = contur.AddComponent<EfectTextTranzitie>();
		ec._efecte = EfectTextTranzitie.Efecte.TranzitieContur;
		ec.durataEfect = 2f;
		ec.culoareText = Color.red;
		ec.culoareContur = Color.black;
		ec.pornit = true;
		contur.SetActive(true);
		GameObject culoare = Inactiv("txt_Sfat");
		Text tc = culoare.AddComponent<Text>();
		tc.color = new Color(1, 0.5f, 0, 1);
		culoare.AddComponent<Outline>();
		EfectTextTranzitie ecul = culoare.AddComponent<EfectTextTranzitie>();
		ecul._efecte = EfectTextTranzitie.Efecte.TranzitieCuloare;
		ecul.durataEfect = 2f;
		ecul.pornit = true;
		culoare.SetActive(true);

		// At 0.55 s of a 2 s effect, the outline alpha and the colour alpha are near 0.25, and
		// near 0.5 at 1.05 s. The text colour and the green channel stay unchanged.
		HostLoop.Run(0.55f);
		Assert.Equal(Color.red, contur.GetComponent<Text>().color);
		Assert.InRange(contur.GetComponent<Outline>().effectColor.a, 0.24f, 0.27f);
		Assert.InRange(tc.color.a, 0.24f, 0.27f);
		Assert.Equal(0.5f, tc.color.g);
		HostLoop.Run(0.5f);
		Assert.InRange(contur.GetComponent<Outline>().effectColor.a, 0.49f, 0.52f);
		culoare.SetActive(false);
		HostLoop.Run(1f);
		Assert.InRange(tc.color.a, 0.49f, 0.52f); // stopped while disabled

		Text inventar = new GameObject("txt_USTUROI").AddComponent<Text>();
		inventar.text = "5";
		inventar.color = Color.yellow;
		GameObject ico = new GameObject("ico_USTUROI");
		// The component is not given the text or the icon, so both are created before its first
		// step.
		EfectTextInventar ei = new GameObject("Magazin").AddComponent<EfectTextInventar>();
		HostLoop.Step();
		// The flash turns the text white and scales the icon to 1.1, and both return after about
		// one second. A count of "0" turns the text red.
		ei.EfectInventar();
		Assert.Equal(Color.white, inventar.color);
		Assert.Equal(new Vector3(1.1f, 1.1f, 0), ico.transform.localScale);
		HostLoop.Run(1.05f);
		Assert.Equal(Color.yellow, inventar.color);
		Assert.Equal(new Vector3(1, 1, 0), ico.transform.localScale);
		inventar.text = "0";
		ei.EfectInventar();
		Assert.Equal(Color.red, inventar.color);
	}

	[Fact]
	public void Timp_VitezaJoculuiLaStartSiParticuleleMergCuTimpulOprit()
	{
		// The scale is applied at start, so one real second advances game time by about 0.5 s.
		new GameObject("Incetinire").AddComponent<SeteazaTimeScale>().vitezaTimp = 0.5f;
		HostLoop.Run(1f);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.InRange(Time.time, 0.49f, 0.52f);

		new GameObject("Oprire").AddComponent<SeteazaTimeScale>().vitezaTimp = 0f;
		HostLoop.Step();
		// With the time scale at 0, game time stays frozen while the particles advance by about
		// one second of real time.
		ParticleSystem ps = new GameObject("Scantei").AddComponent<SimulareParticuleTimpOprit>().GetComponent<ParticleSystem>();
		float oprit = Time.time;
		HostLoop.Run(1f);
		Assert.Equal(oprit, Time.time);
		Assert.InRange(ps.time, 0.98f, 1.02f);
	}
}
