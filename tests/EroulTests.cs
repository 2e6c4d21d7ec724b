/*
 * Assembles the hero, its character selection, weapons, fire button and player GUI from bare
 * GameObjects, then advances HostLoop time or single steps and asserts on body velocities,
 * animation names, stored data and UI state. Scena builds the shared scene: a game soul with one
 * song, a start point, a ground collider on layer 8, and the two registered sounds. The
 * constructor calls it once per test, and the test that loops over heroes resets HostLoop and
 * calls Scena again on each pass. Every builder keeps its object inactive while fields are wired
 * and activates it last, so the components see the fields already set when they start.
 */
using System.Linq;
using EnergyBarToolkit;
using InControl;
using SimpleJSON;
using SIS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The hero's selection, running, jumping and weapons.
public class EroulTests : TestJoc
{
	/// <summary>
	/// Layer index of the ground. It becomes the mask 1 &lt;&lt; 8 = 256 in Erou and in the
	/// ControlCaracter test, so ground probes hit only the "sol" object.
	/// </summary>
	const int StratSol = 8;

	/// <summary>
	/// xUnit makes a new instance for each test, so every test begins from this freshly built
	/// scene.
	/// </summary>
	public EroulTests() { Scena(); }

	// What every level holds: the persistent soul (with a song to pick), the start point, the ground.
	static void Scena()
	{
		GameObject suflet = new GameObject("_SUFLET_JOC");
		suflet.AddComponent<AudioSource>();
		suflet.AddComponent<SufletJoc>().melodii.Add(new Melodie { melodie = new AudioClip("piesa", 60f), probabilitate = 1f });
		new GameObject("CP_START");
		GameObject sol = new GameObject("sol");
		sol.layer = StratSol;
		// A box of size (100, 1) centred at y = -1.5 spans y from -2 to -1. Its top at -1 meets
		// the hero's feet point (0, -1) when the hero is at the origin, so y = 0 counts as
		// grounded and y = 5 counts as airborne.
		sol.transform.position = new Vector3(0f, -1.5f, 0f);
		sol.AddComponent<BoxCollider2D>().size = new Vector2(100f, 1f);
		// Played sounds are later found by "palette/clip" names, such as "SARITURA/salt" and
		// "GUI/Arma_blocata", so these registrations must match those strings.
		SoundPalette.Register("SARITURA", new AudioClip("salt", 1f));
		SoundPalette.Register("GUI", new AudioClip("Arma_blocata", 1f));
	}

	/// <summary>
	/// With worldPositionStays false the child keeps an identity local transform under its parent.
	/// Positions set later, such as the feet point or the muzzle, are therefore relative to the
	/// parent.
	/// </summary>
	static GameObject Copil(GameObject parinte, string nume)
	{
		GameObject go = new GameObject(nume);
		go.transform.SetParent(parinte.transform, false);
		return go;
	}

	/// <summary>
	/// Seeds an integer player-data entry, such as a projectile stock, before the components under
	/// test read it.
	/// </summary>
	static void Date(string cheie, int valoare) { DBManager.SetPlayerData(cheie, new JSONData(valoare)); }

	// Fills every unset public GameObject / component field with a child holding it, as the inspector would.
	static void Umple(Component c)
	{
		// Type.GetFields() returns the public fields only, so private state is never touched here.
		foreach (var f in c.GetType().GetFields())
		{
			// Fields that are already assigned are left alone. Callers set the fields they need to
			// control, such as Putere or Incotrol, before they call Umple.
			if (f.GetValue(c) != null) continue;
			// Abstract component types are skipped because AddComponent cannot create them. Fields
			// of any other type, such as strings or arrays, stay unset.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Copil(c.gameObject, f.Name));
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
				f.SetValue(c, Copil(c.gameObject, f.Name).AddComponent(f.FieldType));
		}
	}

	// The player object, still inactive: body, controller, skeleton, colliders, feet.
	static GunmanController Erou()
	{
		GameObject p = new GameObject("Jucator");
		p.tag = "Player";
		// The object stays inactive so that every reference below is in place before the
		// controller's startup runs on activation.
		p.SetActive(false);
		p.AddComponent<Rigidbody2D>();
		GunmanController c = p.AddComponent<GunmanController>();
		c.skeletonAnimation = Copil(p, "grafica").AddComponent<SkeletonAnimation>();
		c.graphicsRoot = c.skeletonAnimation.transform;
		c.primaryCollider = Copil(p, "corp").AddComponent<BoxCollider2D>();
		c.colliderDaune = Copil(p, "daune");
		c.punctPicioare = Copil(p, "picioare").transform;
		c.punctPicioare.localPosition = new Vector3(0f, -1f, 0f);
		// Mask value 256 selects only the ground layer.
		c.stratSol = 1 << StratSol;
		// Default jump sound. The selection tests expect it to be replaced by a hero-specific
		// "…/Random" name, while tests that skip selection keep this one.
		c.jumpSound = "SARITURA/salt";
		return c;
	}

	// The hero with its selection and soul, as the level holds it; active.
	static SelectiePersonaj EroulAles(string erou)
	{
		// A null hero leaves nothing selected, and the looping test expects that case to give
		// Jack.
		if (erou != null) DBManager.SetToSelected(erou, false);
		GunmanController c = Erou();
		GameObject p = c.gameObject;
		GameObject gui = new GameObject("gui");
		gui.SetActive(false);
		GUI_JUCATOR guiJucator = gui.AddComponent<GUI_JUCATOR>();
		SelectiePersonaj s = p.AddComponent<SelectiePersonaj>();
		// Each public Putere field gets its own Putere component on the player, and every one of
		// them reports to the same inactive GUI. This runs before Umple, so those fields are
		// already set and are not replaced with children.
		foreach (var f in typeof(SelectiePersonaj).GetFields().Where(f => f.FieldType == typeof(Putere)))
		{
			Putere putere = p.AddComponent<Putere>();
			putere._guiJucator = guiJucator;
			f.SetValue(s, putere);
		}
		Umple(s);
		// The weapon's setup animation "tine_arma" is the one the looping test expects on track 1
		// of whichever avatar ends up shown.
		GunmanWeapon arma = Copil(p, "arma").AddComponent<GunmanWeapon>();
		arma.setupAnim = "tine_arma";
		arma.textNumarProiectile = arma.gameObject.AddComponent<Text>();
		s.osEfectPicioareBaiat = "picior_baiat";
		s.osEfectPicioareFata = "picior_fata";
		p.AddComponent<StatisticaGAnalytics>();
		GameObject viata = Copil(p, "viata");
		viata.AddComponent<RepeatedRendererUGUI>();
		viata.AddComponent<RepeatedUGUILastIconAnimator>();
		// The health bar needs both the repeated renderer and its last-icon animator on the same
		// object. The Michael test reads repeatCount and the bar's values from here.
		p.AddComponent<SufletJucator>().baraViata = viata.AddComponent<EnergyBar>();
		// Activation comes last, after the selection, weapon, statistics and soul are all
		// attached.
		p.SetActive(true);
		return s;
	}

	// The player GUI with its pause screen and the "InControl" object (camera and touch manager).
	internal static GUI_JUCATOR Gui()
	{
		// The camera and the TouchManager share this "InControl" object, and Pauza enables or
		// disables that TouchManager.
		GameObject inControl = new GameObject("InControl");
		inControl.AddComponent<Camera>();
		GameObject go = new GameObject("_GUI_JUCATOR");
		go.SetActive(false);
		GUI_JUCATOR g = go.AddComponent<GUI_JUCATOR>();
		Umple(g);
		// Eleven icons in total. Indices 0 to 5 mark the current weapon, which the tests check
		// with Take(6). Indices 6 to 10 carry Buttons and act as lock overlays: the overlay for
		// weapon button i is icon i + 6.
		g.icoArmeCurenta = Enumerable.Range(0, 11).Select(i => Copil(go, "ico" + i)).ToArray();
		for (int i = 6; i < 11; i++) g.icoArmeCurenta[i].AddComponent<Button>();
		g.butoaneArme = Enumerable.Range(0, 5).Select(i => Copil(go, "buton" + i).AddComponent<Button>()).ToArray();
		Pauza pauza = go.AddComponent<Pauza>();
		// Incotrol is set before Umple, so Umple keeps it instead of creating a child.
		pauza.Incotrol = inControl.AddComponent<TouchManager>();
		Umple(pauza);
		// Umple has already created avertismentNecesitaLogare as a child GameObject. Only the Text
		// on it is added here.
		pauza.avertismentNecesitaLogare.AddComponent<Text>();
		go.SetActive(true);
		return g;
	}

	[Fact]
	public void DraculaPrimesteScheletulBaietilorSiPoateLevita()
	{
		SelectiePersonaj s = EroulAles("dracula");
		GunmanController c = s.GetComponent<GunmanController>();
		// By 1.5 s the hero's startup has finished. The Michael test shows that the ability
		// switches on between 1 s and 1.5 s.
		HostLoop.Run(1.5f);

		Assert.True(s._avatarBAIETI.gameObject.activeSelf);
		Assert.False(s._avatarFETE.gameObject.activeSelf);
		Assert.Equal("Dracula", s._avatarBAIETI.skeleton.skin.name);
		Assert.Same(s._avatarBAIETI, c.skeletonAnimation);
		Assert.Same(s.aimPivotBoneBaieti, c.aimPivotBone);
		Assert.Equal("picior_baiat", c.footEffectBone);
		Assert.Same(s.scheletFantomaBaiat, c.skeletonGhost);
		Assert.Equal("SARITURA_DRACULA/Random", c.jumpSound);
		Assert.Equal("HIT_DRACULA/Random", s.GetComponent<SufletJucator>().suneteLovituri);
		Assert.Same(s.putereScutBaiat, s.putereScut.refPutere);
		Assert.Same(s.efectPutereMagnetBaiat, s.putereMagnet.refEfectPutere);
		Assert.True(c.poateLevita);
		// Dracula has no ability of his own.
		SufletJoc j = SufletJoc.copie;
		Assert.False(j.abilitateActivaJack || j.abilitateActivaMichael || j.abilitateActivaEmily || j.abilitateActivaKate);
		// One revive for Dracula. The looping test expects 2 for Emily and 1 for Jack and Kate.
		Assert.Equal(1, s.GetComponent<SufletJucator>().sanseInvieri);
	}

	[Fact]
	public void MichaelIsiPrimesteAbilitateaSiViataRefacuta()
	{
		// Stored health of 50 before the selection is built. The assertions below trace how
		// Michael's bonus is added to it.
		Date("eviata", 50);
		SelectiePersonaj s = EroulAles("michael");
		EnergyBar viata = s.GetComponent<SufletJucator>().baraViata;

		HostLoop.Run(1f);
		Assert.False(SufletJoc.copie.abilitateActivaMichael);
		// Before the ability is applied, the bar shows four heart icons.
		Assert.Equal(4, viata.GetComponent<RepeatedRendererUGUI>().repeatCount);

		HostLoop.Run(0.5f);
		Assert.True(SufletJoc.copie.abilitateActivaMichael);
		// Rebuilt with Michael's extra 100: 50 + 100 gives five hearts, 350 of 400.
		Assert.Equal(5, viata.GetComponent<RepeatedRendererUGUI>().repeatCount);
		Assert.Equal(350, viata.valueCurrent);
		Assert.Equal(400, viata.valueMax);
	}

	[Fact]
	public void FaraSelectieEJackIarFeteleAuScheletulLorSiAbilitatile()
	{
		// Each tuple holds the selection key, the expected skin name and the expected number of
		// revive chances.
		foreach (var (erou, skin, sanse) in new[] { ((string)null, "Jack", 1), ("emily", "Emily", 2), ("kate", "Kate", 1) })
		{
			// The constructor's scene only covers the first pass, so each case clears the HostLoop
			// state and rebuilds the scene.
			HostLoop.Reset();
			Scena();
			SelectiePersonaj s = EroulAles(erou);
			GunmanController c = s.GetComponent<GunmanController>();
			HostLoop.Run(1.5f);

			// A non-null key here means Emily or Kate, so the girl avatar is expected. The null
			// case falls back to the boy avatar.
			bool fata = erou != null;
			Assert.Equal(skin, c.skeletonAnimation.skeleton.skin.name);
			Assert.Same(fata ? s._avatarFETE : s._avatarBAIETI, c.skeletonAnimation);
			// The weapon's pose is on the avatar shown, though the controller started first.
			Assert.Equal("tine_arma", c.skeletonAnimation.state.GetCurrent(1).Animation.Name);
			Assert.Same(fata ? s.putereScutFete : s.putereScutBaiat, s.putereScut.refPutere);
			Assert.Equal(fata ? "SARITURA_FATA/Random" : "SARITURA_BAIAT/Random", c.jumpSound);
			Assert.Equal(fata ? "HIT_FATA/Random" : "HIT_BAIAT/Random", s.GetComponent<SufletJucator>().suneteLovituri);
			Assert.False(c.poateLevita);
			Assert.Equal(sanse, s.GetComponent<SufletJucator>().sanseInvieri);
			Assert.Equal(skin == "Jack", SufletJoc.copie.abilitateActivaJack);
			Assert.Equal(skin == "Emily", SufletJoc.copie.abilitateActivaEmily);
			Assert.Equal(skin == "Kate", SufletJoc.copie.abilitateActivaKate);
		}
	}

	[Fact]
	public void EroulAleargaSareDeDouaOriSiSeOpresteMort()
	{
		// No selection is attached, so jumpSound stays "SARITURA/salt" and can be counted at the
		// end.
		GunmanController c = Erou();
		GunmanInput intrare = c.gameObject.AddComponent<GunmanInput>();
		c.gameObject.SetActive(true);
		Rigidbody2D corp = c.GetComponent<Rigidbody2D>();
		// Action1 is the jump control that the input component reads.
		InputControl salt = InputManager.ActiveDevice.Action1;

		HostLoop.Run(0.1f);
		// With no input given the hero runs on its own at 8 units per second along x and stays
		// grounded.
		Assert.Equal(new Vector2(8f, 0f), corp.velocity);
		Assert.Equal(GunmanController.ActionState.RUN, c.state);
		Assert.Equal("run", c.skeletonAnimation.AnimationName);
		// A horizontal speed of 0 stops the body and moves the state to IDLE in a single step.
		intrare.vitezaX = 0f;
		HostLoop.Step();
		Assert.Equal(0f, corp.velocity.x);
		Assert.Equal(GunmanController.ActionState.IDLE, c.state);
		intrare.IncepeAlergarea();
		HostLoop.Step();
		Assert.Equal(8f, corp.velocity.x);

		// A grounded jump sets the vertical velocity to 12.
		salt.Press();
		HostLoop.Step();
		Assert.Equal(12f, corp.velocity.y);
		// In the air and falling, the second jump still comes; the third does not.
		c.transform.position = new Vector3(0f, 5f, 0f);
		// Each pass resets the velocity to (8, -3) before pressing. The first pass spends the
		// second jump, and the second pass finds none left, so the -3 remains.
		for (int i = 0; i < 2; i++)
		{
			corp.velocity = new Vector2(8f, -3f);
			salt.Press();
			HostLoop.Step();
		}
		Assert.Equal(-3f, corp.velocity.y);
		Assert.Equal(GunmanController.ActionState.FALL, c.state);
		// Two jump sounds in total: the ground jump and the single air jump. The refused third
		// press plays nothing.
		Assert.Equal(2, SoundPalette.Played.Count(p => p.name == "SARITURA/salt"));

		// Landing gives the jumps back.
		c.transform.position = Vector3.zero;
		corp.velocity = Vector2.zero;
		HostLoop.Step();
		salt.Press();
		HostLoop.Step();
		Assert.Equal(12f, corp.velocity.y);

		// Death zeroes the velocity, disables the main collider and switches to the "death"
		// animation.
		c.JucatorulAMurit();
		HostLoop.Step();
		Assert.False(c.esteViuJucatorul);
		Assert.Equal(GunmanController.ActionState.DEAD, c.state);
		Assert.False(c.primaryCollider.enabled);
		Assert.Equal(Vector2.zero, corp.velocity);
		Assert.Equal("death", c.skeletonAnimation.AnimationName);
	}

	[Fact]
	public void InTutorialUnSingurSaltIarLevitatiaDoarCandPoate()
	{
		GunmanController c = Erou();
		c.gameObject.AddComponent<GunmanInput>();
		// With only one jump allowed, the press in the air below cannot start a second jump.
		c.maxJumps = 1;
		c.poateLevita = true;
		c.gameObject.SetActive(true);
		Rigidbody2D corp = c.GetComponent<Rigidbody2D>();
		InputControl salt = InputManager.ActiveDevice.Action1;
		salt.Press();
		HostLoop.Run(0.1f);
		Assert.Equal(12f, corp.velocity.y);

		// The jump button touched and held in the air: no second jump, the fall slows to vitezaLevitare.
		new GameObject("InControl").AddComponent<TouchManager>();
		TouchButtonControl buton = new GameObject("Salt").AddComponent<TouchButtonControl>();
		// The touch button drives the same Action1 control, so holding it counts as holding jump.
		buton.target = salt;
		c.transform.position = new Vector3(0f, 5f, 0f);
		corp.velocity = new Vector2(8f, -5f);
		buton.Hold(true);
		HostLoop.Step();
		// The held button brings a fall speed of -5 down to -1.
		Assert.Equal(-1f, corp.velocity.y);

		// Without levitation the same hold leaves the fall at -5, and with maxJumps 1 it does not
		// jump either.
		c.poateLevita = false;
		corp.velocity = new Vector2(8f, -5f);
		HostLoop.Step();
		Assert.Equal(-5f, corp.velocity.y);
	}

	[Fact]
	public void HitmanRunnerInputAleargaSiSarePrinAcelasiController()
	{
		GunmanController c = Erou();
		c.gameObject.AddComponent<HitmanRunnerInput>();
		c.gameObject.SetActive(true);
		HostLoop.Run(0.1f);
		Assert.Equal(new Vector2(8f, 0f), c.GetComponent<Rigidbody2D>().velocity);
		// For this input component the Space key is the jump, and the automatic run keeps x at 8
		// while y becomes 12.
		HostLoop.PressKey(KeyCode.Space);
		HostLoop.Step();
		Assert.Equal(new Vector2(8f, 12f), c.GetComponent<Rigidbody2D>().velocity);
	}

	// The hero with the six weapons (TipArma 0 to 5) as children, each a gun with its muzzle at (2, 1).
	static GunmanGun[] Arme(GunmanController c)
	{
		c.gameObject.AddComponent<GunmanInput>();
		// One shared projectile prefab. Each shot leaves a clone named "proiectil(Clone)", which
		// the tests look up by name.
		GameObject sageata = HostLoop.CreatePrefab("proiectil");
		return Enumerable.Range(0, 6).Select(i =>
		{
			GunmanGun arma = Copil(c.gameObject, "arma" + i).AddComponent<GunmanGun>();
			// Index i becomes weapon type i, so weapon 0 is the garlic weapon that the reload test
			// uses.
			arma._tipArma = (GunmanWeapon.TipArma)i;
			arma.numeArma = "arma" + i;
			arma.textNumarProiectile = arma.gameObject.AddComponent<Text>();
			arma.muzzle = Copil(arma.gameObject, "teava").transform;
			// With the hero at the origin, the firing test expects the projectile at (1.5, 1.25),
			// that is muzzle x 2 - 0.5 and muzzle y 1 + 0.25.
			arma.muzzle.localPosition = new Vector3(2f, 1f, 0f);
			arma.offsetPeX = 0.5f;
			arma.offsetPeY = 0.25f;
			arma.proiectil = sageata;
			return arma;
		}).ToArray();
	}

	[Fact]
	public void ArmeleIauStoculSeDeblocheazaSiTrag()
	{
		// Seven stakes are stored and then copied into the soul's inventory, which becomes the
		// current weapon's clip.
		Date("np_taruse", 7);
		SufletJoc.copie.ActualizareInventar();
		// With "armaD" at 30, weapons 0 to 3 show as unlocked and weapons 4 and 5 as locked.
		PlayerPrefs.SetInt("armaD", 30);
		// The saved current weapon index 2 makes arme[2] current after startup.
		PlayerPrefs.SetInt("armaActuala", 2);
		GunmanController c = Erou();
		GunmanGun[] arme = Arme(c);
		c.gameObject.SetActive(true);

		HostLoop.Run(0.6f);
		Assert.Equal(new[] { true, true, true, true, false, false }, arme.Select(a => a.armaDeblocata));
		Assert.Same(arme[2], c.armaCurenta);
		Assert.Equal(7, arme[2].clip);
		Assert.Equal("7", arme[2].textNumarProiectile.text);

		InputManager.ActiveDevice.RightTrigger.Press();
		HostLoop.Step();
		Assert.Equal(new Vector3(1.5f, 1.25f, 0f), GameObject.Find("proiectil(Clone)").transform.position);
		// One shot takes the soul's stake count from 7 to 6 and updates the weapon's counter text
		// to match.
		Assert.Equal(6, SufletJoc.copie.nrProiectileTaruse);
		Assert.Equal("6", arme[2].textNumarProiectile.text);
		// Firing stores 1 under "arma" + index for the weapon that was used.
		Assert.Equal(1, PlayerPrefs.GetInt("arma2"));

		c.SchimbaArma(5);
		Assert.Same(arme[5], c.armaCurenta);
	}

	[Fact]
	public void IncarcatorulGolSeReincarcaDinMunitie()
	{
		GunmanController c = Erou();
		GunmanGun usturoi = Arme(c)[0];
		// There is ammo in reserve, but the clip is 0 after startup.
		usturoi.ammo = 7;
		c.gameObject.SetActive(true);
		HostLoop.Run(0.6f);
		Assert.Equal(0, usturoi.clip);

		// An empty clip reloads instead of firing; the reload overwrites the clip with what is left.
		InputManager.ActiveDevice.RightTrigger.Press();
		HostLoop.Step();
		Assert.Null(GameObject.Find("proiectil(Clone)"));
		Assert.Equal(7, usturoi.clip);
		Assert.Equal(0, usturoi.ammo);
		// With the reserve now at 0, a further reload reports failure.
		Assert.False(usturoi.Reload());
		InputManager.ActiveDevice.RightTrigger.Press();
		HostLoop.Step();
		// The second press fires from the refilled clip, so the count goes from 7 to 6 and a clone
		// appears.
		Assert.Equal(6, usturoi.clip);
		Assert.NotNull(GameObject.Find("proiectil(Clone)"));

		// An index with no weapon keeps the current one.
		c.SchimbaArma(9);
		Assert.Same(usturoi, c.armaCurenta);
	}

	/// <summary>
	/// The fire button has six weapon entries, each with its own projectile prefab "proiectil" + i,
	/// a sound and an icon. A bar with a filled renderer shows the current weapon's stock.
	/// </summary>
	static Buton_Foc ButonFoc()
	{
		GameObject go = new GameObject("buton_foc");
		go.AddComponent<AudioSource>();
		Buton_Foc b = go.AddComponent<Buton_Foc>();
		b.arme = Enumerable.Range(0, 6).Select(i => new Arme
		{
			arma = HostLoop.CreatePrefab("proiectil" + i),
			efectSonorArma = new AudioClip("foc" + i, 1f),
			icoArma = Copil(go, "ico" + i).AddComponent<Image>()
		}).ToArray();
		GameObject bara = Copil(go, "bara");
		b.baraVal = bara.AddComponent<EnergyBar>();
		bara.AddComponent<FilledRendererUGUI>();
		b.punctProiectil = Copil(go, "punct").transform;
		return b;
	}

	[Fact]
	public void ButonulDeFocSchimbaArmaSiCheltuieStoculEi()
	{
		Date("np_esenta", 5);
		Buton_Foc b = ButonFoc();
		HostLoop.Step();
		// "topor" maps to entry 1: its prefab, its icon turned white, "a_topor" saved, and a fire
		// interval of 0.3 s.
		b.SchimbaArma("topor");

		Assert.Same(b.arme[1].arma, b.proiectil);
		Assert.Equal(0.3f, b.rataFoc);
		Assert.Equal(new[] { false, true, false, false, false, false }, b.arme.Select(a => a.icoArma.color == Color.white));
		Assert.Equal("a_topor", PlayerPrefs.GetString("armaAleasa"));
		// The bar's maximum equals the seeded essence stock of 5.
		Assert.Equal(5, b.baraVal.valueMax);
		Assert.Equal(new Color(0.5f, 0.2f, 0.1f, 0.4f), b.baraVal.GetComponent<FilledRendererUGUI>().spriteBarColor);

		// Not before the start's wait (until second 2), which the switch keeps.
		InputControl tragaci = InputManager.ActiveDevice.RightTrigger;
		tragaci.Press();
		HostLoop.Run(1.5f);
		// A press during the first 1.5 s spends nothing, so the stock stays 5.
		Assert.Equal(5, DBManager.GetPlayerData("np_esenta").AsInt);

		// At 2 s in total a press fires: entry 1's sound plays and the stock and bar both drop
		// from 5 to 4.
		HostLoop.Run(0.5f);
		tragaci.Press();
		HostLoop.Step();
		Assert.Contains(b.arme[1].efectSonorArma, b.GetComponent<AudioSource>().oneShots);
		Assert.Equal(4, SufletJoc.copie.nrProiectileEsenta);
		Assert.Equal(4, b.baraVal.valueCurrent);

		// The on-screen fire button shoots without the trigger.
		Button buton = new GameObject("foc").AddComponent<Button>();
		buton.onClick.AddListener(b.Tragere);
		// A wait of 0.35 s is longer than the 0.3 s interval, so the button's shot goes through: 4
		// becomes 3.
		HostLoop.Run(0.35f);
		buton.onClick.Invoke();
		HostLoop.Step();
		Assert.Equal(3, SufletJoc.copie.nrProiectileEsenta);
	}

	[Fact]
	public void UsturoiulNuSeTerminaIarArmaGoalaRevineLaUsturoi()
	{
		Buton_Foc b = ButonFoc();
		// A wait of 2.1 s gets past the startup delay before any press.
		HostLoop.Run(2.1f);
		InputControl tragaci = InputManager.ActiveDevice.RightTrigger;

		// "argint" has no stock seeded. The shot still uses prefab 3, and then the button switches
		// to garlic (entry 0) and saves "a_usturoi".
		b.SchimbaArma("argint");
		tragaci.Press();
		HostLoop.Step();
		Assert.NotNull(GameObject.Find("proiectil3(Clone)"));
		Assert.Same(b.arme[0].arma, b.proiectil);
		Assert.Equal("a_usturoi", PlayerPrefs.GetString("armaAleasa"));
		Assert.Equal(0, DBManager.GetPlayerData("np_argint").AsInt);

		// Garlic at 0, after silver's interval: the shot leaves -1 and 10 more come.
		HostLoop.Run(0.1f);
		tragaci.Press();
		HostLoop.Step();
		Assert.Equal(9, DBManager.GetPlayerData("np_usturoi").AsInt);
		// A press within the fire interval (0.5 s) does nothing.
		tragaci.Press();
		HostLoop.Step();
		Assert.Equal(9, DBManager.GetPlayerData("np_usturoi").AsInt);
	}

	[Fact]
	public void RucsaculOpresteJoculSiIlReiaPrinPauza()
	{
		// Stocks of 42 garlic and 6 for the weapon at index 4, which the saved index then makes
		// current.
		Date("np_usturoi", 42);
		Date("np_foc", 6);
		PlayerPrefs.SetInt("armaActuala", 4);
		// The music is started so the pause can be seen stopping it and the resume can be seen
		// starting it again.
		SufletJoc.copie.PuneOPiesa();
		SufletJoc.copie.SaCanteMuzica();
		GUI_JUCATOR g = Gui();
		Rucsac rucsac = new GameObject("_MENIURUCSAC").AddComponent<Rucsac>();
		Button deschide = new GameObject("buton_rucsac").AddComponent<Button>();
		deschide.onClick.AddListener(rucsac.DeschideRucsac);
		HostLoop.Step();
		Assert.Equal(new[] { false, false, false, false, true, false }, g.icoArmeCurenta.Take(6).Select(i => i.activeSelf));
		g.baraPuteri.gameObject.SetActive(true);
		// The power bar is shown with a running timer, so the backpack can be seen hiding it and
		// restoring it.
		g.TimpPuteri(5f);
		SufletJoc.copie.ActualizareInventar();

		deschide.onClick.Invoke();
		Pauza pauza = g.GetComponent<Pauza>();
		// Opening the backpack stops time, the music, the camera control and the touch manager,
		// and marks the player as out of gameplay.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(SufletJoc.copie.GetComponent<AudioSource>().isPlaying);
		Assert.False(rucsac.cameraControl.enabled);
		Assert.False(pauza.Incotrol.enabled);
		Assert.False(g.baraPuteri.gameObject.activeSelf);
		Assert.False(pauza.esteJucatorulInGamePlay);
		Assert.Equal("42", g.textPUsturoi.text);
		// The current weapon shows its stock, not the count cached when the level started.
		Assert.Equal("6", g.textNumarProiectileCurent.text);

		rucsac.InchideRucsac();
		Assert.False(rucsac.gameObject.activeSelf);
		Assert.True(rucsac.cameraControl.enabled);
		Assert.True(pauza.Incotrol.enabled);
		Assert.True(g.baraPuteri.gameObject.activeSelf);
		Assert.True(pauza.esteJucatorulInGamePlay);
		// Play resumes at a time scale of 0.4 right after closing, reaches 1.5 two seconds later,
		// and the music is playing again by then.
		Assert.Equal(0.4f, Time.timeScale);
		HostLoop.Run(2f);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.True(SufletJoc.copie.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PanoulDeArmeArataArmaAleasaSiBlocheazaCeNuECumparat()
	{
		// Garlic 50, essence 10 and a negative water stock, with the essence weapon marked as
		// bought.
		Date("np_usturoi", 50);
		Date("np_esenta", 10);
		Date("np_apa", -5);
		DBManager.SetToPurchased("arma_esenta");
		SufletJoc.copie.ActualizareInventar();
		GUI_JUCATOR g = Gui();
		HostLoop.Run(0.2f);
		Assert.Equal(Color.white, g.textPUsturoi.color);
		// The axe has no stock seeded and shows its count in red, while garlic with stock shows
		// white.
		Assert.Equal(Color.red, g.textPTopor.color);
		Assert.False(g.panouInfoArme.activeSelf);
		// A negative stock shows as 0.
		Assert.Equal("0", g.textPApa.text);
		// 30 rounds or fewer in all: the warning panel opens.
		SufletJoc.copie.nrProiectileUsturoi = 20;
		g.ActualizeazaTextNumarProiectile();
		Assert.True(g.panouInfoArme.activeSelf);

		// Choosing panel slot 1 moves the current icon to 1, shows that weapon's stock of 10 and
		// saves index 1.
		g.InteractiunePanouArme(1);
		Assert.Equal(new[] { false, true, false, false, false, false }, g.icoArmeCurenta.Take(6).Select(i => i.activeSelf));
		Assert.Equal("10", g.textNumarProiectileCurent.text);
		Assert.Equal(1, PlayerPrefs.GetInt("armaActuala"));

		HostLoop.Run(1f);
		// After 1 s button 0 is usable with its overlay (icon 6) hidden, while button 1 is blocked
		// and its overlay (icon 7) is shown.
		Assert.True(g.butoaneArme[0].interactable && !g.icoArmeCurenta[6].activeSelf);
		Assert.False(g.butoaneArme[1].interactable || !g.icoArmeCurenta[7].activeSelf);
		g.icoArmeCurenta[7].GetComponent<Button>().onClick.Invoke();
		Assert.Equal("GUI/Arma_blocata", SoundPalette.Played.Last().name);
	}

	[Fact]
	public void ControlCaracterMergeAleargaSareSiTrage()
	{
		GameObject go = new GameObject("caracter");
		go.AddComponent<Rigidbody2D>();
		AlvoLia.ControlCaracter cc = go.AddComponent<AlvoLia.ControlCaracter>();
		cc.scheletAnimatie = go.AddComponent<SkeletonAnimation>();
		// The ground probe sits 1 below the body with radius 0.2. At the origin it reaches the
		// ground top at y = -1.
		cc.pozitiaDeJos = new Vector2(0f, -1f);
		cc.razaColiziune = 0.2f;
		cc.layerColiziune = 1 << StratSol;
		cc.alergareAutomata = true;
		Rigidbody2D corp = go.GetComponent<Rigidbody2D>();

		HostLoop.Run(0.05f);
		Assert.Equal("walk", cc.scheletAnimatie.AnimationName);
		// Automatic running starts at speed 10 with the "walk" animation.
		Assert.Equal(10f, corp.velocity.x);
		cc.vitezaAlergare = 19f;
		HostLoop.Step();
		Assert.Equal("walk", cc.scheletAnimatie.AnimationName);
		// At a running speed of 19 the animation stays "walk", and at 20 it switches to "run".
		cc.vitezaAlergare = 20f;
		HostLoop.Step();
		Assert.Equal("run", cc.scheletAnimatie.AnimationName);

		cc.alergareAutomata = false;
		HostLoop.Step();
		Assert.Equal("idle", cc.scheletAnimatie.AnimationName);
		// With automatic running off, a horizontal axis of 1 moves the body at vitezaAlergare,
		// which is 20 here.
		HostLoop.SetAxis("Horizontal", 1f);
		HostLoop.Run(0.05f);
		Assert.Equal("run", cc.scheletAnimatie.AnimationName);
		Assert.Equal(20f, corp.velocity.x);

		// The jump comes when the button is let go.
		HostLoop.PressButton("Jump");
		// On the press step nothing happens yet. The jump of size putereSalt comes on the next
		// step, when the button is released.
		HostLoop.Step();
		Assert.Equal(0f, corp.velocity.y);
		HostLoop.Step();
		Assert.Equal(cc.putereSalt, corp.velocity.y);
		Assert.Equal("jump", cc.scheletAnimatie.AnimationName);

		// Off the ground a release does nothing.
		go.transform.position = new Vector3(0f, 5f, 0f);
		corp.velocity = Vector2.zero;
		HostLoop.PressButton("Jump");
		HostLoop.Run(0.05f);
		Assert.Equal(0f, corp.velocity.y);

		// Fire1 switches the skeleton to the "shoot" animation.
		HostLoop.PressButton("Fire1");
		HostLoop.Step();
		Assert.Equal("shoot", cc.scheletAnimatie.AnimationName);
	}
}
