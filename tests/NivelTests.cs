/*
 * Drives one level through a scripted host loop and checks health, deaths, revives, checkpoints,
 * power-ups, the HUD and the pause menu. Each load runs Construieste, which builds the scene's
 * objects in code, so the fields always refer to the latest build. Tests seed player data with
 * Stoc before loading, then step or run time and fire contacts by sending OnTriggerEnter2D
 * directly. Results are read back from the components, DBManager player data, PlayerPrefs and the
 * SufletJoc singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EnergyBarToolkit;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using SIS;
using SimpleJSON;
using T = TipSuperPutere._TipPutere;

public class NivelTests : TestJoc
{
	/// <summary>
	/// References into the most recent build; a reload replaces every one of them.
	/// </summary>
	SufletJucator sj;
	GUI_JUCATOR gui;
	Pauza pauza;
	GunmanController ctrl;
	/// <summary>
	/// Three player colliders that tests touch: corp is the body on the root, colDaune the damage
	/// child, colJucator the primary child. The tests expect a trap touching colJucator not to
	/// kill, and one touching colDaune to kill.
	/// </summary>
	Collider2D corp, colDaune, colJucator;
	/// <summary>
	/// Counts how many times the scene was built, so a reload shows up as an increment from 1 to 2
	/// or 3.
	/// </summary>
	int construiri;

	// The level as its scene holds it: SufletJoc, InControl, CP_START, _GUI_JUCATOR, camera, player.
	void Incarca(string nivel = "The Dungeon 12", string piele = "Dracula")
	{
		// The builder is registered under the level name and runs again on each reload of that
		// level, not only on the first load.
		HostLoop.RegisterScene(nivel, () => Construieste(piele));
		HostLoop.LoadLevelNow(nivel);
	}

	void Construieste(string piele)
	{
		construiri++;
		GameObject suflet = new GameObject("SufletJoc");
		suflet.AddComponent<AudioSource>().loop = true;
		// With a single melody at probability 1, the music source always has this clip to play.
		suflet.AddComponent<SufletJoc>().melodii.Add(new Melodie { melodie = new AudioClip("tema", 100), probabilitate = 1 });
		new GameObject("InControl").AddComponent<TouchManager>();
		new GameObject("CP_START").transform.position = new Vector3(5, 1, 0);

		GameObject g = new GameObject("_GUI_JUCATOR");
		g.AddComponent<AudioSource>();
		gui = g.AddComponent<GUI_JUCATOR>();
		pauza = g.AddComponent<Pauza>();
		// The loopback address gives the connectivity check a reachable ping by default; the
		// sharing test swaps it out to simulate no internet.
		g.AddComponent<VerificareConexiuneInternet>().adresaPing = "127.0.0.1";
		AlvoLia.SistemCadouAleatoriu cadou = g.AddComponent<AlvoLia.SistemCadouAleatoriu>();
		cadou.cadouri.Add(new AlvoLia.SistemCadouAleatoriu.Cadou { numeCadou = "Invieri", valoareMinima = 5, valoareMaxima = 6, referintaCadou = Copil(g, "cadou") });
		// Umple fills only fields that are still empty, so cadouri must already hold its entry
		// before this call.
		Umple(cadou, g);
		// Arrays are not handled by Umple, so they are built here first with Sir.
		gui.pagini = Sir<Image>(g, 3);
		// Each power icon carries both an Animator and an Image. The power test checks the
		// Animator on the active icon.
		gui.icoSuperPuteri = Sir<Animator>(g, 6).Select(a => a.gameObject.AddComponent<Image>()).ToArray();
		gui.icoArmeCurenta = Sir<Button>(g, 11).Select(b => b.gameObject).ToArray();
		gui.butoaneArme = Sir<Button>(g, 5);
		gui.animatieFail = "fail"; gui.animatieArataDreapta = "dreapta"; gui.animatieArataSus = "sus";
		Umple(gui, g);
		Umple(pauza, g);
		// These components go onto objects Umple has just created, which is why this comes after
		// Umple(pauza, g).
		pauza.avertismentNecesitaLogare.AddComponent<Text>();
		pauza.avertismentCESalvata.AddComponent<Image>();
		gui.imagineDamage.gameObject.AddComponent<DG.Tweening.DOTweenAnimation>();
		gui.panouStart.interactable = false;
		// Umple creates objects active, so everything the scene starts with hidden is switched off
		// here. That includes every power icon.
		foreach (GameObject ascuns in new[] { gui.baraPuteri.gameObject, pauza.panouPauza, pauza.panouAsteptare, pauza.avertismentLipsaInternet,
			pauza.avertismentNecesitaLogare, pauza.avertismentCESalvata, gui.mesajInfoPuteri, gui.imagineAvertisment.gameObject }
			.Concat(gui.icoSuperPuteri.Select(i => i.gameObject)))
			ascuns.SetActive(false);

		GameObject p = new GameObject("_Jucator");
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CameraJucator cj = cam.AddComponent<CameraJucator>();
		// These are assigned before Umple(cj, cam), so Umple leaves them alone and does not
		// replace them with empty children.
		cj.gui = g; cj.jucator = p.transform;
		Umple(cj, cam);

		p.tag = "Player";
		corp = p.AddComponent<BoxCollider2D>();
		p.AddComponent<Rigidbody2D>();
		ctrl = p.AddComponent<GunmanController>();
		p.AddComponent<GunmanInput>();
		p.AddComponent<StatisticaGAnalytics>();
		sj = p.AddComponent<SufletJucator>();
		ctrl.skeletonAnimation = Copil(p, "grafica").AddComponent<SkeletonAnimation>();
		ctrl.skeletonAnimation.initialSkinName = piele;
		ctrl.graphicsRoot = ctrl.skeletonAnimation.transform;
		// colJucator is both the controller's primary collider and the one the checkpoint test
		// touches.
		ctrl.primaryCollider = colJucator = Copil(p, "ColliderJucator").AddComponent<BoxCollider2D>();
		colDaune = Copil(p, "ColliderDaune").AddComponent<BoxCollider2D>();
		// The controller and SufletJucator share one damage object. The power test expects it
		// hidden during Scut and Fantoma.
		ctrl.colliderDaune = sj.colliderDaune = colDaune.gameObject;
		sj.GUI = gui; sj.jucator = p.transform; sj.cameraPrincipala = cam;
		sj.tagInamic = "Inamic"; sj.tagCapcana = "Capcana"; sj.tagProiectil = "ProiectilInamic";
		sj.baraViata = Copil(g, "baraViata").AddComponent<EnergyBar>();
		sj.baraViata.gameObject.AddComponent<RepeatedRendererUGUI>();
		sj.baraViata.gameObject.AddComponent<RepeatedUGUILastIconAnimator>().enabled = false;
		sj.panouGameOver = Copil(g, "panouGameOver");
		sj.panouContinua = Copil(sj.panouGameOver, "panouContinua");
		// baraViata and the two panels were set above, so Umple keeps them and only creates the
		// remaining empty fields.
		Umple(sj, g);
		sj.panouGameOver.SetActive(false);
		sj.panouContinua.SetActive(false);
		// Adds one Putere per power type except Oprita. Its punctaj is 100 plus the enum value, so
		// a Scut pickup must raise the score by exactly that component's amount.
		foreach (SuperPuteri.TipPutere tip in Enum.GetValues(typeof(SuperPuteri.TipPutere)))
		{
			if (tip == SuperPuteri.TipPutere.Oprita) continue;
			Putere pu = p.AddComponent<Putere>();
			pu.tipPutere = tip; pu.punctaj = 100 + (int)tip; pu.numeAtasament = "putere";
			Umple(pu, p);
			pu.refPutere.SetActive(false);
			pu.refEfectPutere.SetActive(false);
		}
	}

	// 1. Health from the shop, damage per chapter, one death.
	[Fact]
	public void Viata_DaunaPeCapitolSiOSinguraMoarte()
	{
		Stoc("eviata", 50);
		Stoc("invieri", 2);
		Incarca();
		SimpleEvent pericol = Pericol();
		Run(0.6f);
		Assert.Equal(4, sj.baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount);
		Assert.Equal((350, 400), (sj.baraViata.valueCurrent, sj.baraViata.valueMax));
		gui.SaCanteTrompetele();

		// The first hit must take 20 from 350 before the loop.
		Atinge(pericol, corp);
		Assert.Equal(330, sj.baraViata.valueCurrent); // The Dungeon: 20
		// Twenty more hits of 20 exceed the remaining 330. The test still expects only one death
		// recorded despite the extra contacts.
		for (int i = 0; i < 20; i++) Atinge(pericol, corp);
		Pas();
		Assert.False(ctrl.esteViuJucatorul || Muzica.isPlaying || ctrl.state != GunmanController.ActionState.DEAD);
		// The death slows time to half speed, and the revive counter shows the stocked 2.
		Assert.Equal((0.5f, "2"), (Time.timeScale, sj.numarInvieri.text));
		Run(2.7f); // 1.3 s at half speed
		Assert.True(sj.panouGameOver.activeSelf);
		Assert.False(sj.panouPrincipal.activeSelf || sj.panouContinua.activeSelf || pauza.esteJucatorulInGamePlay);
		// The continue panel and the right-pointing animation are expected only after this further
		// delay, and only one death is counted.
		Run(1.4f);
		Assert.Equal((true, "dreapta", 1), (sj.panouContinua.activeSelf, gui._Vlady.AnimationName, Decese));
	}

	// 2. Hazards.
	[Fact]
	public void Capcane_OmoaraOdataPeSecunda()
	{
		Joaca();
		OmoaraJucator capcana = Capcana();
		PleoscLac lac = capcana.GetComponent<PleoscLac>();
		Atinge(capcana, colJucator);
		Assert.True(ctrl.esteViuJucatorul);
		// Two damage contacts in a row must still count as a single death; drowning right after
		// adds none either.
		Atinge(capcana, colDaune);
		Atinge(capcana, colDaune);
		lac.IneacaJucatorul();
		Assert.False(ctrl.esteViuJucatorul);
		Assert.Equal(1, Decese);
		Run(2.1f); // one second at half speed
		// After one second of game time, the same trap may kill again and the counter reaches 2.
		lac.IneacaJucatorul();
		Assert.Equal(2, Decese);
	}

	// 3. Revive; with no chance left the next death shows no continue panel.
	[Fact]
	public void Inviere_CuInvieriRamase()
	{
		Stoc("invieri", 2);
		Joaca();
		Atinge(Capcana(), colDaune);
		// 4.2 s is enough to reach the continue panel, which the revive button needs.
		Run(4.2f);
		Buton(sj.InviereJucator).onClick.Invoke();
		// The player reappears 2 units above CP_START at (5, 1, 0).
		Assert.Equal(new Vector3(5, 3, 0), sj.transform.position);
		// Reviving spends one stocked revive (2 to 1) and uses up sanseInvieri, restores 300
		// health and returns to the 1.5 play speed.
		Assert.Equal((300, 1, "1", 0, 1.5f), (sj.baraViata.valueCurrent, Invieri, sj.numarInvieri.text, sj.sanseInvieri, Time.timeScale));
		Assert.True(ctrl.esteViuJucatorul && colJucator.enabled && ctrl.state == GunmanController.ActionState.RUN);
		Assert.True(sj.panouPrincipal.activeSelf && sj.panouControl.activeSelf && !sj.panouGameOver.activeSelf);
		Assert.True(Muzica.isPlaying && pauza.esteJucatorulInGamePlay);

		Atinge(Capcana(), colDaune);
		Run(4.2f);
		// With sanseInvieri at 0, the second death skips the continue panel and shows the fail
		// animation and game-over text.
		Assert.Equal((false, "fail", true), (sj.panouContinua.activeSelf, gui._Vlady.AnimationName, gui.textGameOver.activeSelf));
	}

	[Fact]
	public void Inviere_FaraInvieriSeCumpara()
	{
		// The store the first scene keeps, with its listener.
		GameObject magazin = new GameObject("IAP");
		magazin.AddComponent<IAPManager>();
		magazin.AddComponent<DBManager>();
		magazin.AddComponent<IAPListener>();
		// One step lets the store objects start before the level loads.
		Pas();
		Joaca();
		Atinge(Capcana(), colDaune);
		// With no revives stocked, the counter shows 0 in red.
		Assert.Equal(("0", Color.red), (sj.numarInvieri.text, sj.numarInvieri.color));
		Run(4.2f);
		Assert.True(sj.panouContinua.activeInHierarchy);
		Buton(sj.InviereJucator).onClick.Invoke();
		Pas();
		// Pressing revive with none left does not revive. It enlarges the counter font to 120, and
		// the player stays dead.
		Assert.Equal((0, 120), (Invieri, sj.numarInvieri.fontSize));
		Assert.False(ctrl.esteViuJucatorul);
		IAPManager.SimulatePaidPurchase("invieri");
		// The simulated purchase is expected to land both in player data and in SufletJoc's
		// counter.
		Assert.Equal((20, 20), (Invieri, Joc.nrInvieri));
	}

	// 4. Restart after death.
	[Fact]
	public void Restart_ReincarcaNivelulCuOSansaInPlus()
	{
		Joaca();
		Everyplay.StartRecording();
		Atinge(Capcana(), colDaune);
		Run(3f);
		SufletJucator vechi = sj;
		Buton(sj.RestartNivel).onClick.Invoke();
		Assert.True(vechi.panouPrincipal.activeSelf);
		// The restart button acts on the old player before the reload: it restores the main panel
		// and play speed, and sets sanseInvieri to 2.
		Assert.Equal((1.5f, 2), (Time.timeScale, vechi.sanseInvieri));
		Assert.False(Everyplay.IsRecording);
		Pas();
		Assert.Equal(2, construiri);
		// A Unity object destroyed by the reload compares equal to null, which is how the test
		// sees that the old player is gone.
		Assert.True(vechi == null);
		Run(0.6f);
		Assert.Equal(300, sj.baraViata.valueCurrent);
	}

	// 5. Checkpoints.
	[Fact]
	public void CheckPoint_TraseuSiStart()
	{
		Incarca();
		GameObject efect = HostLoop.CreatePrefab("efectInviere");
		CheckPoint start = PuneCP("CP_INCEPUT", CheckPoint.TipCheckpoint.Start, efect);
		CheckPoint traseu = PuneCP("CP_1", CheckPoint.TipCheckpoint.Traseu, efect);
		traseu.transform.position = new Vector3(40, 2, 0);
		Run(2.5f); // the text is read 3 s after enable
		Transform particule = PathologicalGames.PoolManager.Pools["Particule"].transform;
		Atinge(start, colJucator);
		// The particle pool's child count counts spawned revive effects, one per armed or reached
		// checkpoint.
		Assert.Equal(0, particule.childCount); // the first touch only arms it
		Atinge(start, colJucator);
		Assert.Equal(1, particule.childCount);

		Atinge(traseu, colJucator);
		// Reaching a route checkpoint moves the respawn point to it and shows a confirmation
		// message.
		Assert.Equal((new Vector3(40, 2, 0), "Checkpoint saved!"), (sj.punctInviere.position, gui.textMesaj.text));
		Assert.True(gui.mesajInfoPuteri.activeSelf && traseu.imagineLumina.activeSelf);
		Assert.Equal(2, particule.childCount);
	}

	// 6. Power-ups, each through the pickup and the player's controller.
	[Fact]
	public void Puteri_FiecareRuleazaSiSeOpreste()
	{
		Stoc("escut", 2);
		Stoc("emagnet", 1);
		Stoc("efantoma", 3);
		Stoc("evampirism", 1);
		Joaca();
		// Each pickup type is paired with the duration in seconds the bar is expected to show
		// (valueMax is in milliseconds).
		var cazuri = new[] { (T.Scut, 6), (T.Magnet, 5), (T.Dublaj, 4), (T.Fantoma, 7), (T.Vampirism, 5), (T.LuminaSfanta, 4) };
		foreach (var (tip, durata) in cazuri)
		{
			int i = (int)tip;
			// The pickup enum and the SuperPuteri enum are assumed to share numeric values; the
			// same index also picks the HUD icon.
			Putere pu = PutereDe((SuperPuteri.TipPutere)i);
			int scor = Joc.PunctajCurent;
			Ridica(tip);
			// Picking up a second, different power at once must change nothing, so only the first
			// power's score and icon are checked.
			Ridica(tip == T.Magnet ? T.Scut : T.Magnet); // no second power while one runs
			Pas();
			Assert.Equal(scor + pu.punctaj, Joc.PunctajCurent);
			Assert.Equal(new[] { i }, Enumerable.Range(0, 6).Where(k => gui.icoSuperPuteri[k].gameObject.activeSelf));
			Assert.True(gui.icoSuperPuteri[i].GetComponent<Animator>().enabled && gui.baraPuteri.gameObject.activeSelf);
			Assert.True(pu.refPutere.activeSelf && durata * 1000 == gui.baraPuteri.valueMax);
			bool neatins = tip == T.Scut || tip == T.Fantoma;
			// Only Scut and Fantoma clear all three hostile tags and hide the damage collider;
			// every other power must leave them as they are.
			Assert.Equal(neatins, sj.tagInamic + sj.tagCapcana + sj.tagProiectil == "" && !colDaune.gameObject.activeSelf);
			Assert.Equal(tip == T.Fantoma ? "_Suflet_" : "Player", sj.tag);
			Assert.Equal(tip == T.Magnet, pu.refEfectPutere.activeSelf);
			Assert.Equal(tip == T.Dublaj, Joc.dubleazaPunctaj);
			Assert.Equal(tip == T.Vampirism ? Color.cyan : Color.white, Culoare());

			// Play runs at time scale 1.5, so a duration of d game seconds takes d / 1.5 real
			// seconds. Scut's 6 becomes 4.1 s with the 0.1 margin.
			Run(durata / 1.5f + 0.1f);
			Assert.True(ctrl.potFolosiSuperPuterea && colDaune.gameObject.activeSelf);
			Assert.False(pu.refPutere.activeSelf || gui.icoSuperPuteri[i].gameObject.activeSelf || gui.baraPuteri.gameObject.activeSelf || Joc.dubleazaPunctaj);
			// After expiry, every tag and the player's own tag must be back to the values set in
			// Construieste.
			Assert.Equal(("Inamic", "Capcana", "ProiectilInamic", "Player"), (sj.tagInamic, sj.tagCapcana, sj.tagProiectil, sj.tag));
			Assert.Equal(Color.white, Culoare());
		}
	}

	[Fact]
	public void Puteri_JackPrelungesteDurata()
	{
		Stoc("escut", 2);
		Stoc("edublaj", 1);
		Stoc("eluminasfanta", 2);
		Incarca(piele: "Jack");
		Run(1.3f);
		// Base 4, Jack's 3, then the power's upgrade: every activation starts from the base.
		for (int runda = 0; runda < 2; runda++)
		foreach (var (tip, durata) in new[] { (T.Scut, 4 + 3 + 2), (T.Dublaj, 4 + 3 + 1), (T.LuminaSfanta, 4 + 3 + 2) })
		{
			Ridica(tip);
			// The second round must show the same durations, e.g. Scut 9 both times.
			Assert.Equal(durata * 1000, gui.baraPuteri.valueMax);
			Run(durata / 1.5f + 0.1f);
		}
	}

	// 7. The level HUD.
	[Fact]
	public void GUI_ContoareMesajeNumeSiStart()
	{
		PlayerPrefs.SetString("limbaJoc", "ro-RO");
		Incarca();
		Run(1.2f);
		// With ro-RO stored, the level name is expected in Romanian. The start panel is not yet
		// clickable 1.2 s after load.
		Assert.Equal(("Temnita 12", false), (gui.textNumeNivel.text, gui.panouStart.interactable));
		Joc.UsturoiCurent = 7;
		Joc.PunctajCurent = 250;
		foreach (Image p in gui.pagini) p.color = Color.grey;
		// Page 2 is index 1, so only the middle page turns white.
		gui.AfiseazaPaginiGasite(2);
		Pas();
		Assert.Equal(("7", "250"), (gui.textUsturoi.text, gui.textPunctaj.text));
		Assert.Equal(new[] { Color.grey, Color.white, Color.grey }, gui.pagini.Select(p => p.color));
		Assert.True(gui.panouPagini.activeSelf);
		gui.AfiseazaMesaj("Salut");
		// Showing a message hides the pages panel.
		Assert.False(gui.panouPagini.activeSelf);
		gui.AfiseazaImagineDamage();
		gui.AvertizeazaJucator();
		Assert.True(gui.imagineDamage.enabled && gui.imagineAvertisment.gameObject.activeSelf && gui.mesajInfoPuteri.activeSelf);
		// The warning image disappears first. The damage image and the info message stay until
		// about 2.1 s in total.
		Run(1.5f);
		Assert.False(gui.imagineAvertisment.gameObject.activeSelf);
		Assert.True(gui.imagineDamage.enabled && gui.mesajInfoPuteri.activeSelf);
		Run(0.6f);
		Assert.False(gui.imagineDamage.enabled || gui.mesajInfoPuteri.activeSelf);

		Assert.True(gui.panouStart.interactable);
		gui.panouStart.onClick.Invoke();
		Assert.True(pauza.esteJucatorulInGamePlay);
		// After the angry animation runs its 1.1 s, Vlady is expected back on the right-pointing
		// animation.
		gui.VladySuparatPrimaData();
		Run(1.1f);
		Assert.Equal("dreapta", gui._Vlady.AnimationName);
		gui.VladyArataInSus();
		Assert.Equal(("sus", false), (gui._Vlady.AnimationName, gui.textGameOver.activeSelf));

		// In English the Mindscape has a name of its own.
		HostLoop.Reset();
		Incarca("The Mindscape 50");
		Run(1.2f);
		Assert.Equal("Inside Dracula's mind 50", gui.textNumeNivel.text);
	}

	// 8. Pause.
	[Fact]
	public void Pauza_EscapeSiReluareTreptata()
	{
		Joaca();
		gui.SaCanteTrompetele();
		Everyplay.StartRecording();
		TouchManager atingeri = GameObject.Find("InControl").GetComponent<TouchManager>();
		Ridica(T.Scut);
		Pauzeaza();
		// Pausing freezes time and takes a screen capture. It also pauses recording and music,
		// disables touch controls and hides the power bar.
		Assert.True(pauza.imagineCaptura.texture != null && pauza.panouPauza.activeSelf && Everyplay.IsPaused && Time.timeScale == 0);
		Assert.False(Muzica.isPlaying || atingeri.controlsEnabled || gui.baraPuteri.gameObject.activeSelf || pauza.esteJucatorulInGamePlay);

		HostLoop.PressKey("escape");
		var trepte = new List<float>();
		// Steps until the speed reaches 1.5, recording each new value. The 120-step cap ends the
		// loop if it never gets there.
		for (int i = 0; i < 120 && Time.timeScale != 1.5f; i++)
		{
			Pas();
			if (trepte.Count == 0 || trepte[trepte.Count - 1] != Time.timeScale) trepte.Add(Time.timeScale);
		}
		// Resuming ramps the speed up in 0.4 steps, then caps at 1.5.
		Assert.Equal(new[] { 0.4f, 0.8f, 1.2f, 1.5f }, trepte);
		Assert.True(Muzica.isPlaying && atingeri.controlsEnabled && gui.baraPuteri.gameObject.activeSelf && pauza.esteJucatorulInGamePlay);
		Assert.False(pauza.panouPauza.activeSelf || Everyplay.IsPaused);

		Texture captura = pauza.imagineCaptura.texture;
		pauza.SendMessage("OnApplicationPause", true);
		Pas();
		// Pausing the application takes a fresh capture and freezes time.
		Assert.True(captura != pauza.imagineCaptura.texture && Time.timeScale == 0);
		captura = pauza.imagineCaptura.texture;
		pauza.SendMessage("OnApplicationPause", false);
		Pas();
		// Resuming the application keeps the capture it already has.
		Assert.Same(captura, pauza.imagineCaptura.texture);
	}

	[Fact]
	public void Pauza_RestartResumeSiAcasa()
	{
		Joaca();
		Pauzeaza();
		AlvoLia.SistemCadouAleatoriu cadou = gui.GetComponent<AlvoLia.SistemCadouAleatoriu>();
		cadou.oferitFB = true;
		pauza.SchimbaCaz("restart");
		Assert.Equal("Restart?", pauza._textIntrebare.text);
		pauza.confirmDa();
		// Confirming restart clears the gift flag and restores 1.5 speed before the reload on the
		// next step.
		Assert.True(!cadou.oferitFB && Time.timeScale == 1.5f);
		Pas();
		Assert.Equal(2, construiri);

		Run(0.6f);
		Pauzeaza();
		// NivelRestart resets to normal speed 1 rather than 1.5 and reloads the level.
		Buton(new GameObject("restart").AddComponent<NivelRestart>().ReseteazaNivel).onClick.Invoke();
		Assert.Equal(1f, Time.timeScale);
		Pas();
		Assert.Equal(3, construiri);

		Run(0.6f);
		Pauzeaza();
		Button reluare = Copil(pauza.panouPauza, "Resume").AddComponent<Button>();
		reluare.gameObject.AddComponent<Resume>().meniuPauza = pauza.panouPauza;
		reluare.onClick.Invoke();
		Assert.False(pauza.panouPauza.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		pauza.SchimbaCaz("meniu");
		Assert.Equal("Home?", pauza._textIntrebare.text);
		pauza.confirmDa();
		Pas();
		Assert.Equal("_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Pauza_PartajareSiGalerie()
	{
		Joaca();
		Pauzeaza();
		AndroidNativeUtility retea = SA_Singleton<AndroidNativeUtility>.Instance;
		VerificareConexiuneInternet verificare = gui.GetComponent<VerificareConexiuneInternet>();
		retea.HostNetworkInfo.IpAddress = "0.0.0.0";
		verificare.adresaPing = ""; // no address: no ping answers
		Partajeaza(3.2f);
		// The no-internet warning stays up for about three seconds of real time, since game time
		// is stopped while paused.
		Assert.True(pauza.avertismentLipsaInternet.activeSelf);
		Run(2.9f);
		Assert.True(pauza.avertismentLipsaInternet.activeSelf);
		Run(0.2f); // real time while the game is frozen
		Assert.False(pauza.avertismentLipsaInternet.activeSelf);

		retea.HostNetworkInfo.IpAddress = "127.0.0.1";
		verificare.adresaPing = "127.0.0.1";
		Partajeaza(0.1f);
		// With a network but no login, sharing shows the login warning instead.
		Assert.True(pauza.avertismentNecesitaLogare.activeSelf);
		Assert.Equal("Oops! You need to login first...", pauza.avertismentNecesitaLogare.GetComponent<Text>().text);

		SPFacebook fb = SA_Singleton<SPFacebook>.Instance;
		fb.HostCanLogin = true;
		fb.Login();
		Joc.ConectatLaFB = true;
		Partajeaza(0.1f);
		Run(1f); // the gift is credited 0.7 s later
		Assert.Equal(5, Invieri);
		Partajeaza(0.1f);
		Run(1f);
		// A second share posts again but grants no second gift, so revives stay at 5.
		Assert.Equal((2, 5), (fb.Posts.Count, Invieri));

		pauza.SalveazaCapturaEcranPeMobil();
		Pas();
		Assert.Equal(("Image saved to gallery!", Color.green), (pauza._textCESalvata.text, pauza.avertismentCESalvata.GetComponent<Image>().color));
		SA_Singleton<AndroidCamera>.Instance.HostSaveSucceeds = false;
		pauza.SalveazaCapturaEcranPeMobil();
		Pas();
		Assert.Equal(("Saving image to gallery failed!", Color.red), (pauza._textCESalvata.text, pauza.avertismentCESalvata.GetComponent<Image>().color));
	}

	/// <summary>
	/// Selects Facebook and opens the share prompt, waits for the check, then confirms. The wait
	/// gives the connectivity check time to finish before confirming.
	/// </summary>
	void Partajeaza(float asteptare)
	{
		pauza.SchimbaReteaSocializare("facebook");
		pauza.SchimbaCaz("distribuie");
		Run(asteptare);
		pauza.confirmDa();
		Pas();
	}

	/// <summary>
	/// Reads the skeleton's tint so power effects on the player's colour can be compared; white
	/// means untinted.
	/// </summary>
	Color Culoare() { Spine.Skeleton s = ctrl.skeletonAnimation.skeleton; return new Color(s.r, s.g, s.b, s.a); }

	/// <summary>
	/// A hazard whose trigger drains the player's health bar.
	/// </summary>
	SimpleEvent Pericol()
	{
		SimpleEvent ev = new GameObject("tepi").AddComponent<SimpleEvent>();
		ev.onTriggerEnterAction.energyBar = sj.baraViata;
		ev.gameObject.AddComponent<ValoriDaune>();
		return ev;
	}

	CheckPoint PuneCP(string nume, CheckPoint.TipCheckpoint tip, GameObject efect)
	{
		CheckPoint cp = new GameObject(nume).AddComponent<CheckPoint>();
		cp._tipCheckpoint = tip; cp._guiJucator = gui; cp._sufletJucator = sj; cp.efectInviere = efect;
		Umple(cp, cp.gameObject);
		cp.imagineLumina.SetActive(false);
		return cp;
	}

	Putere PutereDe(SuperPuteri.TipPutere tip) { return sj.GetComponents<Putere>().First(p => p.tipPutere == tip); }
	/// <summary>
	/// Spawns a pickup of the given type and touches it with the body collider.
	/// </summary>
	void Ridica(T tip) { TipSuperPutere ob = new GameObject("putere").AddComponent<TipSuperPutere>(); ob._tipPutere = tip; Atinge(ob, corp); }
	static OmoaraJucator Capcana() { GameObject lac = new GameObject("lac"); lac.AddComponent<PleoscLac>(); return lac.AddComponent<OmoaraJucator>(); }
	static Button Buton(UnityEngine.Events.UnityAction la) { Button b = new GameObject("buton").AddComponent<Button>(); b.onClick.AddListener(la); return b; }
	/// <summary>
	/// Delivers a trigger contact without physics, so the result is visible immediately.
	/// </summary>
	static void Atinge(Component ob, Collider2D c) { ob.SendMessage("OnTriggerEnter2D", c); }
	static void Pauzeaza() { HostLoop.PressKey("escape"); Pas(); }
	void Joaca() { Incarca(); Run(0.6f); }
	static int Decese { get { return PlayerPrefs.GetInt("TotalDecese"); } }
	static void Run(float s) { HostLoop.Run(s); }
	static void Pas() { HostLoop.Step(); }
	static SufletJoc Joc { get { return SufletJoc.copie; } }
	static AudioSource Muzica { get { return Joc.GetComponent<AudioSource>(); } }
	static void Stoc(string cheie, int n) { DBManager.SetPlayerData(cheie, new JSONData(n)); }
	static int Invieri { get { return DBManager.GetPlayerData("invieri").AsInt; } }
	static GameObject Copil(GameObject parinte, string nume) { GameObject go = new GameObject(nume); go.transform.SetParent(parinte.transform); return go; }
	/// <summary>
	/// T here is the method's own type parameter, not the power-type alias. Each of the n children
	/// gets a new T component.
	/// </summary>
	static T[] Sir<T>(GameObject g, int n) where T : Component { return Enumerable.Range(0, n).Select(i => Copil(g, "x").AddComponent<T>()).ToArray(); }

	// What the inspector holds: every empty GameObject, Transform or UI field gets its own child object.
	static void Umple(Component c, GameObject parinte)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields already holding a live object are kept, which lets callers wire fields before
			// filling the rest.
			if (f.GetValue(c) as UnityEngine.Object != null) continue;
			Type t = f.FieldType;
			// Each created child is named after its field, which gives Copil lookups and debugging
			// a readable hierarchy. Field types other than those listed here, arrays included,
			// stay unset.
			if (t == typeof(GameObject)) f.SetValue(c, Copil(parinte, f.Name));
			else if (t == typeof(Transform)) f.SetValue(c, Copil(parinte, f.Name).transform);
			else if (typeof(Graphic).IsAssignableFrom(t) || typeof(Selectable).IsAssignableFrom(t) || t == typeof(EnergyBar) || t == typeof(SkeletonAnimation))
				f.SetValue(c, Copil(parinte, f.Name).AddComponent(t));
		}
	}
}
