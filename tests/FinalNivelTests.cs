/*
 * Builds the level exit, end screen, tutorial, cutscene and cinematic trigger from bare
 * GameObjects around a SufletJoc that holds the run's counters and plays looping music. The tests
 * then send trigger messages, click buttons, call animation events and advance HostLoop time. They
 * assert on saved progress (MadLevelProfile stars and locks, PlayerPrefs totals, DBManager funds
 * and data), which objects are active, the music, Vlady's animation and the level that gets
 * loaded. Suflet must run before anything that reads SufletJoc.copie. Most builders keep their
 * objects inactive until every field is wired. The timings asserted are windows: a state is
 * checked just before and just after an expected moment.
 */
using System;
using System.Linq;
using Tip = SistemPrezentare.tipCinematic;
using AlvoLia;
using InControl;
using MadLevelManager;
using SIS;
using TutorialEscapeFromTransylvania;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Level end (NivelFinalizat), end screen (FinalNivel), tutorial, cutscenes and the cinematic trigger.
public class FinalNivelTests : TestJoc
{
	/// <summary>
	/// The level that most tests load. Its successor is expected to be "The Castle 4".
	/// </summary>
	const string Nivel = "The Castle 3";

	/// <summary>
	/// Objects created inactive are how the tests tell hidden parts from shown ones.
	/// </summary>
	static GameObject Go(string n, bool activ = true) { GameObject g = new GameObject(n); g.SetActive(activ); return g; }
	static T Cu<T>(string n, bool activ = true) where T : Component { return Go(n, activ).AddComponent<T>(); }
	static bool Activ(Component c) { return c.gameObject.activeSelf; }
	static void R(float s) { HostLoop.Run(s); }
	/// <summary>
	/// Garlic is counted as the DBManager fund "usturoi", which the end screen and gifts add to.
	/// </summary>
	static int Usturoi() { return DBManager.GetFunds("usturoi"); }
	static bool Muzica() { return SufletJoc.copie.GetComponent<AudioSource>().isPlaying; }
	static float Volum() { return SufletJoc.copie.GetComponent<AudioSource>().volume; }

	// The persistent game soul playing its music, with the run's counters.
	static SufletJoc Suflet(int usturoi = 0, int pagini = 0, int inamici = 0, int punctaj = 0)
	{
		// The "vm" preference is stored before the soul is created.
		PlayerPrefs.SetFloat("vm", 1f);
		GameObject g = new GameObject("_Suflet_");
		AudioSource muzica = g.AddComponent<AudioSource>();
		// A 600 s looping clip is still playing whenever a test checks it, so a stopped source can
		// only mean the code under test stopped it.
		muzica.clip = new AudioClip("melodie", 600f);
		muzica.loop = true;
		SufletJoc s = g.AddComponent<SufletJoc>();
		g.AddComponent<RealizariJucator>();
		// CeasCurent of 30 is the time that the exit later saves as "TimpJocTotal".
		s.UsturoiCurent = usturoi; s.paginiCurente = pagini; s.InamiciCurent = inamici; s.PunctajCurent = punctaj; s.CeasCurent = 30f;
		muzica.Play();
		return s;
	}

	// The hero: root tagged Player with its collider, and the child collider the cinematic looks for.
	static GunmanInput Erou()
	{
		// The hero stays inactive until both colliders and both components exist.
		GameObject g = Go("_Jucator", false);
		g.tag = "Player";
		g.AddComponent<Rigidbody2D>();
		// The root's own collider is the one that GetComponent<Collider2D>() on the hero returns.
		g.AddComponent<BoxCollider2D>();
		GunmanController c = g.AddComponent<GunmanController>();
		GunmanInput input = g.AddComponent<GunmanInput>();
		// The child collider named "ColliderJucator" is the only one that starts a cinematic. It
		// is also the controller's primary collider.
		GameObject col = new GameObject("ColliderJucator");
		col.transform.SetParent(g.transform);
		c.primaryCollider = col.AddComponent<BoxCollider2D>();
		g.SetActive(true);
		return input;
	}

	/// <summary>
	/// The exit has a trigger collider and a congratulation sound. It holds three GUIs with the
	/// final one inactive, Vlady with four reaction animations, and a following camera with four
	/// effect objects.
	/// </summary>
	static NivelFinalizat Iesire(GunmanInput erou)
	{
		GameObject g = new GameObject("NivelFinalizat");
		g.AddComponent<AudioSource>();
		g.AddComponent<BoxCollider2D>().isTrigger = true;
		NivelFinalizat n = g.AddComponent<NivelFinalizat>();
		n.Jucator = erou.gameObject;
		n.sunetFelicitari = new AudioClip("felicitari", 1f);
		n._guiJucator = Go("_GUI_JUCATOR"); n._guiControl = Go("_GUI_CONTROL"); n._guiFinal = Go("_GUI_FINAL", false);
		n._Vlady = Cu<SkeletonAnimation>("Vlady");
		n.animatieArataSpreStanga = "arata"; n.animatieSuparat = "suparat"; n.animatieNeutru = "neutru"; n.animatieFericit = "fericit";
		CameraJucator cam = Cu<CameraJucator>("Camera");
		cam.jucator = erou.transform;
		cam.efxPrestabilit = Go("efx"); cam.efxPadure = Go("padure"); cam.efxLac = Go("lac"); cam.efxPorumb = Go("porumb");
		n.cameraP = cam.gameObject;
		return n;
	}

	/// <summary>
	/// Name of Vlady's current animation on track 1, where the exit plays his reactions.
	/// </summary>
	static string Vlady(NivelFinalizat n) { return n._Vlady.state.GetCurrent(1).Animation.Name; }

	// The end GUI with its random gift panel (one gift: 5 garlic).
	static FinalNivel EcranFinal()
	{
		GameObject g = Go("_GUI_FINAL", false);
		g.AddComponent<AudioSource>();
		SistemCadouAleatoriu cadou = g.AddComponent<SistemCadouAleatoriu>();
		cadou.panouCadou = Go("_CadouriAleatoriu", false);
		cadou.textValoareCadou = Cu<Text>("TextValoareCadou");
		cadou.cadouri.Add(new SistemCadouAleatoriu.Cadou { numeCadou = "UsturoiBani", referintaCadou = Go("icoUsturoi"), valoareMinima = 5, valoareMaxima = 6 });
		FinalNivel f = g.AddComponent<FinalNivel>();
		f.textUsturoiColectat = Cu<Text>("u"); f.textPaginiColectate = Cu<Text>("p"); f.textInamiciEliminati = Cu<Text>("i"); f.textPunctajTotal = Cu<Text>("t");
		// Three stars start hidden, and the number of pages decides how many are shown.
		f.Stele = new[] { Go("stea1", false), Go("stea2", false), Go("stea3", false) };
		f.butonDistribuieEP = Cu<Button>("EP", false); f.butonDistribuieFB = Cu<Button>("FB", false);
		f.btnAcasa = Go("Acasa", false); f.btnRestart = Go("Restart", false); f.btnSelectieNivele = Go("Nivele", false);
		f.bonusKate = Cu<Animator>("Kate", false).gameObject;
		f.panouInventar = Cu<Animator>("Inventar", false).gameObject;
		f.usturoiInventar = Cu<Text>("usturoiInventar");
		f.efectUsturoiInventar = Go("efect", false);
		f.panouObiecteDeblocate = Go("Deblocari", false);
		f.icoAlbNegre = new Image[5]; f.icoColor = new Image[5];
		for (int i = 0; i < 5; i++) { f.icoAlbNegre[i] = Cu<Image>("gri" + i, false); f.icoColor[i] = Cu<Image>("color" + i, false); }
		f.textDeblocare = Cu<Text>("deblocat", false);
		f.PanouDistribuireFB = Go("PanouFB", false);
		g.SetActive(true);
		return f;
	}

	// An end-screen button: the music stops and the level loads.
	static void Paraseste(Action buton, string nivel)
	{
		Assert.True(Muzica());
		buton();
		HostLoop.Step();
		Assert.Equal(nivel, Application.loadedLevelName);
		Assert.False(Muzica());
	}

	[Fact]
	public void IesireaDinNivel_SalveazaSteleTotaluri_SiSchimbaGuiurile()
	{
		HostLoop.LoadLevelNow(Nivel);
		Suflet(40, 2, 7, 2500);
		PlayerPrefs.SetInt("UsturoiTotal", 100);
		GunmanInput erou = Erou();
		NivelFinalizat n = Iesire(erou);
		HostLoop.Step();

		// The second message reaches the same exit while it is already finished, so it must not
		// add to the totals or play the sound again.
		n.gameObject.SendMessage("OnTriggerEnter2D", erou.GetComponent<Collider2D>());
		// The hero's second collider in the same exit adds nothing again.
		n.gameObject.SendMessage("OnTriggerEnter2D", erou.transform.Find("ColliderJucator").GetComponent<Collider2D>());
		// Two pages earn star_2 but not star_3, and the level ends completed and unlocked.
		Assert.True(MadLevelProfile.GetLevelBoolean(Nivel, "star_2") && MadLevelProfile.IsLevelCompleted(Nivel));
		Assert.False(MadLevelProfile.GetLevelBoolean(Nivel, "star_3") || MadLevelProfile.IsLevelLocked(Nivel));
		// Stored totals add the run's counters: garlic 100 + 40 = 140, and the others 0 + run
		// values.
		Assert.Equal(new[] { 140, 2, 7, 2500 }, new[] { "UsturoiTotal", "PaginiTotal", "InamiciTotal", "PunctajTotal" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(30f, PlayerPrefs.GetFloat("TimpJocTotal"));
		Assert.Single(n.GetComponent<AudioSource>().oneShots);
		Assert.False(n.cameraP.GetComponent<CameraJucator>().enabled);
		// Music volume is 0.8 right after the exit, 0.85 at 0.35 s and 0.9 once the final GUI
		// shows.
		Assert.Equal(0.8f, Volum(), 3);

		R(0.35f);
		Assert.Equal("arata", Vlady(n));
		Assert.Equal(0.85f, Volum(), 3);
		R(1.05f);
		Assert.Equal("neutru", Vlady(n));
		R(1f);
		// At 2.4 s all three GUIs are hidden. The final GUI appears between 2.4 s and 3.35 s.
		Assert.False(n._guiJucator.activeSelf || n._guiControl.activeSelf || n._guiFinal.activeSelf);
		R(0.95f);
		Assert.True(n._guiFinal.activeSelf);
		Assert.Equal(0.9f, Volum(), 3);

		// Leaving the exit trigger stops the hero's run.
		n.gameObject.SendMessage("OnTriggerExit2D", erou.GetComponent<Collider2D>());
		Assert.Equal(0f, erou.vitezaX);
	}

	[Fact]
	public void IesireaDinNivel_FaraPaginiReblocheaza_IarVladyUrmeazaPunctajul()
	{
		HostLoop.LoadLevelNow(Nivel);
		SufletJoc s = Suflet(0, 3, 0, 500);
		GunmanInput erou = Erou();
		NivelFinalizat n = Iesire(erou);
		HostLoop.Step();
		Collider2D c = erou.GetComponent<Collider2D>();

		n.gameObject.SendMessage("OnTriggerEnter2D", c);
		// Three pages earn star_3, and a score of 500 makes Vlady angry by 1.4 s.
		Assert.True(MadLevelProfile.GetLevelBoolean(Nivel, "star_3"));
		R(1.4f);
		Assert.Equal("suparat", Vlady(n));

		// A later run without pages locks the level again but keeps the stars already earned.
		s.paginiCurente = 0; s.PunctajCurent = 6000;
		// A fresh exit is needed for the second run. The same hero and soul are reused with new
		// counters.
		n = Iesire(erou);
		HostLoop.Step();
		n.gameObject.SendMessage("OnTriggerEnter2D", c);
		Assert.True(MadLevelProfile.IsLevelLocked(Nivel) && MadLevelProfile.GetLevelBoolean(Nivel, "star_3"));
		Assert.False(MadLevelProfile.IsLevelCompleted(Nivel));
		// The page total stays 3, because 3 + 0 pages adds nothing.
		Assert.Equal(3, PlayerPrefs.GetInt("PaginiTotal"));
		R(1.4f);
		Assert.Equal("fericit", Vlady(n));

		// 1000 to 1999: neutral.
		s.PunctajCurent = 1500;
		n = Iesire(erou);
		HostLoop.Step();
		n.gameObject.SendMessage("OnTriggerEnter2D", c);
		R(1.4f);
		Assert.Equal("neutru", Vlady(n));
	}

	[Fact]
	public void EcranFinal_NumaraPunctajul_AfiseazaButoanele_AdaugaUsturoiul_SiNivelulUrmator()
	{
		HostLoop.LoadLevelNow(Nivel);
		Suflet(40, 3, 7, 1000);
		DBManager.SetFunds("usturoi", 100);
		// With Google Play connected, the three leaderboard scores are posted. The offline test
		// later expects none.
		GooglePlayConnection.Instance.HostCanConnect = true;
		GooglePlayConnection.Instance.Connect();
		HostLoop.Step();
		FinalNivel f = EcranFinal();

		// After 1.8 s the counters are written, the total score is still counting partway between
		// 300 and 700, and all three stars are shown for three pages.
		R(1.8f);
		Assert.Equal(new[] { "40", "3/3", "7" }, new[] { f.textUsturoiColectat.text, f.textPaginiColectate.text, f.textInamiciEliminati.text });
		Assert.InRange(int.Parse(f.textPunctajTotal.text), 300, 700);
		Assert.All(f.Stele, stea => Assert.True(stea.activeSelf));
		Assert.Equal(new[] { "leaderboard_total_score=1000", "leaderboard_garlic_collected=40", "leaderboard_vampires_killed=7" },
			GooglePlayManager.Instance.Scores);

		// The end animation's event.
		f.gameObject.SendMessage("AFISEAZA_BUTOANE");
		R(0.9f);
		Assert.Equal("1000", f.textPunctajTotal.text);
		// By 0.9 s after the event the score reads its full 1000 and funds are 100 + 40 = 140.
		Assert.Equal(140, Usturoi());
		R(2.3f);
		Assert.Equal("140", f.usturoiInventar.text);
		Assert.True(f.panouInventar.activeSelf);
		// Three pages: the level gift, 5 garlic, on top.
		Assert.True(f.GetComponent<SistemCadouAleatoriu>().panouCadou.activeSelf);
		Assert.Equal("x5", f.GetComponent<SistemCadouAleatoriu>().textValoareCadou.text);
		// The level gift brings funds to 145 with the inventory panel open, and the menu buttons
		// are still hidden.
		Assert.Equal(145, Usturoi());
		Assert.False(f.btnAcasa.activeSelf);
		R(1.8f);
		// The menu buttons and both share buttons appear 1.8 s later.
		Assert.True(f.btnAcasa.activeSelf && f.btnRestart.activeSelf && f.btnSelectieNivele.activeSelf);
		Assert.True(Activ(f.butonDistribuieEP) && Activ(f.butonDistribuieFB));
		Paraseste(f.MergiLaUrmatorulNivel, "The Castle 4");
	}

	[Fact]
	public void EcranFinal_DeblocheazaArmaOData_BonusulLuiKate_SiRestart()
	{
		HostLoop.LoadLevelNow("The Dungeon 12");
		PlayerPrefs.SetString("Reluare", "videoOprit");
		Suflet(7, 1, 0, 100).abilitateActivaKate = true;
		DBManager.SetFunds("usturoi", 100);
		FinalNivel f = EcranFinal();
		HostLoop.Step();
		// The animation event is called directly instead of being sent as a message.
		f.AFISEAZA_BUTOANE();

		R(7.2f);
		// By 7.2 s this level sets "armaD" to 13, marks the essence weapon bought and stores 12 as
		// the unlocked weapon.
		Assert.Equal(13, PlayerPrefs.GetInt("armaD"));
		Assert.True(DBManager.isPurchased("arma_esenta"));
		Assert.Equal(12, DBManager.GetPlayerData("armaDeblocata").AsInt);
		Assert.True(f.panouObiecteDeblocate.activeSelf && Activ(f.icoAlbNegre[0]));
		R(2f);
		// Two seconds later the coloured icon and text replace the grey icon. Funds are 100 + 7 =
		// 107.
		Assert.True(Activ(f.icoColor[0]) && Activ(f.textDeblocare) && !Activ(f.icoAlbNegre[0]));
		Assert.Equal(107, Usturoi());

		// 3 s after the unlock the inventory hides and Kate's bonus (7 / 2 = 3) counts in.
		R(1f);
		Assert.True(f.bonusKate.activeSelf);
		R(7.5f);
		// Kate's bonus of 3 takes the funds from 107 to 110, and the inventory text follows.
		Assert.Equal(110, Usturoi());
		Assert.Equal("110", f.usturoiInventar.text);
		Assert.Equal(new[] { "Loopeaza", "Retragere" }, f.bonusKate.GetComponent<Animator>().triggers);
		Assert.Equal(2, f.panouInventar.GetComponent<Animator>().triggers.Count);
		// "armaD" is still 13 at the end, so the unlock was applied once.
		Assert.Equal(13, PlayerPrefs.GetInt("armaD"));
		// Replays off: the menu came without the video button.
		Assert.True(f.btnAcasa.activeSelf && Activ(f.butonDistribuieFB));
		Assert.False(Activ(f.butonDistribuieEP));
		// Restart reloads the same level and stops the music.
		Paraseste(f.RESTART_NIVEL, "The Dungeon 12");
		// Left without sharing: a later video window reaches nothing of this screen.
		Everyplay.ShowSharingModal();
		HostLoop.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("VDistribuite"));
	}

	[Fact]
	public void EcranFinal_DistribuireFacebookSiVideo_DauCadoul_SiAltNivel()
	{
		HostLoop.LoadLevelNow(Nivel);
		Suflet(40, 1, 7, 1000);
		// With replays active, the video share button is shown from the start.
		PlayerPrefs.SetString("Reluare", "videoActiv");
		FinalNivel f = EcranFinal();
		HostLoop.Step();
		Assert.True(Activ(f.butonDistribuieEP));

		// Signed out: the post fails and gives no gift.
		f.PostareScreenShotFB();
		R(2.5f);
		Assert.Equal(0, Usturoi());
		SPFacebook.Instance.HostCanLogin = true;
		SPFacebook.Instance.Login();
		// After logging in, the share panel appears between 0.95 s and 1.05 s and is gone by 1.55
		// s. The post carries the run's garlic and kills, and "CEDistribuite" reads 2.
		f.PostareScreenShotFB();
		R(0.95f);
		Assert.False(f.PanouDistribuireFB.activeSelf);
		R(0.1f);
		Assert.True(f.PanouDistribuireFB.activeSelf);
		R(0.5f);
		Assert.Equal("I collected 40 garlic and killed 7 monsters, can you beat my score?", SPFacebook.Instance.Posts[1]);
		Assert.Equal(2, PlayerPrefs.GetInt("CEDistribuite"));
		Assert.False(f.PanouDistribuireFB.activeSelf);
		R(1f);
		// The successful post gives a gift of 5 garlic one second later.
		Assert.Equal(5, Usturoi());

		// The video share opens one window with the score and level as metadata. One second later
		// it counts one share and adds another 5 garlic, giving 10.
		f.DistribuieVideo();
		Assert.Equal(1, Everyplay.WindowsShown);
		Assert.Equal(1000, Everyplay.Metadata["punctaj"]);
		Assert.Equal(Nivel, Everyplay.Metadata["nivel"]);
		R(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("VDistribuite"));
		Assert.Equal(10, Usturoi());

		// No AFISEAZA_BUTOANE event: the buttons never show; one page, one star; Google Play was offline.
		R(1f);
		Assert.True(f.Stele[0].activeSelf);
		Assert.False(f.Stele[1].activeSelf || f.btnAcasa.activeSelf);
		Assert.Empty(GooglePlayManager.Instance.Scores);
		Paraseste(() => f.MergiLaNivelul("_MainMenu"), "_MainMenu");
	}

	/// <summary>
	/// A tutorial screen, inactive until wired, with Vlady, the control camera, the three touch
	/// buttons, a panel for each step, the shop cutscene, arrows, a block screen and a second Vlady
	/// for the weapons.
	/// </summary>
	static TutorialJoc Tutorial(GunmanInput erou)
	{
		GameObject g = Go("_TUTORIAL", false);
		g.AddComponent<GraphicRaycaster>();
		TutorialJoc t = g.AddComponent<TutorialJoc>();
		t.jucator = erou.gameObject;
		t.imagineBG = Cu<Image>("BG");
		t.vlady = Cu<SkeletonAnimation>("Vlady", false);
		t.animArataDreapta = "arata dreapta"; t.animArataStanga = "arata stanga";
		t.cameraControl = Cu<Camera>("CameraControl");
		Cu<TouchManager>("InControl");
		t.butonSalt = Cu<TouchButtonControl>("Salt").gameObject;
		// The jump button drives Action1, the same control the hero reads, so Sare can test
		// whether jumping is blocked.
		t.butonSalt.GetComponent<TouchButtonControl>().target = InputManager.ActiveDevice.Action1;
		t.butonSlide = Cu<TouchButtonControl>("Slide").gameObject;
		t.butonFoc = Cu<TouchButtonControl>("Foc").gameObject;
		t.panouSalt = Go("panouSalt", false); t.panouSaltDublu = Go("panouSaltDublu", false);
		t.panouSlide = Go("panouSlide", false); t.panouFoc = Go("panouFoc", false);
		t.cinematicMagazin = Go("CinematicMagazin", false);
		t.sageataArma = Go("sageataArma", false); t.sageataPutere = Go("sageataPutere", false); t.ecranBlocaj = Go("blocaj", false);
		t.vladyArme = Cu<SkeletonAnimation>("VladyArme");
		g.SetActive(true);
		return t;
	}

	// The hero runs into a tutorial trigger.
	static BoxCollider2D Atinge(TutorialJoc t, string caz, GunmanInput erou)
	{
		DeclansatorTutorial d = Cu<DeclansatorTutorial>("Tutorial_" + caz);
		BoxCollider2D c = d.gameObject.AddComponent<BoxCollider2D>();
		d.tutJoc = t; d._cazTutorial = caz;
		d.gameObject.SendMessage("OnTriggerEnter2D", erou.GetComponent<Collider2D>());
		R(0.05f);
		return c;
	}

	// A tap on the jump button: whether the hero jumped.
	static bool Sare(GameObject butonSalt, GunmanInput erou)
	{
		Rigidbody2D corp = erou.GetComponent<Rigidbody2D>();
		// The velocity is zeroed first, so any upward speed afterwards comes from this press
		// alone.
		corp.velocity = Vector2.zero;
		butonSalt.GetComponent<TouchButtonControl>().Press();
		HostLoop.Step();
		return corp.velocity.y > 0f;
	}

	[Fact]
	public void Tutorial_PasiiOpresEroul_DeschidPanoul_SiAmIntelesIlReporneste()
	{
		SufletJoc s = Suflet();
		GunmanInput erou = Erou();
		TutorialJoc t = Tutorial(erou);
		R(0.4f);
		// After 0.4 s the tutorial limits the hero to one jump and sets durataVampirism to 2.
		Assert.Equal(1, erou.GetComponent<GunmanController>().maxJumps);
		Assert.Equal(2, s.durataVampirism);

		// The jump step stops the hero, disables its trigger and the camera control, hides the
		// jump button, shows the panel and Vlady, enables raycasting and stores 5 revives.
		BoxCollider2D c = Atinge(t, "salt", erou);
		Assert.Equal(0f, erou.vitezaX);
		Assert.False(c.enabled || t.cameraControl.enabled || t.butonSalt.activeSelf);
		Assert.True(t.panouSalt.activeSelf && t.vlady.gameObject.activeSelf && t.GetComponent<GraphicRaycaster>().enabled);
		Assert.Equal("arata dreapta", t.vlady.AnimationName);
		Assert.Equal(5, DBManager.GetPlayerData("invieri").AsInt);

		// Confirming the jump step reverses all of that and sets the hero running again at speed
		// 1.
		t.ACTIVEAZA_BTN_SALT();
		Assert.True(t.butonSalt.activeSelf && t.cameraControl.enabled);
		Assert.False(t.panouSalt.activeSelf || t.vlady.gameObject.activeSelf || t.GetComponent<GraphicRaycaster>().enabled);
		Assert.Equal(1f, erou.vitezaX);

		Atinge(t, "saltDublu", erou);
		// The double-jump step raises the jump limit to 2.
		Assert.Equal(2, erou.GetComponent<GunmanController>().maxJumps);
		t.AM_INTELES();

		Atinge(t, "foc", erou);
		Assert.True(t.panouFoc.activeSelf && s.acestaEsteUnTutorial);
		// Jumping stays blocked while the fire panel is open, and confirming it unblocks jumping.
		Assert.False(Sare(t.butonSalt, erou));
		Assert.Equal("arata stanga", t.vlady.AnimationName);
		t.ACTIVEAZA_BTN_FOC();
		Assert.True(t.butonFoc.activeSelf && t.butonSlide.activeSelf && Sare(t.butonSalt, erou));
		Assert.False(t.panouFoc.activeSelf);

		Atinge(t, "magazin", erou);
		// The shop step grants 200 garlic, pauses the music, blocks jumping and places the weapons
		// Vlady at a fixed position pointing up.
		Assert.Equal(200, Usturoi());
		Assert.True(t.cinematicMagazin.activeSelf);
		Assert.False(Muzica() || Sare(t.butonSalt, erou));
		Assert.Equal(new Vector3(211.31f, 0.43f, 0f), t.vladyArme.transform.position);
		Assert.Equal("arata sus", t.vladyArme.AnimationName);

		Atinge(t, "putere", erou);
		Assert.True(t.sageataPutere.activeSelf);
		Assert.Equal("arata dreapta", t.vladyArme.AnimationName);

		// The next run: no more revives nor garlic.
		HostLoop.LoadLevelNow("The Castle 1");
		erou = Erou();
		t = Tutorial(erou);
		HostLoop.Step();
		Atinge(t, "salt", erou);
		Atinge(t, "magazin", erou);
		// Revives and garlic stay at their first values, so the jump and shop steps grant them
		// only once.
		Assert.Equal(5, DBManager.GetPlayerData("invieri").AsInt);
		Assert.Equal(200, Usturoi());
	}

	/// <summary>
	/// A presentation of a given type with one image, hidden text and 0.5 s voice clip per page.
	/// The left and right buttons are wired to page back and forward, plus the shop, hero-choice
	/// and ready parts, all built inactive.
	/// </summary>
	static SistemPrezentare Prezentare(Tip tip, int pagini, bool caracter = false)
	{
		GameObject g = Go("Cinematic_" + tip, false);
		g.AddComponent<AudioSource>();
		SistemPrezentare p = g.AddComponent<SistemPrezentare>();
		p._tipCinematic = tip;
		p.contineCaracter = caracter;
		p.imagineAfisata = Cu<Image>("Imagine");
		p.elementePrezentare = new Image[pagini]; p.texteCinematics = new Text[pagini]; p.sunetePagina = new AudioClip[pagini];
		for (int i = 0; i < pagini; i++)
		{
			p.elementePrezentare[i] = Cu<Image>("fila" + i);
			p.elementePrezentare[i].sprite = new Sprite();
			p.texteCinematics[i] = Cu<Text>("text" + i, false);
			p.sunetePagina[i] = new AudioClip("voce" + i, 0.5f);
		}
		p.butonStanga = Cu<Button>("Stanga"); p.butonStanga.onClick.AddListener(p.PrecedentaImagine);
		p.butonDreapta = Cu<Button>("Dreapta"); p.butonDreapta.onClick.AddListener(p.UrmatoareaImagine);
		p.butonContinua = Cu<Button>("Continua");
		p.panouMagazin = Go("panouMagazin", false);
		p.panouSelectieCaracter = Go("SelectieCaracter", false);
		p._selectiePersonaj = Cu<SelectiePersonaj>("SelectiePersonaj");
		// The selection component starts disabled. The test checks when its object is shown.
		p._selectiePersonaj.enabled = false;
		p.efectSelectie = Go("efectSelectie", false);
		p.baiat = Go("baiat"); p.fata = Go("fata");
		p.butoaneSelectie = new[] { Go("btnBaiat"), Go("btnFata") };
		p.titluEcranSelectie = Cu<Text>("titlu");
		p.textPersonajAlesJack = Cu<Text>("Jack", false); p.textPersonajAlesEmily = Cu<Text>("Emily", false);
		p.butonGataDeJoc = Cu<Button>("Gata", false);
		return p;
	}

	// The page shown: its image, only its text, and its voice set.
	static void Pagina(SistemPrezentare p, int fila)
	{
		Assert.Equal(fila, p.filaCurenta);
		Assert.Same(p.elementePrezentare[fila].sprite, p.imagineAfisata.sprite);
		// The text is expected to be active only on the current page.
		Assert.Equal(Enumerable.Range(0, p.texteCinematics.Length).Select(i => i == fila), p.texteCinematics.Select(x => Activ(x)));
		Assert.Same(p.sunetePagina[fila], p.GetComponent<AudioSource>().clip);
	}

	/// <summary>
	/// Clicks right until the current page reaches the target index.
	/// </summary>
	static void Dreapta(SistemPrezentare p, int pana) { while (p.filaCurenta < pana) p.butonDreapta.onClick.Invoke(); }

	[Fact]
	public void Prezentare_IntroRasfoiesteCuVoce_SiAlegeEroul()
	{
		SufletJoc s = Suflet();
		SistemPrezentare p = Prezentare(Tip.intro, 19, true);
		AudioSource voce = p.GetComponent<AudioSource>();
		p.gameObject.SetActive(true);
		Pagina(p, 0);
		Assert.True(voce.isPlaying);
		Assert.False(Activ(p.butonStanga) || Activ(p.butonContinua));
		// The tutorial flag turns on between 2.9 s and 3.1 s after the intro starts.
		R(2.9f);
		Assert.False(s.acestaEsteUnTutorial);
		R(0.2f);
		Assert.True(s.acestaEsteUnTutorial);

		p.butonDreapta.onClick.Invoke();
		Pagina(p, 1);
		Assert.True(voce.isPlaying && Activ(p.butonStanga));
		// Two back clicks from page 1 stop at page 0 and do not go below it.
		p.butonStanga.onClick.Invoke();
		p.butonStanga.onClick.Invoke();
		Pagina(p, 0);

		Dreapta(p, 6);
		R(0.6f);
		Dreapta(p, 7);
		Pagina(p, 7);
		// Page 7 is expected to show without its voice playing, and so is the last page, 18.
		Assert.False(voce.isPlaying);
		Dreapta(p, 18);
		Pagina(p, 18);
		Assert.False(voce.isPlaying);
		R(0.05f);
		// On the intro's last page the continue button stays hidden, and one more right click
		// leaves the pages for the hero choice.
		Assert.False(Activ(p.butonContinua));
		p.butonDreapta.onClick.Invoke();
		Assert.False(Activ(p.imagineAfisata));
		Assert.True(p.panouSelectieCaracter.activeSelf);

		p.AlegeCaracterInceput("baiat");
		// "baiat" selects Jack and hides both figures and the choice buttons at once.
		Assert.True(DBManager.isSelected("jack"));
		Assert.False(DBManager.isSelected("emily") || p.baiat.activeSelf || p.fata.activeSelf || p.butoaneSelectie[0].activeSelf);
		R(0.55f);
		// Jack's figure and text appear by 0.55 s at (15, -343). The selection object follows by
		// 1.05 s, and the ready button and effect by 2.05 s.
		Assert.True(p.baiat.activeSelf && Activ(p.textPersonajAlesJack));
		Assert.Equal(new Vector3(15, -343, 0), p.baiat.transform.localPosition);
		Assert.False(Activ(p.titluEcranSelectie) || p._selectiePersonaj.gameObject.activeSelf);
		R(0.5f);
		Assert.True(p._selectiePersonaj.gameObject.activeSelf);
		Assert.False(Activ(p.butonGataDeJoc));
		R(1f);
		Assert.True(Activ(p.butonGataDeJoc) && p.efectSelectie.activeSelf);
		p.GATA_DE_JOC();
		Assert.False(p.gameObject.activeSelf);
	}

	[Fact]
	public void Prezentare_MagazinContinuaPeUltimaFila_PanouMagazin_SiSaltulLaAlegere()
	{
		Suflet();
		SistemPrezentare p = Prezentare(Tip.magazin, 3);
		TutorialJoc t = Tutorial(Erou());
		p.ecranTutorial = t.gameObject;
		AudioSource voce = p.GetComponent<AudioSource>();
		p.gameObject.SetActive(true);
		R(0.6f);
		Dreapta(p, 1);
		Pagina(p, 1);
		Assert.False(voce.isPlaying);
		Dreapta(p, 2);
		// A right click on the last page stays on page 2. Its voice plays, and then continue
		// replaces the right button.
		p.butonDreapta.onClick.Invoke();
		Pagina(p, 2);
		Assert.True(voce.isPlaying);
		R(0.05f);
		Assert.True(Activ(p.butonContinua));
		Assert.False(Activ(p.butonDreapta));

		// The music is paused here so that closing the shop can be seen restarting it.
		SufletJoc.copie.PauzaMuzica();
		p.AfisarePanouMagazin();
		Assert.True(p.panouMagazin.activeSelf);
		Assert.False(Activ(p.imagineAfisata) || Activ(p.butonContinua) || Activ(p.butonStanga));
		p.InchideMagazin();
		// Closing the shop rewinds to page 0, hides the panel and the last page's text, and shows
		// the tutorial's weapon arrow and block screen.
		Assert.Equal(0, p.filaCurenta);
		Assert.False(p.panouMagazin.activeSelf || Activ(p.texteCinematics[2]));
		Assert.True(Muzica() && t.sageataArma.activeSelf && t.ecranBlocaj.activeSelf);
		// Shown again later: the image and the right button are back.
		p.gameObject.SetActive(false);
		p.gameObject.SetActive(true);
		Pagina(p, 0);
		Assert.True(Activ(p.imagineAfisata) && Activ(p.butonDreapta));

		// The intro's skip goes straight to the hero choice.
		SistemPrezentare intro = Prezentare(Tip.intro, 1, true);
		intro.gameObject.SetActive(true);
		intro.SKIP_CINEMATICS();
		Assert.True(intro.panouSelectieCaracter.activeSelf && !Activ(intro.imagineAfisata));
	}

	/// <summary>
	/// Trigger for a cutscene, linked both ways with its presentation. It has its own sound source
	/// for thunder, a control camera carrying a 60 s final track, and an inactive final canvas.
	/// </summary>
	static DeclansatorCinematic Cinematic(SistemPrezentare p, GunmanInput erou, GUI_JUCATOR gui)
	{
		DeclansatorCinematic d = Cu<DeclansatorCinematic>("DeclansatorCinematic");
		d.gameObject.AddComponent<AudioSource>();
		d.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		d.obiectJoc = p; d.jucator = erou.gameObject; d.gui_jucator = gui;
		d.cameraInControl = Cu<Camera>("CameraInControl");
		d.cameraInControl.gameObject.AddComponent<AudioSource>().clip = new AudioClip("final", 60f);
		d.sunetFulger = new AudioClip("fulger", 1f);
		d._canvasFinal = Go("CanvasFinal", false);
		p.cinematicExtern = d;
		return d;
	}

	[Fact]
	public void Cinematic_JucatorulIntraOpresteJocul_SiSaltulIlReia()
	{
		Suflet();
		GunmanInput erou = Erou();
		// The shared GUI builder supplies the Pauza and touch manager that the cinematic turns off
		// and on.
		GUI_JUCATOR gj = EroulTests.Gui();
		GameObject gui = gj.gameObject;
		Pauza pauza = gj.GetComponent<Pauza>();
		SistemPrezentare p = Prezentare(Tip.cimitir, 3);
		DeclansatorCinematic d = Cinematic(p, erou, gj);
		GameObject salt = Go("Salt");
		salt.AddComponent<TouchButtonControl>().target = InputManager.ActiveDevice.Action1;
		HostLoop.Step();

		// Only the collider named ColliderJucator starts it.
		d.gameObject.SendMessage("OnTriggerEnter2D", erou.GetComponent<Collider2D>());
		Assert.False(p.gameObject.activeSelf);
		d.gameObject.SendMessage("OnTriggerEnter2D", erou.transform.Find("ColliderJucator").GetComponent<Collider2D>());
		Pagina(p, 0);
		Assert.True(p.gameObject.activeSelf);
		// Starting the cutscene disables the touch manager and the control camera, stops the music
		// and blocks jumping.
		Assert.False(pauza.Incotrol.enabled || d.cameraInControl.enabled || Muzica() || Sare(salt, erou));
		R(0.45f);
		// The hero keeps running at speed 1 until somewhere between 0.45 s and 0.55 s, then stops.
		Assert.Equal(1f, erou.vitezaX);
		R(0.1f);
		Assert.Equal(0f, erou.vitezaX);

		p.SKIP_CINEMATICS();
		Assert.False(p.gameObject.activeSelf);
		// Skipping restores the GUI, touch manager, camera, music, jumping and the hero's run.
		Assert.True(gui.activeSelf && pauza.Incotrol.enabled && d.cameraInControl.enabled && Muzica() && Sare(salt, erou));
		Assert.Equal(1f, erou.vitezaX);
	}

	[Fact]
	public void Cinematic_FinalulJocului_TunaAfiseazaCanvasul_SiAcasa()
	{
		Suflet();
		GunmanInput erou = Erou();
		// The hero starts inactive, and the final cutscene's skip is expected to activate it.
		erou.gameObject.SetActive(false);
		SistemPrezentare p = Prezentare(Tip.final, 2);
		DeclansatorCinematic d = Cinematic(p, erou, null);
		p.gameObject.SetActive(true);
		HostLoop.Step();

		p.SKIP_CINEMATICS();
		Assert.False(p.gameObject.activeSelf);
		// After the skip the control camera's final track plays.
		Assert.True(erou.gameObject.activeSelf && d.cameraInControl.GetComponent<AudioSource>().isPlaying);
		var tunete = d.GetComponent<AudioSource>().oneShots;
		R(0.95f);
		Assert.Empty(tunete);
		R(0.1f);
		// The first thunder comes between 0.95 s and 1.05 s, the canvas shows between 2.95 s and
		// 3.05 s, and a second thunder has played by about 8.1 s.
		Assert.Single(tunete);
		R(1.9f);
		Assert.False(d._canvasFinal.activeSelf);
		R(0.1f);
		Assert.True(d._canvasFinal.activeSelf);
		R(5.05f);
		Assert.Equal(2, tunete.Count);

		// The home action loads "_MainMenu" on the next step.
		d.DUMA_ACASA();
		HostLoop.Step();
		Assert.Equal("_MainMenu", Application.loadedLevelName);
	}
}
