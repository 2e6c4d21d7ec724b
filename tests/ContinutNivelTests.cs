/*
 * Tests level content scripts by building their objects by hand, sending the OnTriggerEnter2D and
 * OnCollisionEnter2D messages the engine would send, advancing simulated time with HostLoop.Step
 * and HostLoop.Run, and asserting on score, counters, bodies, animations, spawned effects and
 * destruction. Any test that reads suflet or hud must call Nivel first: it loads the level and
 * creates the SufletJoc and a disabled GUI_JUCATOR wired with a few Text and Image children. The
 * other helpers never touch those two fields, so they can be used in any order. Durations in the
 * asserts count in frames of 1/60 s, as the expected 3 - 1/60 - 1 in AtractieSiMagnet shows.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Tip = InamiciBipezi.TipInamic;

// What a level holds; contacts come as the engine sends them (SendMessage, other collider).
public class ContinutNivelTests : TestJoc
{
	/// <summary>
	/// Set only by Nivel, so it stays null in tests that never call it; xUnit builds a new instance
	/// for every test, so nothing carries over between them.
	/// </summary>
	SufletJoc suflet;
	/// <summary>
	/// Only the Text and Image fields assigned in Nivel are set; every other HUD field stays
	/// unassigned.
	/// </summary>
	GUI_JUCATOR hud;

	/// <summary>
	/// Creates a root object at (x, y, 0) with the given tag; with no parent, its position and
	/// localPosition are the same.
	/// </summary>
	static GameObject Obiect(string nume, string eticheta = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(nume);
		go.tag = eticheta;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// The other collider of a contact: a BoxCollider2D on a fresh tagged object, passed as the
	/// argument of OnTriggerEnter2D or wrapped in a Collision2D.
	/// </summary>
	static Collider2D Contact(string nume, string eticheta, float x = 0f) => Obiect(nume, eticheta, x).AddComponent<BoxCollider2D>();

	/// <summary>
	/// SetParent(p) keeps the world position, so zeroing localPosition afterwards is what puts the
	/// child exactly on its parent's position.
	/// </summary>
	static GameObject Gol(Component parinte, string nume)
	{
		GameObject go = new GameObject(nume);
		go.transform.SetParent(parinte.transform);
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	/// <summary>
	/// Returns the added component, not the child object; callers reach the object through its
	/// gameObject.
	/// </summary>
	static T Copil<T>(Component parinte, string nume) where T : Component => Gol(parinte, nume).AddComponent<T>();

	/// <summary>
	/// Sets range to raza on every axis; each tracker is a bare AreaTargetTracker, so only its name
	/// and position tell it apart in these tests.
	/// </summary>
	static AreaTargetTracker Tracker(string nume, float x, float raza)
	{
		AreaTargetTracker t = Obiect(nume, null, x).AddComponent<AreaTargetTracker>();
		t.range = Vector3.one * raza;
		return t;
	}

	/// <summary>
	/// Counts recorded sounds by full name, which the asserts expect as group/clip, e.g.
	/// PAIANJEN/snd_aruncare after registering clip snd_aruncare under PAIANJEN.
	/// </summary>
	static int Sunete(string nume) => SoundPalette.Played.Count(s => s.name == nume);

	// The level's soul and HUD. The HUD's frame work (counters, weapons) is tested elsewhere: here it
	// only answers pickups and triggers, so its component is off (no Update/Start).
	void Nivel(string nivel = "The Castle 1")
	{
		// The level name matters to the asserts: a Static monster killed by bullets gives 25
		// points in The Castle 1 (Proiectile) but has 6 health and gives 250 points in The
		// Mindscape 49 (MonstrulBiped).
		HostLoop.LoadLevelNow(nivel);
		GameObject s = new GameObject("SufletJoc");
		s.AddComponent<AudioSource>();
		suflet = s.AddComponent<SufletJoc>();
		hud = new GameObject("_GUI_JUCATOR").AddComponent<GUI_JUCATOR>();
		hud.enabled = false;
		hud.textUsturoi = Copil<Text>(hud, "text_usturoi");
		hud.textMesaj = Copil<Text>(hud, "text_mesaj");
		hud.mesajInfoPuteri = hud.textMesaj.gameObject;
		hud.panouPagini = Gol(hud, "panou_pagini");
		// Three page slots, all black at start; Pagini creates exactly three pages and expects
		// slot i to turn white, so the two counts must match.
		hud.pagini = Enumerable.Range(0, 3).Select(i => Copil<Image>(hud.panouPagini.transform, "pagina" + i)).ToArray();
		foreach (Image p in hud.pagini) p.color = Color.black;
		hud.imagineAvertisment = Copil<Image>(hud, "avertisment");
		// Hidden at start so the trigger test can watch the warning appear and then disappear.
		hud.imagineAvertisment.gameObject.SetActive(false);
	}

	/// <summary>
	/// A two-legged enemy at (x, 0) tagged Inamici with skin moroi, which MonstrulBiped reads back
	/// as numeInamic and as the PlayerPrefs key counting its deaths; other tests overwrite
	/// numeInamic to count under another key.
	/// </summary>
	InamiciBipezi Monstru(Tip tip, float x = 10f)
	{
		GameObject go = Obiect("grafica_Inamic", "Inamici", x);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Targetable>();
		go.AddComponent<SkeletonAnimation>().skeleton.SetSkin("moroi");
		InamiciBipezi m = go.AddComponent<InamiciBipezi>();
		m.tipInamic = tip;
		m.colliderPrincipal = go.AddComponent<BoxCollider2D>();
		m.animatieIDLE = "idle"; m.animatieATAC = "atac"; m.animatieATAC_DISTANTA = "zvacnire";
		m.animatieATAC_SPECIAL = "aruncare"; m.animatieLOVIT = "lovit"; m.animatieMOARTE = "moarte";
		// Death effects are expected as children of this point: MonstrulBiped reads sange(Clone)
		// and Reguli_LuminaSiFantomaOmoaraPeLoc reads fum(Clone) as its first child.
		m.punctGenerareEfect = Gol(m, "punct_efect").transform;
		m.efectMoarte = HostLoop.CreatePrefab("fum");
		// Seven entries of one prefab, so whichever entry a death uses, the spawned child is named
		// sange(Clone).
		m.listaEfecteMoarte = Enumerable.Repeat(HostLoop.CreatePrefab("sange"), 7).ToArray();
		return m;
	}

	/// <summary>
	/// Creates a projectile at (x, 1) and hits it at once with a collision whose other collider is
	/// tinta; the impact effect is expected at the bullet's own position, e.g. (3.5, 1, 0) in
	/// Proiectile.
	/// </summary>
	static Proiectil Glont(Collider2D tinta, int dauna, float x = 0f)
	{
		Proiectil p = Obiect("glont", null, x, 1f).AddComponent<Proiectil>();
		p.daunaArma = dauna; p.efectImpact = HostLoop.CreatePrefab("impact");
		p.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(tinta));
		return p;
	}

	[Fact]
	public void Usturoi()
	{
		Nivel();
		Collider2D jucator = Contact("ColliderJucator", "Player");
		// Range(5, 2) gives two pickups at x 5 and x 6, each with a kinematic body so the magnet
		// assert can see it change.
		AlvoLia.UsturoiColectabil[] usturoi = Enumerable.Range(5, 2).Select(x => Obiect("usturoi", "Usturoi", x)).Select(go =>
		{
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			return go.AddComponent<AlvoLia.UsturoiColectabil>();
		}).ToArray();
		// Only the Magnet contact is sent first: the pickup should turn non-kinematic without
		// being collected.
		usturoi[0].SendMessage("OnTriggerEnter2D", Contact("_MAGNET", "Magnet"));
		Assert.False(usturoi[0].GetComponent<Rigidbody2D>().isKinematic);

		usturoi[0].SendMessage("OnTriggerEnter2D", jucator);
		Assert.Equal((1, 10), (suflet.UsturoiCurent, suflet.PunctajCurent));
		// 0.15 s is 9 frames, enough for the collected pickup to be destroyed and for the counter
		// text to grow to size 85 and turn yellow.
		HostLoop.Run(0.15f);
		// Uses == so the engine's overloaded equality, which treats a destroyed object as null,
		// decides; Assert.Null would test the bare reference.
		Assert.True(usturoi[0] == null);
		Assert.Equal((85, Color.yellow), (hud.textUsturoi.fontSize, hud.textUsturoi.color));

		suflet.dubleazaPunctaj = true;
		usturoi[1].SendMessage("OnTriggerEnter2D", jucator);
		// With dubleazaPunctaj on, the second pickup adds 2 to the counter and 20 points: 1 + 2 =
		// 3 and 10 + 20 = 30.
		Assert.Equal((3, 30), (suflet.UsturoiCurent, suflet.PunctajCurent));
	}

	[Fact]
	public void Pagini()
	{
		Nivel();
		// Pages at x 0, 1 and 2; one frame passes before any contact is sent.
		ColectionarePagini[] pagini = Enumerable.Range(0, 3).Select(i => Obiect("pagina", null, i).AddComponent<ColectionarePagini>()).ToArray();
		HostLoop.Step();
		Collider2D jucator = Contact("ColliderJucator", "Player");

		pagini[0].SendMessage("OnTriggerEnter2D", jucator);
		Assert.Equal((1, 100), (suflet.paginiCurente, suflet.PunctajCurent));
		Assert.Equal(Color.white, hud.pagini[0].color);

		suflet.dubleazaPunctaj = true;
		pagini[1].SendMessage("OnTriggerEnter2D", jucator);
		pagini[2].SendMessage("OnTriggerEnter2D", jucator);
		// With doubling on, pages two and three add 200 points each: 100 + 200 + 200 = 500.
		Assert.Equal((3, 500), (suflet.paginiCurente, suflet.PunctajCurent));
		Assert.All(hud.pagini, p => Assert.Equal(Color.white, p.color));
		// The collected pages are checked as gone only after a further step.
		HostLoop.Step();
		Assert.All(pagini, p => Assert.True(p == null));
	}

	[Fact]
	public void AtractieSiMagnet()
	{
		// No Nivel here: this test reads neither suflet nor hud.
		PickUpuri pickUp = Obiect("ingredient", "Ingredient", 3f).AddComponent<PickUpuri>();
		HostLoop.Step();
		Collider2D magnet = Contact("_MAGNET", "Magnet", 0f);
		pickUp.SendMessage("OnTriggerEnter2D", magnet);
		// Run(1) is 60 frames; the expected x below works out to about 1.983, compared to 3
		// decimals.
		HostLoop.Run(1f);
		Assert.Equal(3f - 1f / 60f - 1f, pickUp.transform.position.x, 3);   // a frame's step, then 1 unit/s

		AudioSource sursa = magnet.gameObject.AddComponent<AudioSource>();
		EfectElectricMagnet efect = magnet.gameObject.AddComponent<EfectElectricMagnet>();
		efect.efectElectric = HostLoop.CreatePrefab("scanteie").transform;
		efect.efectSonor = new AudioClip("zzz", 1f);
		foreach (string eticheta in new[] { "Ingredient", "Usturoi", "Pamant" })
			magnet.SendMessage("OnTriggerEnter2D", Contact("atins", eticheta, 2f));
		// Of the three contacts only Ingredient and Usturoi are expected to play the one-shot; the
		// Pamant contact plays none, hence 2.
		Assert.Equal(2, sursa.oneShots.Count);
		// The spark is expected at the magnet's position, the origin, not at the touched objects
		// at x 2.
		Assert.Equal(Vector3.zero, GameObject.Find("scanteie(Clone)").transform.position);
	}

	[Fact]
	public void MonstrulBiped()
	{
		Nivel("The Mindscape 49");
		InamiciBipezi m = Monstru(Tip.Static);
		SkeletonAnimation ska = m.GetComponent<SkeletonAnimation>();
		Rigidbody2D rb = m.GetComponent<Rigidbody2D>();
		Assert.Equal((6, 250), (m.viataInamic, m.puntajInamic));
		// The animation is turned off by hand so the step can show a _Jucator tracker at x 0 with
		// range 20, which reaches the monster at x 10, switching it back on.
		ska.enabled = false;
		Tracker("_Jucator", 0f, 20f);
		HostLoop.Step();
		Assert.True(ska.enabled);

		// A RAZA_SLOW_MOTION tracker over the monster (x 10, range 1) slows its animation to 0.1;
		// moved 50 units away, out of range, the scale becomes 0.5 rather than 1.
		AreaTargetTracker lent = Tracker("RAZA_SLOW_MOTION", 10f, 1f);
		HostLoop.Step();
		Assert.Equal(0.1f, ska.timeScale);
		lent.transform.position = Vector3.right * 50f;
		HostLoop.Step();
		Assert.Equal(0.5f, ska.timeScale);

		// A RAZA_ATAC tracker over the monster starts its dash: x velocity -15, towards the
		// _Jucator tracker at x 0, with zvacnire on track 1 and the skin name taken as numeInamic.
		Tracker("RAZA_ATAC", 10f, 1f);
		HostLoop.Step();
		Assert.Equal((new Vector2(-15f, 0f), "zvacnire", "moroi"), (rb.velocity, ska.state.GetCurrent(1).Animation.Name, m.numeInamic));
		HostLoop.Run(0.5f);
		Assert.Equal((true, "atac"), (rb.isKinematic, ska.AnimationName));

		// 2 damage takes health from 6 to 4, and the attack animation stays on track 1.
		Glont(m.colliderPrincipal, 2);
		Assert.Equal((4, "atac"), (m.viataInamic, ska.state.GetCurrent(1).Animation.Name));
		// 4 more takes health to 0: the main collider turns off, the first death effect is spawned
		// under punctGenerareEfect, and SufletJoc gains the 250 points and one kill.
		Glont(m.colliderPrincipal, 4);
		Assert.Equal((0, false, "sange(Clone)"), (m.viataInamic, m.colliderPrincipal.enabled, m.punctGenerareEfect.GetChild(0).name));
		Assert.Equal((250, 1), (suflet.PunctajCurent, suflet.InamiciCurent));
		HostLoop.Run(2.1f);   // the death animation (1 s) at half speed
		Assert.Equal(1, PlayerPrefs.GetInt("moroi"));
		// The object is checked as destroyed only 0.2 s later, 2.3 s after the kill.
		HostLoop.Run(0.2f);
		Assert.True(m == null);
	}

	[Fact]
	public void DeclansatorulTrimiteInamiculAvertizat()
	{
		Nivel();
		GameObject zona = Obiect("declansator");
		BoxCollider2D collider = zona.AddComponent<BoxCollider2D>();
		InamiciBipezi m = Monstru(Tip.Static);
		// The monster is a child of the trigger zone; the zone, not the monster, gets the player's
		// contact.
		m.transform.SetParent(zona.transform);
		DeclansatorEveniment d = zona.AddComponent<DeclansatorEveniment>();
		// With this flag on, a player contact is expected to launch the child monster at x
		// velocity -15, show the warning, turn off the zone's collider and clear the flag.
		d.inamicCuAvertisment = true;
		HostLoop.Step();

		zona.SendMessage("OnTriggerEnter2D", Contact("jucator", "Player"));
		Assert.Equal((-15f, true, false, false), (m.GetComponent<Rigidbody2D>().velocity.x, hud.imagineAvertisment.gameObject.activeSelf, collider.enabled, d.inamicCuAvertisment));
		HostLoop.Run(2.1f);
		Assert.False(hud.imagineAvertisment.gameObject.activeSelf);
	}

	[Fact]
	public void Reguli_AruncatorulAruncaPeEvenimente()
	{
		Nivel();
		// Registers the throw sound under PAIANJEN so Sunete can count the throw.
		SoundPalette.Register("PAIANJEN", new AudioClip("snd_aruncare", 1f));
		InamiciBipezi m = Monstru(Tip.Aruncator);
		SkeletonAnimation ska = m.GetComponent<SkeletonAnimation>();
		// A hand point, a hidden fake boulder and the real boulder prefab with a body; the prefab
		// is cloned only on the animation event.
		m.punctTragere = Gol(m, "mana").transform;
		m.proiectilFake = Gol(m, "bolovan_fals");
		m.proiectilFake.SetActive(false);
		m.proiectil = HostLoop.CreatePrefab("bolovan").AddComponent<Rigidbody2D>();
		Tracker("RAZA_ATAC", 10f, 1f);
		HostLoop.Step();
		// The RAZA_ATAC tracker starts the aruncare animation but nothing is spawned yet.
		Assert.Equal(("aruncare", null), (ska.AnimationName, GameObject.Find("bolovan(Clone)")));

		// Spine events drive the throw: event_ridica shows the fake boulder, event_arunca hides it
		// and launches a real one at (-10, 0), turned 85 degrees about z.
		ska.RaiseEvent("event_ridica");
		Assert.True(m.proiectilFake.activeSelf);
		ska.RaiseEvent("event_arunca");
		Assert.False(m.proiectilFake.activeSelf);
		GameObject bolovan = GameObject.Find("bolovan(Clone)");
		Assert.Equal((new Vector2(-10f, 0f), 1), (bolovan.GetComponent<Rigidbody2D>().velocity, Sunete("PAIANJEN/snd_aruncare")));
		Assert.Equal(85f, bolovan.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void Reguli_LuminaSiFantomaOmoaraPeLoc()
	{
		Nivel("The Mindscape 49");
		// Two Static monsters at x 10 and x 20, both renamed strigoi so their deaths add to one
		// PlayerPrefs counter, 2 at the end.
		InamiciBipezi sabie = Monstru(Tip.Static), torta = Monstru(Tip.Static, 20f);
		sabie.numeInamic = torta.numeInamic = "strigoi";
		HostLoop.Step();
		// A RazeLuminaSf contact and a RazaFantoma contact each kill outright: 2 kills and 30
		// points in all, with both main colliders off.
		sabie.SendMessage("OnTriggerEnter2D", Contact("raza", "RazeLuminaSf"));
		torta.SendMessage("OnTriggerEnter2D", Contact("torta", "RazaFantoma"));
		Assert.Equal((30, 2), (suflet.PunctajCurent, suflet.InamiciCurent));
		Assert.False(sabie.colliderPrincipal.enabled || torta.colliderPrincipal.enabled);
		Assert.Equal("fum(Clone)", torta.punctGenerareEfect.GetChild(0).name);
		// 1.1 s after these kills the death counter is already written, against the 2.1 s
		// MonstrulBiped waits after its bullet kill.
		HostLoop.Run(1.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("strigoi"));
		HostLoop.Run(0.2f);
		Assert.True(sabie == null && torta == null);
	}

	InamicPaianjen Paianjen(InamicPaianjen.TipPaianjen tip, Transform jucator)
	{
		GameObject go = Obiect("paianjen", null, 20f);
		// Built inactive and switched on only after every field is set, so code that runs on
		// activation finds them all assigned.
		go.SetActive(false);
		go.AddComponent<SkeletonAnimation>();
		InamicPaianjen p = go.AddComponent<InamicPaianjen>();
		p._tipPaianjen = tip; p.jucator = jucator;
		p.paianjen = go.AddComponent<Rigidbody2D>();
		p.paianjen.isKinematic = true;
		p.panza = Gol(p, "panza");
		p.guraPaianjen = Gol(p, "gura").transform;
		p.proiectilVenin = HostLoop.CreatePrefab("venin").AddComponent<Rigidbody2D>();
		p.efectMoartePaianjen = HostLoop.CreatePrefab("stropi");
		p._distantaAtac = 400f; p.limitaProiectile = 2; p.animAtac = "atac"; p.animScuipa = "scuipa";
		go.SetActive(true);
		return p;
	}

	[Fact]
	public void Paianjeni()
	{
		Nivel();
		SoundPalette.Register("PAIANJEN", new AudioClip("snd_aruncare", 1f));
		// A close-range spider with no player starts its atac animation looping on track 1 as soon
		// as it is activated.
		InamicPaianjen aproape = Paianjen(InamicPaianjen.TipPaianjen.Apropiat, null);
		Spine.TrackEntry atac = aproape.GetComponent<SkeletonAnimation>().state.GetCurrent(1);
		Assert.Equal(("atac", true), (atac.Animation.Name, atac.Loop));

		// The player at x -100 is 120 units from the far spider at x 20, squared 14400, far over
		// 400, so after 0.5 s its animation and web are still off.
		Transform jucator = Obiect("jucator", null, -100f).transform;
		InamicPaianjen departe = Paianjen(InamicPaianjen.TipPaianjen.Distant, jucator);
		SkeletonAnimation ska = departe.GetComponent<SkeletonAnimation>();
		HostLoop.Run(0.5f);
		Assert.False(ska.enabled || departe.panza.activeSelf);
		jucator.position = new Vector3(5f, 0f, 0f);   // 15 away: 225 < 400
		HostLoop.Step();
		Assert.Equal((true, true, "scuipa"), (ska.enabled, departe.panza.activeSelf, ska.AnimationName));
		// The venom leaves at (-20, 0), towards the player at the smaller x.
		Assert.Equal(new Vector2(-20f, 0f), GameObject.Find("venin(Clone)").GetComponent<Rigidbody2D>().velocity);
		jucator.position = new Vector3(14f, 0f, 0f);  // 6 away: 36 <= 65
		HostLoop.Run(6f);
		Assert.Equal(2, Sunete("PAIANJEN/snd_aruncare"));   // turned away after the second shot: no third
		Assert.Equal(180f, departe.transform.eulerAngles.y, 3);
		Assert.False(departe.gameObject.activeSelf || departe.panza.activeSelf);

		// A Proiectil contact kills the close spider for 50 points and one kill; the splash
		// appears at its position, (20, 0, 0).
		aproape.SendMessage("OnTriggerEnter2D", Contact("sageata", "Proiectil"));
		Assert.Equal((50, 1), (suflet.PunctajCurent, suflet.InamiciCurent));
		Assert.Equal(new Vector3(20f, 0f, 0f), GameObject.Find("stropi(Clone)").transform.position);
		HostLoop.Run(0.4f);
		Assert.True(aproape == null);
	}

	[Fact]
	public void ManaSantinelaSiCraniile()
	{
		GameObject mana = Obiect("mana");
		SkeletonAnimation ska = mana.AddComponent<SkeletonAnimation>();
		Inamic_ManaPamant m = mana.AddComponent<Inamic_ManaPamant>();
		m.animIesire = "iesire"; m.animAtac = "atac";
		mana.SendMessage("OnTriggerEnter2D", Contact("jucator", "Player"));
		Assert.Equal("iesire", ska.AnimationName);
		HostLoop.Run(0.55f);
		Assert.Equal(("atac", true), (ska.AnimationName, ska.state.GetCurrent(0).Loop));

		GameObject santinela = Obiect("santinela", null, 20f);
		SpriteRenderer sprite = santinela.AddComponent<SpriteRenderer>();
		AudioSource sunet = santinela.AddComponent<AudioSource>();
		// A 5 s clip started by hand, so the later assert can see the sentinel stop it.
		sunet.clip = new AudioClip("urlet", 5f);
		sunet.Play();
		InamicDistanta d = santinela.AddComponent<InamicDistanta>();
		// Target at x 12, 8 units from the sentinel at x 20: red and scale 5; moved to the origin,
		// 20 units away: white, scale 3 and silent.
		d.tinta = Obiect("tinta", null, 12f).transform;
		HostLoop.Step();
		Assert.Equal((Color.red, new Vector3(5, 5, 1)), (sprite.color, santinela.transform.localScale));
		d.tinta.position = Vector3.zero;
		HostLoop.Step();
		Assert.Equal((Color.white, new Vector3(3, 3, 1), false), (sprite.color, santinela.transform.localScale, sunet.isPlaying));

		GameObject craniu = Obiect("craniu");
		craniu.AddComponent<DistrugeCranii>();
		// The skull is expected to be destroyed between 2.9 s and 3.1 s after it is created.
		HostLoop.Run(2.9f);
		Assert.True(craniu != null);
		HostLoop.Run(0.2f);
		Assert.True(craniu == null);
	}

	[Fact]
	public void Proiectile()
	{
		Nivel();
		InamiciBipezi m = Monstru(Tip.Static, 4f);
		HostLoop.Step();
		Proiectil glont = Glont(m.colliderPrincipal, 1, 3.5f);
		Assert.Equal((0, 25), (m.viataInamic, suflet.PunctajCurent));
		Assert.Equal(new Vector3(3.5f, 1f, 0f), GameObject.Find("impact(Clone)").transform.position);
		// A bullet that hits a Pamant wall is expected to still exist 0.1 s later, unlike the one
		// that hit the monster.
		Proiectil ratat = Glont(Contact("zid", "Pamant"), 1);
		HostLoop.Run(0.1f);
		Assert.True(glont == null && ratat != null);

		GameObject praf = HostLoop.CreatePrefab("praf");
		// Three enemy projectiles at (7, 4) hit Player, Pamant and Untagged: the dust appears at
		// (6.5, 2.5) for Player, at the projectile's own spot for Pamant, and not at all for
		// Untagged.
		Vector3?[] locuri = { new Vector3(6.5f, 2.5f, 0f), new Vector3(7f, 4f, 0f), null };
		string[] lovit = { "Player", "Pamant", "Untagged" };
		ProiectilInamic[] pi = new ProiectilInamic[3];
		for (int i = 0; i < 3; i++)
		{
			pi[i] = Obiect("bolovan", null, 7f, 4f).AddComponent<ProiectilInamic>();
			pi[i].efectDistrugere = praf;
			pi[i].SendMessage("OnTriggerEnter2D", Contact("lovit", lovit[i]));
			GameObject efect = GameObject.Find("praf(Clone)");
			Assert.Equal(locuri[i], efect?.transform.position);
			efect?.SetActive(false);   // the effect ends; the spawn system hands it out again
		}
		// Only the two that hit a Player or Pamant tag are destroyed within 0.3 s.
		HostLoop.Run(0.3f);
		Assert.True(pi[0] == null && pi[1] == null && pi[2] != null);

		Proiectil_Otravit otrava = Obiect("venin").AddComponent<Proiectil_Otravit>();
		otrava.gameObject.AddComponent<AudioSource>();
		otrava.efectInfestare = HostLoop.CreatePrefab("infestare");
		otrava.sunetInfestare = new AudioClip("infestat", 1f);
		// On hitting Player the poison projectile deactivates itself and spawns its infestation
		// effect.
		otrava.SendMessage("OnTriggerEnter2D", Contact("jucator", "Player"));
		Assert.Equal((false, true), (otrava.gameObject.activeSelf, GameObject.Find("infestare(Clone)") != null));
		// The hit sound goes on after the projectile is gone.
		AudioSource sunet = GameObject.Find("One shot audio")?.GetComponent<AudioSource>();
		Assert.Equal((otrava.sunetInfestare, true), (sunet?.clip, sunet?.isPlaying == true));
	}

	[Fact]
	public void LiliaculMoareCuEfectSiPuncte()
	{
		Nivel();
		// Each bat is its own inamic and is hit at once by a contact with the given tag; the
		// contact's name picks the effect asserted later: trg_foc gives flacari, trg_apa gives
		// abur.
		MoarteInamic Liliac(string proiectil, float x, string tag = "Proiectil")
		{
			GameObject go = Obiect("liliac", null, x);
			go.AddComponent<BoxCollider2D>();
			MoarteInamic mi = go.AddComponent<MoarteInamic>();
			mi.inamic = go;
			mi.efmFoc = HostLoop.CreatePrefab("flacari"); mi.efmApa = HostLoop.CreatePrefab("abur");
			go.SendMessage("OnTriggerEnter2D", Contact(proiectil, tag));
			return mi;
		}
		MoarteInamic foc = Liliac("trg_foc", 9f);
		// After 0.35 s the bat is gone, the flames sit at its spot, and SufletJoc has 1 kill and
		// 10 points.
		HostLoop.Run(0.35f);
		Assert.True(foc == null);
		Assert.Equal(new Vector3(9f, 0f, 0f), GameObject.Find("flacari(Clone)").transform.position);
		Assert.Equal((1, 10), (suflet.InamiciCurent, suflet.PunctajCurent));

		suflet.dubleazaPunctaj = true;
		// With doubling on, the second bat is worth 20: 10 + 20 = 30.
		Liliac("trg_apa", 3f);
		HostLoop.Run(0.35f);
		Assert.Equal(new Vector3(3f, 0f, 0f), GameObject.Find("abur(Clone)").transform.position);
		Assert.Equal((2, 30), (suflet.InamiciCurent, suflet.PunctajCurent));

		// The ghost's touch chooses no death effect: the bat is only taken away.
		MoarteInamic fantoma = Liliac("fantoma", 5f, "PFantoma");
		HostLoop.Run(1.05f);
		Assert.False(fantoma.gameObject.activeSelf || fantoma.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void CapcanaSiParticule()
	{
		GameObject capcana = Obiect("capcana", null, 10f);
		SkeletonAnimation ska = capcana.AddComponent<SkeletonAnimation>();
		capcana.AddComponent<Targetable>();
		capcana.AddComponent<ActivareObiecteJoc>();
		GameObject foc = Obiect("foc", null, 12f);
		ParticleSystem ps = foc.AddComponent<ParticleSystem>();
		foc.AddComponent<Targetable>();
		foc.AddComponent<ActivareObiecteJoc>().tipObiect = ActivareObiecteJoc.TipObiect.Particule;
		// Turned off by hand so the first pass can show the tracker switching it on.
		ska.enabled = false;
		AreaTargetTracker jucator = Tracker("_Jucator", 0f, 5f);
		// Each pass moves the player tracker (range 5) to x 10, near the trap at 10 and the fire
		// at 12, turning the animation and particles on, then to x 30, turning both off; each pass
		// adds 1 to subCapcana.
		for (int trecere = 1; trecere <= 2; trecere++)
		{
			jucator.transform.position = Vector3.right * 10f;
			HostLoop.Step();
			Assert.True(ska.enabled && ps.isPlaying);
			jucator.transform.position = Vector3.right * 30f;
			HostLoop.Step();
			Assert.False(ska.enabled || ps.isPlaying);
			Assert.Equal(trecere, PlayerPrefs.GetInt("subCapcana"));
		}
	}

	[Fact]
	public void PlatformeSiAscundere()
	{
		Collider2D jucator = Contact("jucator", "Player");
		GameObject platforma = Obiect("platforma");
		Rigidbody2D rb = platforma.AddComponent<Rigidbody2D>();
		platforma.AddComponent<AutoDPlatforma>();
		// After the player lands, the platform is still kinematic at 0.15 s, falls by 0.25 s and
		// is destroyed by 0.75 s.
		platforma.SendMessage("OnCollisionEnter2D", new Collision2D(jucator));
		HostLoop.Run(0.15f);
		Assert.True(rb.isKinematic);
		HostLoop.Run(0.1f);
		Assert.False(rb.isKinematic);
		HostLoop.Run(0.5f);
		Assert.True(platforma == null);

		GameObject bucata = HostLoop.CreatePrefab("bucata");
		bucata.tag = "Platforma";
		GenerarePlatforma g = Obiect("generator").AddComponent<GenerarePlatforma>();
		// spawnMin = spawnMax = 1 fixes the spawn interval at 1 s; in 2.1 s three pieces appear, 2
		// units apart, at x 3, 5 and 7.
		g.obiecte = new[] { bucata }; g.spawnMin = g.spawnMax = 1f; g.size = 2f;
		HostLoop.Run(2.1f);
		Assert.Equal(new[] { 3f, 5f, 7f }, GameObject.FindGameObjectsWithTag("Platforma").Select(b => b.transform.position.x).OrderBy(x => x));

		GameObject ascuns = Obiect("pod");
		ascuns.SetActive(false);
		ActiveazaObiecte a = Obiect("zona").AddComponent<ActiveazaObiecte>();
		a.obiect = ascuns;
		// A player contact on the zone is expected to activate the hidden obiect.
		a.SendMessage("OnTriggerEnter2D", jucator);
		Assert.True(ascuns.activeSelf);

		AutoAscundere aa = ascuns.AddComponent<AutoAscundere>();   // enabled while not set: no timer
		aa.activat = true; aa.timpAscundere = 1f;
		HostLoop.Run(1.5f);
		Assert.True(ascuns.activeSelf);
		ascuns.SetActive(false);
		ascuns.SetActive(true);   // each enable starts the timer again
		// The 1 s timer counts from that enable: still active at 0.9 s, hidden by 1.1 s.
		HostLoop.Run(0.9f);
		Assert.True(ascuns.activeSelf);
		HostLoop.Run(0.2f);
		Assert.False(ascuns.activeSelf);
	}

	[Fact]
	public void JucatorDemoSiUnda()
	{
		GameObject explozie = HostLoop.CreatePrefab("explozie");
		DemoPlayer jucator = Obiect("jucator", null, 5f).AddComponent<DemoPlayer>();
		jucator.explosion = explozie.AddComponent<ParticleSystem>();
		// Each wave's trigger range grows from 0 to 10 and carries the given effects; the
		// renderer's _TintColor alpha is what the fade asserts read.
		EventTrigger Unda(params (string, float)[] efecte)
		{
			GrowWithShockwave g = Obiect("unda").AddComponent<GrowWithShockwave>();
			g.gameObject.AddComponent<Renderer>().material.SetColor("_TintColor", Color.white);
			g.eventTrigger = g.GetComponent<EventTrigger>();
			g.eventTrigger.range = Vector3.zero;
			g.eventTrigger.endRange = Vector3.one * 10f;
			foreach ((string nume, float valoare) in efecte) g.eventTrigger.eventInfoList.Add(new EventInfo { name = nume, value = valoare });
			return g.eventTrigger;
		}
		EventTrigger prima = Unda(("Damage", 60.7f));
		// The player stands at x 5, so the first wave crosses it within this run: life ends at 40.
		HostLoop.Run(0.6f);   // the wave reaches 5 at 0.5 s
		Assert.Equal(40, jucator.life);
		Renderer r = prima.GetComponent<Renderer>();
		// At 0.6 s the tint alpha lies between 0.27 and 0.3; by 1.1 s it is 0 and the wave's scale
		// is 21 by 4.2.
		Assert.InRange(r.material.GetColor("_TintColor").a, 0.27f, 0.3f);
		HostLoop.Run(0.5f);
		Assert.Equal(21f, prima.transform.localScale.x, 3);
		Assert.Equal(4.2f, prima.transform.localScale.y, 3);
		Assert.Equal(0f, r.material.GetColor("_TintColor").a, 3);

		// The second wave applies Life 5 and Damage 50 to the same player: 40 + 5 - 50 = -5, and
		// the player is deactivated with the explosion spawned.
		Unda(("Life", 5f), ("Damage", 50f));
		HostLoop.Run(1f);
		Assert.Equal((-5, false, true), (jucator.life, jucator.gameObject.activeSelf, GameObject.Find("explozie(Clone)") != null));
	}

	[Fact]
	public void NedetectatSiTinta()
	{
		// A tower tracker at the origin with range 5 and a moving target: z stays 0 for 3 s,
		// reaches 12 by 3.7 s, when the OnNotDetected log line appears, and is back at 0 by 7.4 s.
		AreaTargetTracker turn = Tracker("Turn", 0f, 5f);
		turn.gameObject.AddComponent<DemoAreaTargetTrackerOnNotDetected>();
		Targetable tinta = Obiect("Tinta", null, 0f).AddComponent<Targetable>();
		tinta.gameObject.AddComponent<MoveTargetDemo>();
		HostLoop.Run(3f);
		Assert.Equal(0f, tinta.transform.position.z);
		HostLoop.Run(0.7f);
		Assert.Equal(12f, tinta.transform.position.z, 0);
		Assert.Contains("Log: OnNotDetected triggered for tracker 'Turn (PathologicalGames.AreaTargetTracker)' by target 'Tinta'.", HostLoop.Logs);
		HostLoop.Run(3.7f);
		Assert.Equal(0f, tinta.transform.position.z, 0);
	}
}
