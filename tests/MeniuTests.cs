/*
 * Drives the menu-side components: language switching, settings, music, the intro and cinematic,
 * the bestiary, statistics and sharing, achievements, the enemy table, level select, the score
 * store, the leaderboard cell, tip translation, the review screen and the flag. Most components
 * are built on inactive objects and filled by Umple before SetActive(true), so their Awake and
 * OnEnable already see the inspector fields. Suflet adds the persistent SufletJoc that several
 * components read, and it must be created before them. Time passes through HostLoop.Step and
 * HostLoop.Run. Results are read back from the components, PlayerPrefs, the loaded level name and
 * the host singletons of the services.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using MadLevelManager;
using SmartLocalization;
using SIS;
using AlvoLia;
using Xunit;

// Main menu, settings and progress screens.
public class MeniuTests : TestJoc
{
	/// <summary>
	/// Adds T to a new object named nume, or named after the type when no name is given.
	/// </summary>
	static T Nou<T>(string nume = null) where T : Component { return new GameObject(nume ?? typeof(T).Name).AddComponent<T>(); }

	// An object built inactive, so the inspector fields are set before its Awake.
	static GameObject Inactiv(string nume) { GameObject go = new GameObject(nume); go.SetActive(false); return go; }

	/// <summary>
	/// An Image with its own sprite, so sprites can be compared by reference.
	/// </summary>
	static Image Img() { Image i = Nou<Image>(); i.sprite = new Sprite(); return i; }

	// Assigns every UI and object field a new one, as the scene's inspector does.
	static void Umple(object c)
	{
		// GetFields with no flags returns only public fields. Each GameObject field gets a new
		// object, each Image gets one with a sprite, and each other component type gets a new
		// object carrying that component. Button fields and non-object fields such as strings and
		// lists are left as they were.
		foreach (var f in c.GetType().GetFields())
		{
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
			else if (t == typeof(Image)) f.SetValue(c, Img());
			else if (typeof(Component).IsAssignableFrom(t) && t != typeof(Button)) f.SetValue(c, new GameObject(f.Name).AddComponent(t));
		}
	}

	static SufletJoc Suflet(string limba = null)
	{
		// The language is stored before SufletJoc is created, so the component finds it when it
		// wakes. RealizariJucator shares the same object.
		if (limba != null) PlayerPrefs.SetString("limbaJoc", limba);
		var go = new GameObject("SufletJoc");
		go.AddComponent<AudioSource>();
		var s = go.AddComponent<SufletJoc>();
		go.AddComponent<RealizariJucator>();
		HostLoop.Step();
		return s;
	}

	static MP_Setari Setari(out LimbaJoc limba)
	{
		// LimbaJoc shares the SETARI object. Both components are filled, and the slider listeners
		// hooked, while the object is still inactive.
		var go = Inactiv("SETARI");
		var s = go.AddComponent<MP_Setari>();
		Umple(s);
		s.sliderMuzica.onValueChanged.AddListener(v => s.VolumMuzica());
		s.sliderSunete.onValueChanged.AddListener(v => s.VolumSunete());
		limba = go.AddComponent<LimbaJoc>();
		Umple(limba);
		// Twelve flags, each with its own texture, so Assert.Same can tell which flag icoSteag
		// shows. Their order follows the language buttons below.
		limba.steaguri = Enumerable.Range(0, 12).Select(i => { RawImage r = Nou<RawImage>(); r.texture = new Texture2D(1, 1); return r; }).ToArray();
		go.SetActive(true);
		return s;
	}

	[Fact]
	public void Limba_ButoaneSalveazaCodSteagSiTexte()
	{
		var suflet = Suflet("ro-RO");
		Assert.Equal("Fonduri insuficiente!", suflet.textBaniInsuficienti);
		var setari = Setari(out LimbaJoc l);
		// With ro-RO stored, the flag at index 1 is shown at start.
		Assert.Same(l.steaguri[1].texture, l.icoSteag.texture);
		Action[] butoane = { l.InEngleza, l.InRomana, l.InFranceza, l.InGermana, l.InRusa, l.InSpaniola, l.InPortugheza, l.InOlandeza, l.InItaliana, l.InChineza, l.InJaponeza, l.InKoreana };
		var coduri = new[] { "en-US", "ro-RO", "fr", "de", "ru", "es", "pt", "nl", "it", "zh-CHS", "ja", "ko" };
		// For each language the case opens the language message and presses the button. It then
		// checks that the code was saved, the matching flag is shown and the message is closed.
		for (int i = 0; i < 12; i++)
		{
			setari.AfiseazaMesajLimba();
			butoane[i]();
			Assert.Equal(coduri[i], PlayerPrefs.GetString("limbaJoc"));
			Assert.Same(l.steaguri[i].texture, l.icoSteag.texture);
			Assert.False(setari.mesajLimbi.activeSelf);
			if (i == 0) Assert.Equal("Insufficient funds!", suflet.textBaniInsuficienti);
		}
		// the languages with no file keep the last texts (Romanian)
		Assert.Equal("Fonduri insuficiente!", suflet.textBaniInsuficienti);
	}

	/// <summary>
	/// CallerFilePath supplies this source file's path at compile time. Two levels up from
	/// tests/MeniuTests.cs is the folder that holds src.
	/// </summary>
	static string Radacina([CallerFilePath] string fisier = "") { return Path.GetDirectoryName(Path.GetDirectoryName(fisier)); }

	[Fact]
	public void Limba_FisiereleAuToateCheile()
	{
		// Collects every literal key passed to GetTextValue in the sources. Keys built at run time
		// are not matched.
		var chei = Directory.GetFiles(Path.Combine(Radacina(), "src"), "*.cs", SearchOption.AllDirectories)
			.SelectMany(f => Regex.Matches(File.ReadAllText(f), "GetTextValue\\s*\\(\\s*\"([^\"]+)\"").Select(m => m.Groups[1].Value))
			.Distinct().ToArray();
		// Guards against the pattern matching nothing, which would let the key check pass on an
		// empty list.
		Assert.NotEmpty(chei);
		var ml = LanguageManager.Instance;
		foreach (string cod in new[] { "en-US", "ro-RO" })
		{
			ml.ChangeLanguage(cod);
			// Comparing with an empty array makes a failure list the keys missing for that
			// language.
			Assert.Equal(new string[0], chei.Where(k => !ml.HasKey(k)));
		}
	}

	[Fact]
	public void Setari_ImpliciteVolumeSalvareRetele()
	{
		var suflet = Suflet();
		suflet.ConectatLaGP = true;
		var s = Setari(out LimbaJoc l);
		// With nothing saved, both sliders default to 0.5, replays are on and notifications off.
		// The GP icon is on because ConectatLaGP is set, FB is off and TW is on.
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { s.sliderMuzica.value, s.sliderSunete.value });
		Assert.Equal(new[] { true, false }, new[] { s.toggleReluari.isOn, s.toggleNotificari.isOn });
		Assert.Equal(new[] { false, true, true }, new[] { s.icoFB.activeSelf, s.icoGP.activeSelf, s.icoTW.activeSelf });

		// The mute toggle sets its slider to 0 when on and to 1 when off.
		s.toggleMuzica.isOn = true; s.ActulizeazaVolumMuzica();
		Assert.Equal(0f, s.sliderMuzica.value);
		s.toggleMuzica.isOn = false; s.ActulizeazaVolumMuzica();
		Assert.Equal(1f, s.sliderMuzica.value);
		s.sliderMuzica.value = 0.4f;
		// After one frame the toggles follow the sliders: music at 0.4 is not muted, while sounds
		// are muted.
		s.toggleSunete.isOn = true; s.ActulizeazaVolumSunete();
		HostLoop.Step();
		Assert.Equal(new[] { false, true }, new[] { s.toggleMuzica.isOn, s.toggleSunete.isOn });

		s.toggleReluari.isOn = false;
		s.toggleNotificari.isOn = true;
		// Disabling the settings object saves the choices. vm is 0.4 and ves is 0, notifications
		// on are stored as "notOP", and the music volume reaches SufletJoc's AudioSource.
		s.gameObject.SetActive(false);
		Assert.Equal(new[] { 0.4f, 0f }, new[] { PlayerPrefs.GetFloat("vm"), PlayerPrefs.GetFloat("ves") });
		Assert.Equal("notOP", PlayerPrefs.GetString("Prefnotificari"));
		Assert.Equal(0.4f, suflet.GetComponent<AudioSource>().volume);

		// the replay choice reaches the recorder of the next level
		var nivel = Inactiv("REC");
		// The recorder is built inactive so its display is set before it wakes. With replays
		// switched off in settings, it starts recording.
		var rec = nivel.AddComponent<InregistrareReluari>();
		rec.recAfis = Nou<RawImage>("img_rec").gameObject;
		nivel.SetActive(true);
		Assert.True(Everyplay.IsRecording);
	}

	[Fact]
	public void Setari_CitesteAlegerileSalvate()
	{
		Suflet();
		// The saved choices read back as follows: "videoActiv" shows the replay toggle off, and
		// "notOP" shows the notification toggle on.
		PlayerPrefs.SetFloat("vm", 0.3f);
		PlayerPrefs.SetFloat("ves", 0.7f);
		PlayerPrefs.SetString("Prefnotificari", "notOP");
		PlayerPrefs.SetString("Reluare", "videoActiv");
		var s = Setari(out LimbaJoc l);
		Assert.Equal(new[] { 0.3f, 0.7f }, new[] { s.sliderMuzica.value, s.sliderSunete.value });
		Assert.True(s.toggleNotificari.isOn);
		Assert.False(s.toggleReluari.isOn);
	}

	[Fact]
	public void Muzica_GreutatiSiComenzi()
	{
		var suflet = Suflet();
		var sursa = suflet.GetComponent<AudioSource>();
		var clipuri = new[] { new AudioClip("a", 100), new AudioClip("b", 100), new AudioClip("c", 100) };
		// The weights 2, 1 and 1 total 4.
		var greutati = new[] { 2, 1, 1 };
		for (int i = 0; i < 3; i++) suflet.melodii.Add(new Melodie { melodie = clipuri[i], probabilitate = greutati[i] });
		suflet.volum = 0.6f;
		UnityEngine.Random.InitState(107); // the first draw of 0..4 with this seed is 2.503
		// 2.503 lies past the first clip's share (0..2) and inside the second clip's share (2..3),
		// which matches the expected clipuri[1]. PuneOPiesa sets the clip and volume without
		// starting playback.
		suflet.PuneOPiesa();
		Assert.Same(clipuri[1], sursa.clip);
		Assert.Equal(0.6f, sursa.volume);
		Assert.False(sursa.isPlaying);
		// Presses play, pause, resume and stop in turn, checking isPlaying after each.
		var pasi = new (Action, bool)[] { (suflet.SaCanteMuzica, true), (suflet.PauzaMuzica, false), (suflet.ReiaMuzica, true), (suflet.OpresteMuzica, false) };
		foreach (var (buton, canta) in pasi) { buton(); Assert.Equal(canta, sursa.isPlaying); }
	}

	[Fact]
	public void Intro_VideoSiAnimatie()
	{
		// IntroJoc starts the intro movie on its first frame and loads _MainMenu between 10.8 and
		// 11.1 s.
		Nou<IntroJoc>();
		HostLoop.Step();
		Assert.Equal(new[] { "WelvaNix_Intro_v2.mp4" }, HostLoop.Movies);
		HostLoop.Run(10.8f);
		Assert.NotEqual("_MainMenu", Application.loadedLevelName);
		HostLoop.Run(0.3f);
		Assert.Equal("_MainMenu", Application.loadedLevelName);

		// With the intro animation set to 4 s, the cinematic loads numeNivel between 3.9 and 4.1 s
		// after activation.
		SkeletonAnimation.Durations["intro"] = 4f;
		var go = Inactiv("CINEMATIC");
		go.AddComponent<SkeletonAnimation>();
		var c = go.AddComponent<CinematicEFT>();
		c.animatieIntro = "intro"; c.numeNivel = "The Castle 1";
		go.SetActive(true);
		HostLoop.Run(3.9f);
		Assert.Equal("_MainMenu", Application.loadedLevelName);
		HostLoop.Run(0.2f);
		Assert.Equal("The Castle 1", Application.loadedLevelName);
	}

	static IstoricInamici Bestiar()
	{
		var go = Inactiv("ALMANAH");
		var b = go.AddComponent<IstoricInamici>();
		Umple(b);
		b.animatieATACA = "ataca"; b.animatieLOVIT = "lovit";
		// There are 28 entries with power 10 + i and life 50 + i, so entry 4 has power 14.
		for (int i = 0; i < 28; i++)
		{
			Button btn = Nou<Button>(); btn.image = Img();
			b.personaje.Add(new IstoricInamici._Personaje { TextNumePersonaj = Nou<Text>(), textDescriere = Nou<Text>(),
				referintaICO = Img(), referintaIcoColor = Img(), _btnCaracter = btn, icoFrica = Img(), etichetaNou = new GameObject("nou"), _putere = 10 + i, _viata = 50 + i });
		}
		go.SetActive(true);
		return b;
	}

	[Fact]
	public void Bestiar_TabBlocatNouVazut()
	{
		var suflet = Suflet();
		var b = Bestiar();
		var p = b.personaje;
		p[0].deblocat = true; p[0].nou = true;
		// Entry 0 is new when the enemy tab opens. Its new flag and label clear between 0.4 and
		// 0.6 s, and its icon becomes the weapon image.
		b.SchimbaTipulDeCaracter("inamici");
		HostLoop.Run(0.4f);
		Assert.True(p[0].nou);
		HostLoop.Run(0.2f);
		Assert.False(p[0].nou);
		Assert.False(p[0].etichetaNou.activeSelf);
		Assert.Same(p[0].icoFrica.sprite, b._imagineArma.sprite);

		// schelet is locked, so it shows a placeholder name, a hint about where to find it, and a
		// red channel of 0 on the avatar.
		b.SchimbaInamic("schelet");
		Assert.Equal("Undiscovered", b._numePERSONAJ.text);
		Assert.Equal("Find this creature in  THE DUNGEON", b._descrierePersonaj.text);
		Assert.Equal(0f, b._avatarINAMIC.skeleton.r);

		// With strigoi set, zombi (entry 4) is unlocked and shows its own icon, power 14 and its
		// description, while entry 0's description is hidden.
		suflet.strigoi = true;
		b.SchimbaInamic("zombi");
		Assert.True(p[4].deblocat);
		Assert.Same(p[4].icoFrica.sprite, b._imagineArma.sprite);
		Assert.Equal(14, b.puterePersonaj.valueCurrent);
		Assert.True(p[4].textDescriere.gameObject.activeSelf && !p[0].textDescriere.gameObject.activeSelf);
	}

	[Fact]
	public void Bestiar_ArmePuteriAvatar()
	{
		Suflet();
		var b = Bestiar();
		// Weapon 17 is chosen before the weapons tab opens. The enemy avatar hides at once, and
		// the locked text with its unlock level appears by 0.5 s.
		b.NumarArma(17);
		b.SchimbaTipulDeCaracter("arme");
		Assert.False(b._avatarINAMIC.gameObject.activeSelf);
		HostLoop.Run(0.5f);
		Assert.Equal("Locked", b._numePERSONAJ.text);
		Assert.Equal("Unlock this weapon on level 12", b._descrierePersonaj.text);

		DBManager.SetToSelected("kate", false);
		// With kate selected, the power preview uses her skin and the Magnet slot shows the magnet
		// attachment.
		b.SchimbaPuterea("Magnet");
		Assert.Equal("Kate", b._avatarFETE_IDLE.skeleton.Skin.name);
		Assert.Equal("magnet", b._avatarFETE_IDLE.skeleton.FindSlot("Magnet").Attachment.Name);

		// The attack animation returns to idle within 1.5 s. A hit shows one of five lines, which
		// clears, along with a return to idle, within 1.5 s.
		b.AtacAvatar();
		Assert.Equal("ataca", b._avatarINAMIC.AnimationName);
		HostLoop.Run(1.5f);
		Assert.Equal("idle", b._avatarINAMIC.AnimationName);
		b.LovesteAvatar();
		Assert.Contains(b._dialogPersonaj.text, new[] { "Auchh...", "Ahhhh...", "Rrrr...", "Vrrr...", "Auuu..." });
		HostLoop.Run(1.5f);
		Assert.Equal("", b._dialogPersonaj.text);
		Assert.Equal("idle", b._avatarINAMIC.AnimationName);
	}

	static StatisticaJucator Statistica()
	{
		var go = Inactiv("STATISTICI");
		var st = go.AddComponent<StatisticaJucator>();
		Umple(st);
		// The error and success panels start hidden, so later checks see them only after a result.
		st.ecranEroare.SetActive(false);
		st.mesajStatsPostatCuSucces.SetActive(false);
		go.SetActive(true);
		return st;
	}

	static void Totaluri()
	{
		PlayerPrefs.SetInt("UsturoiTotal", 1200);
		PlayerPrefs.SetInt("InamiciTotal", 40);
		PlayerPrefs.SetInt("PunctajTotal", 900);
		// 90061.7 s is 25 h, 1 min and 1.7 s. It is shown as 25h:01m:01s, with the fraction
		// dropped.
		PlayerPrefs.SetFloat("TimpJocTotal", 90061.7f);
		PlayerPrefs.SetInt("TotalRealizari", 7);
	}

	[Fact]
	public void Statistica_TotaluriSiGooglePlay()
	{
		var suflet = Suflet();
		Totaluri();
		// Three stars in levels are counted out of 162, and the menu star is skipped.
		MadLevelProfile.SetLevelBoolean("The Castle 1", "star_1", true);
		MadLevelProfile.SetLevelBoolean("The Castle 1", "star_3", true);
		MadLevelProfile.SetLevelBoolean("The Dungeon 7", "star_2", true);
		MadLevelProfile.SetLevelBoolean("_MainMenu", "star_1", true); // not a Level: not counted
		var st = Statistica();
		HostLoop.Run(0.2f);
		Assert.Equal(new[] { "1200", "3 / 162", "25h:01m:01s", "7/50" }, new[] { st.totalUsturoiT.text, st.totalPaginiT.text, st.totalTimpJocT.text, st.totalRealizari.text });

		var gp = GooglePlayManager.Instance;
		// The leaderboards UI opens between 2.9 and 3.1 s. With ConectatLaGP off, no score is sent
		// even after 9 s in total.
		st.AfisareClasamente();
		HostLoop.Run(2.9f);
		Assert.Empty(gp.ShownUI);
		HostLoop.Run(0.2f);
		Assert.Equal(new[] { "leaderboards" }, gp.ShownUI);
		HostLoop.Run(6f);
		Assert.Empty(gp.Scores); // not connected: nothing sent
		// Once connected, a new statistics screen opens the achievements UI at once. By 9.1 s the
		// three totals are sent, in this order.
		suflet.ConectatLaGP = true;
		Statistica().AfisareRealizari();
		Assert.Equal("achievements", gp.ShownUI[1]);
		HostLoop.Run(9.1f);
		Assert.Equal(new[] { "leaderboard_total_score=900", "leaderboard_monsters_killed=40", "leaderboard_garlic_collected=1200" }, gp.Scores);
	}

	[Fact]
	public void Statistica_Distribuire()
	{
		Suflet();
		var st = Statistica();
		// The loading screen is not in the frame the shared image is taken from.
		st.ecranIncarcare.SetActive(false);
		// The share goes out on the next frame, and the loading screen is still off.
		st.DistribuieStatistica();
		Assert.False(st.ecranIncarcare.activeSelf);
		HostLoop.Step();
		Assert.Single(AndroidSocialGate.Shares);
		var fb = SPFacebook.Instance;
		fb.HostCanLogin = true;
		// The first Facebook call only logs in. The second posts the share text and shows the
		// success message, which hides within 3.1 s.
		st.DistribuiePasaportStats("facebook");
		HostLoop.Run(0.1f);
		Assert.True(fb.IsLoggedIn);
		Assert.Empty(fb.Posts);
		st.DistribuiePasaportStats("facebook");
		HostLoop.Run(0.1f);
		Assert.Equal(new[] { "Playing Escape from Transylvania\nGET IT NOW: https://game.example/get" }, fb.Posts);
		Assert.Equal("Successfully posted to Facebook!", st.textMesajSPS.text);
		Assert.True(st.mesajStatsPostatCuSucces.activeSelf);
		HostLoop.Run(3.1f);
		Assert.False(st.mesajStatsPostatCuSucces.activeSelf);

		var tw = AndroidTwitterManager.Instance;
		// The first Twitter call only authenticates. A failed post then shows the error screen
		// without the success message, and a later successful post shows it.
		tw.HostCanLogin = true;
		tw.HostPostSucceeds = false;
		st.DistribuiePasaportStats("twitter");
		HostLoop.Run(0.1f);
		Assert.True(tw.IsAuthed);
		st.DistribuiePasaportStats("twitter");
		HostLoop.Run(0.1f);
		Assert.True(st.ecranEroare.activeSelf);
		Assert.False(st.mesajStatsPostatCuSucces.activeSelf);
		tw.HostPostSucceeds = true;
		st.DistribuiePasaportStats("twitter");
		HostLoop.Run(0.1f);
		Assert.Equal("Successfully posted to Twitter!", st.textMesajSPS.text);
		Assert.True(st.mesajStatsPostatCuSucces.activeSelf);
	}

	[Fact]
	public void Statistica_Resetare()
	{
		Suflet();
		// A DBManager object is added so the funds can be set and then reset.
		new GameObject("IAP").AddComponent<DBManager>();
		DBManager.IncreaseFunds("usturoi", 300);
		PlayerPrefs.SetInt("UsturoiTotal", 5);
		MadLevelProfile.SetLevelLocked("The Castle 2", false);
		var st = Statistica();
		// The reset zeroes UsturoiTotal, relocks The Castle 2 and zeroes the garlic. It then loads
		// _Intro_Joc between 4.9 and 5.1 s.
		st.ResetarePunctaj();
		Assert.Equal(0, PlayerPrefs.GetInt("UsturoiTotal"));
		Assert.True(MadLevelProfile.IsLevelLocked("The Castle 2"));
		Assert.Equal(0, DBManager.GetFunds("usturoi"));
		HostLoop.Run(4.9f);
		Assert.NotEqual("_Intro_Joc", Application.loadedLevelName);
		HostLoop.Run(0.2f);
		Assert.Equal("_Intro_Joc", Application.loadedLevelName);
	}

	[Fact]
	public void Realizari_BenziSiTitluri()
	{
		var suflet = Suflet("ro-RO");
		var r = suflet.GetComponent<RealizariJucator>();
		Umple(r);
		// The player has 1200 games played, 3500 garlic in total and 5000 vampire kills, with the
		// texts in Romanian.
		PlayerPrefs.SetInt("TotalJucat", 1200);
		PlayerPrefs.SetInt("UsturoiTotal", 3500);
		PlayerPrefs.SetInt("vampir", 5000);
		// The rank and wealth checks post their achievements within 1.1 s. The list is live, so
		// entries added later by OferaRealizareDacaEsteCazul appear after the first two.
		suflet.OferaRealizareDacaEsteCazul();
		r.VerificaSiSchimbaRank();
		r.VerificaSiSchimbaStatusEconomic();
		HostLoop.Run(1.1f);
		Assert.Equal("Vanator de monstri", r.titluRank.text);
		Assert.Equal("Muncitor dedicat", r.titluEconomic.text);
		var gp = GooglePlayManager.Instance.Achievements;
		// The wealth title unlocks its garlic achievement, not a round rank's.
		Assert.Equal(new[] { "achievement_slayer", "achievement_dedicated_worker" }, gp);
		HostLoop.Run(2f);
		// Distinct is needed because achievement_dedicated_worker can be posted by both paths.
		Assert.Equal(new[] { "achievement_survivior", "achievement_dedicated_worker", "achievement_vampire_5000" }, gp.Skip(2).Distinct());
	}

	[Fact]
	public void Realizari_GoluriSiPragMic()
	{
		var suflet = Suflet();
		var r = suflet.GetComponent<RealizariJucator>();
		Umple(r);
		PlayerPrefs.SetInt("TotalJucat", 1200);
		PlayerPrefs.SetInt("schelet", 2000); // still in the 500 band, up to 2499
		PlayerPrefs.SetInt("draclia", 600);  // ends the check at the first threshold
		// By 3.1 s three achievements are posted: survivor for 1200 played, moroi_500 for schelet
		// 2000 and demon_500 for draclia 600.
		suflet.OferaRealizareDacaEsteCazul();
		HostLoop.Run(3.1f);
		var gp = GooglePlayManager.Instance.Achievements;
		Assert.Equal(new[] { "achievement_survivior", "achievement_moroi_500", "achievement_demon_500" }, gp);

		// 5 games played and no garlic total give the lowest titles, in English because no
		// language was set. No new achievement arrives within 1.1 s, so the count stays 3.
		PlayerPrefs.SetInt("TotalJucat", 5);
		r.VerificaSiSchimbaRank();
		r.VerificaSiSchimbaStatusEconomic();
		Assert.Equal("Tourist", r.titluRank.text);
		Assert.Equal("Modest Picker", r.titluEconomic.text);
		HostLoop.Run(1.1f);
		Assert.Equal(3, gp.Count);
	}

	[Fact]
	public void TabelInamici_Valori()
	{
		PlayerPrefs.SetInt("vampir", 12);
		PlayerPrefs.SetInt("subCapcana", 3);
		MadLevelProfile.SetLevelLocked("The Castle 2", false);
		MadLevelProfile.SetLevelLocked("The Dungeon 7", false); // another group
		var go = Inactiv("TABEL");
		var t = go.AddComponent<ValoriInamiciCpacane>();
		// The table has fourteen cells. Cell 0 is vampir (12) in yellow, cell 1 is a zero count in
		// red, cell 12 is subCapcana (3) and cell 13 reads 2.
		t.dateTabel = Enumerable.Range(0, 14).Select(i => Nou<Text>()).ToArray();
		go.SetActive(true);
		HostLoop.Step();
		Assert.Equal(new[] { "12", "0", "3", "2" }, new[] { 0, 1, 12, 13 }.Select(i => t.dateTabel[i].text));
		Assert.True(t.dateTabel[0].color == Color.yellow);
		Assert.True(t.dateTabel[1].color == Color.red);
	}

	static SelectieNivele Selectie(out MadLevelGridLayout grid)
	{
		var go = Inactiv("GRID");
		// The grid and SelectieNivele share one object, so the title can follow the grid's current
		// page.
		grid = go.AddComponent<MadLevelGridLayout>();
		var s = go.AddComponent<SelectieNivele>();
		Umple(s);
		go.SetActive(true);
		HostLoop.Step();
		return s;
	}

	[Fact]
	public void SelectieNivele_CapitolSiIesiri()
	{
		var suflet = Suflet("ro-RO");
		var s = Selectie(out MadLevelGridLayout grid);
		// The chapter title follows the grid page: page 0 is Castel and page 3 is Pestera. Page 10
		// has no chapter, so the last title stays.
		Assert.Equal("Castel", s.textNumeCapitol.text);
		grid.currentPage = 3;
		HostLoop.Step();
		Assert.Equal("Pestera", s.textNumeCapitol.text);
		grid.currentPage = 10; // no such chapter: the title stays
		HostLoop.Step();
		Assert.Equal("Pestera", s.textNumeCapitol.text);
		// limbaSetata on SufletJoc sets the title language for a screen created after the change.
		suflet.limbaSetata = "en-US";
		var en = Selectie(out MadLevelGridLayout grid2);
		Assert.Equal("The Castle", en.textNumeCapitol.text);

		// Escape loads MENIUPRINCIPAL. MergiLaMeniu loads the named level, or MENIUPRINCIPAL when
		// the name is empty.
		HostLoop.PressKey("escape");
		HostLoop.Step();
		Assert.Equal("MENIUPRINCIPAL", Application.loadedLevelName);
		s.MergiLaMeniu("The Cave 13");
		HostLoop.Step();
		Assert.Equal("The Cave 13", Application.loadedLevelName);
		s.MergiLaMeniu("");
		HostLoop.Step();
		Assert.Equal("MENIUPRINCIPAL", Application.loadedLevelName);
	}

	[Fact]
	public void Punctaje_ListaResetSiFacebook()
	{
		PlayerPrefs.SetInt("PunctajTotal", 500);
		var fb = SPFacebook.Instance;
		fb.HostCanLogin = true;
		fb.Login();
		var go = Inactiv("SCOR");
		var sm = go.AddComponent<ScoreManager>();
		Umple(sm);
		go.SetActive(true);
		HostLoop.Step();
		Assert.Equal("Punctajul meu pe FB: 0", sm.puncteFB.text);
		// Each AdaugaPuncteFB posts 100 over the last score, starting from the stored 500, so 600
		// and then 700. The label shows 0 until PunctajFB reads back 700.
		sm.AdaugaPuncteFB();
		sm.AdaugaPuncteFB();
		Assert.Equal(new[] { 600, 700 }, fb.Scores);
		sm.PunctajFB();
		Assert.Equal("Punctajul meu pe FB: 700", sm.puncteFB.text);

		// The in-memory store works like this: ChangeScore on an absent name starts it at 0, and
		// unknown names read 0. Names come back in insertion order. Each set or change raises the
		// counter, to 3 here, and Reset raises it once more, to 4, while clearing the names.
		sm.SetScore("Radu", "punctaj", 300);
		sm.ChangeScore("Ioana", "punctaj", 50);
		sm.ChangeScore("Radu", "punctaj", 100);
		Assert.Equal(400, sm.GetScore("Radu", "punctaj"));
		Assert.Equal(0, sm.GetScore("Vlady", "punctaj"));
		Assert.Equal(new[] { "Radu", "Ioana" }, sm.GetPlayerNames("punctaj"));
		Assert.Equal(3, sm.GetChangeCounter());
		sm.Reset();
		Assert.Equal(4, sm.GetChangeCounter());
		Assert.Empty(sm.GetPlayerNames());

		// Unlike SelectieNivele, an empty name here loads nothing and logs a warning.
		sm.MergiLaMeniu("");
		HostLoop.Step();
		Assert.Equal("", Application.loadedLevelName);
		Assert.Contains(HostLoop.Logs, m => m.StartsWith("Warning: ***UPS"));
	}

	[Fact]
	public void CasutaTop_Disable()
	{
		var go = Inactiv("CASUTA");
		var c = go.AddComponent<CasutaTopGooglePlay>();
		Umple(c);
		c.loc.text = "1"; c.punctaj.text = "900"; c.numeJucator.text = "Radu";
		// The avatar's material is captured before activation; after activation the avatar holds a
		// different instance.
		var comun = c.avatar.material;
		go.SetActive(true);
		Assert.NotSame(comun, c.avatar.material);
		// Disable blanks the place, score and name, and disables the avatar.
		c.Disable();
		Assert.Equal("", c.loc.text + c.punctaj.text + c.numeJucator.text);
		Assert.False(c.avatar.enabled);
	}

	static MadText Sfat(string cheie, string text)
	{
		// The label text is set before the translator wakes, so a key the language lacks leaves
		// that text in place.
		var go = Inactiv("SFAT");
		var label = go.AddComponent<MadText>();
		label.text = text;
		go.AddComponent<TraducereSfaturi>().key = cheie;
		go.SetActive(true);
		return label;
	}

	[Fact]
	public void Sfat_LimbaRandNouCheieLipsa()
	{
		// A known key is replaced by its English text, and the link key's line break becomes
		// Environment.NewLine. Changing the language updates labels already shown, while the
		// missing key keeps "din scena".
		var acasa = Sfat("UI_PAUZA_MENIU_PRINCIPAL", "");
		var lipsa = Sfat("SFAT_INEXISTENT", "din scena");
		var link = Sfat("UI_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK", "");
		HostLoop.Step();
		Assert.Equal("Home?", acasa.text);
		Assert.Equal("Playing Escape from Transylvania" + Environment.NewLine + "GET IT NOW: https://game.example/get", link.text);
		LanguageManager.Instance.ChangeLanguage("ro-RO");
		Assert.Equal("Acasa?", acasa.text);
		Assert.Equal("din scena", lipsa.text);
	}

	[Fact]
	public void Recenzie_VladySiSteag()
	{
		var go = Inactiv("VLADY");
		var ska = go.AddComponent<SkeletonAnimation>();
		var rec = go.AddComponent<RecenzieGooglePlay>();
		rec.animSuparat = "suparat"; rec.animMultumit = "multumit"; rec.animFericit = "fericit"; rec.animMultumesc = "multumesc";
		go.SetActive(true);
		// Each mood button plays its own named animation.
		var stari = new (Action, string)[] { (rec.VladySuparat, "suparat"), (rec.VladyMultumit, "multumit"), (rec.VladyFericit, "fericit"), (rec.VladyMultumeste, "multumesc") };
		foreach (var (buton, anim) in stari) { buton(); Assert.Equal(anim, ska.AnimationName); }
		var b = Nou<Button>();
		// The review button opens the store page.
		b.onClick.AddListener(rec.RecenzieGoogle);
		b.onClick.Invoke();
		Assert.Equal(new[] { "market://details?id=com.devapp.eft" }, HostLoop.OpenedUrls);

		var steag = Nou<SteagInteractivEFT>();
		steag.materialInteractiv = steag.gameObject.AddComponent<Cloth>();
		steag.lilieci = new GameObject("lilieci");
		var lilieci = steag.lilieci.AddComponent<ParticleSystem>();
		// A wave starts the bats, sets the wind's z in the range 2 to 4 and logs one analytics
		// event.
		steag.FluturaSteag();
		Assert.True(lilieci.isPlaying);
		Assert.InRange(steag.materialInteractiv.randomAcceleration.z, 2f, 4f);
		Assert.Equal(new[] { "MENIU|INTERACTIUNE_STEAG|STEAG FUTURAT" }, AndroidGoogleAnalytics.Instance.Events);
		// Waved again: the bats stop 4.5 s after the last wave.
		HostLoop.Run(3f);
		// The second wave comes at 3 s. At 7.4 s, well past 4.5 s from the first wave, the bats
		// still play, and they stop by 7.6 s, so each wave restarts the count.
		steag.FluturaSteag();
		HostLoop.Run(4.4f);
		Assert.True(lilieci.isPlaying);
		HostLoop.Run(0.2f);
		Assert.False(lilieci.isPlaying);
	}
}
