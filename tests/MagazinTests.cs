/*
 * Exercises the shop through its public entry points: garlic and real-money purchases, the free
 * social rewards, inventory and upgrade-bar counters, the clerk's animations, the revive and
 * garlic ads, the daily and random gifts, and restoring saved data. Every case starts from
 * Magazin, and some add the clerk, the ad manager or the gift screen through Vanzatoare, Reclama
 * or Cadou. After that setup a case calls the components directly and moves time with
 * HostLoop.Step or HostLoop.Run. It then checks funds and player data through DBManager and
 * PlayerPrefs, and the text shown to the player through the ShopManager message list.
 */
using System.Collections.Generic;
using AlvoLia;
using SimpleJSON;
using SIS;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Shop, garlic and rewards.
public class MagazinTests : TestJoc
{
	SufletJoc suflet;
	ShopManager shop;

	/// <summary>
	/// Creates a named object, optionally parented without keeping its world position, and sets its
	/// active state. An object made inactive does not wake its components until it is activated.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	static int Usturoi { get { return DBManager.GetFunds("usturoi"); } }
	static int Date(string key) { return DBManager.GetPlayerData(key).AsInt; }
	/// <summary>
	/// The newest message the shop has shown. It indexes Count - 1, so it assumes at least one
	/// message exists.
	/// </summary>
	string Mesaj { get { return shop.messages[shop.messages.Count - 1]; } }

	// The persistent game object, the store object with its listener, and the shop window.
	void Magazin()
	{
		GameObject sj = Obj("_SufletJoc");
		sj.AddComponent<AudioSource>();
		suflet = sj.AddComponent<SufletJoc>();
		GameObject iap = Obj("IAPManager");
		iap.AddComponent<IAPManager>();
		iap.AddComponent<IAPListener>();
		shop = Obj("ShopManager").AddComponent<ShopManager>();
		// One frame lets the persistent object, the store and the shop run their first update
		// before any purchase is made.
		HostLoop.Step();
	}

	// The clerk as the shop scene holds her: _SHOP/panou_MAGAZIN/_DECOR/VANZATOARE.
	MagazinInteractiune Vanzatoare()
	{
		// The three parents are built from the inside out, so VANZATOARE ends up under
		// _SHOP/panou_MAGAZIN/_DECOR.
		GameObject decor = Obj("_DECOR", Obj("panou_MAGAZIN", Obj("_SHOP")));
		GameObject v = Obj("VANZATOARE", decor);
		v.AddComponent<SkeletonAnimation>();
		MagazinInteractiune m = v.AddComponent<MagazinInteractiune>();
		m.animIdle = "idle"; m.animCumparatura = "cumparatura"; m.animApasaCasa = "apasa"; m.animFericita = "fericita";
		m.casaMarcat = Obj("casa_marcat", decor);
		m.casaMarcat.AddComponent<Animator>();
		m.raftPuteri = Obj("raft_puteri", decor);
		m.raftArme = Obj("raft_arme", decor);
		m.raftSkins = Obj("raft_skins", decor);
		m.fundalSkinuri = Obj("fundal_skinuri", decor);
		// The garlic shelf and both pack panels start hidden, so the cases can see the shop code
		// turn them on.
		m.raftUsturoi = Obj("raft_usturoi", decor, false);
		m.pachetTurist = Obj("pachet_turist", decor, false);
		m.pachetExplorator = Obj("pachet_explorator", decor, false);
		HostLoop.Step();
		return m;
	}

	[Fact]
	public void CumparareCuUsturoi()
	{
		Magazin();
		MagazinInteractiune m = Vanzatoare();
		// 9000 garlic covers viata (350), viata_n5 (2170) and michael (5000), leaving 1480.
		// proiectil_usturoi (40) then leaves 1440, which is below kate's 7500.
		DBManager.SetFunds("usturoi", 9000);

		IAPManager.PurchaseProduct("viata");
		Assert.Equal(8650, Usturoi);
		// A single viata upgrade raises viataLvl from 0 to 1, sets eviata to 50 and fills the
		// first upgrade bar to 1.
		Assert.Equal(1, Date("viataLvl"));
		Assert.Equal(50, Date("eviata"));
		Assert.Equal(1f, ShopManager.GetIAPItem("viata").baraUpgrade[0].value);
		// The _n5 product adds five levels at once, taking viataLvl from 1 to 6 and eviata to 100.
		// At level 6 the viata_n6 entry is marked purchased both in DBManager and on the catalogue
		// item.
		IAPManager.PurchaseProduct("viata_n5");
		Assert.Equal(6, Date("viataLvl"));
		Assert.Equal(100, Date("eviata"));
		Assert.True(DBManager.isPurchased("viata_n6") && ShopManager.GetIAPItem("viata_n6").purchased);

		// Buying a character also makes it the current caracter, selects it and reports the
		// unlock.
		IAPManager.PurchaseProduct("michael");
		Assert.Equal(1480, Usturoi);
		Assert.Equal("michael", DBManager.GetPlayerData("caracter").Value);
		Assert.True(DBManager.isSelected("michael"));
		Assert.Equal("Character: Michael unlocked!", Mesaj);

		// One projectile purchase grants 50 projectiles and logs an analytics event that carries
		// the product id and the amount.
		IAPManager.PurchaseProduct("proiectil_usturoi");
		Assert.Equal(1440, Usturoi);
		Assert.Equal(50, Date("np_usturoi"));
		Assert.Contains("Achizitionat produs: |proiectil_usturoi|50", SA_Singleton<AndroidGoogleAnalytics>.Instance.Events);
		// UsturoiCheltuit adds up every garlic payment: 350 + 2170 + 5000 + 40 = 7560.
		Assert.Equal(350 + 2170 + 5000 + 40, PlayerPrefs.GetInt("UsturoiCheltuit"));

		// Kate costs 7500: refused, nothing taken or granted, the failure shown.
		IAPManager.PurchaseProduct("kate");
		Assert.Equal(1440, Usturoi);
		Assert.False(DBManager.isSelected("kate"));
		Assert.StartsWith("Insufficient funds", Mesaj);

		// The garlic shelf is still hidden at 0.65 s and shown by 0.75 s, while the other shelves
		// and the skin background are hidden. So the insufficient-funds path switches the clerk's
		// display to the garlic shelf.
		suflet.NuSuntUsuroiSuficienti();
		HostLoop.Run(0.65f);
		Assert.False(m.raftUsturoi.activeSelf);
		HostLoop.Run(0.1f);
		Assert.True(m.raftUsturoi.activeSelf);
		Assert.False(m.raftPuteri.activeSelf || m.raftArme.activeSelf || m.raftSkins.activeSelf || m.fundalSkinuri.activeSelf);

		// an upgrade that completes once the shop is closed is still stored
		Object.Destroy(shop.gameObject);
		// Object.Destroy takes effect at the end of the frame, so one step is needed before the
		// shop is really gone.
		HostLoop.Step();
		// 140 garlic is exactly scut's price.
		DBManager.SetFunds("usturoi", 140);
		IAPManager.PurchaseProduct("scut");
		Assert.Equal(1, Date("scutLvl"));
	}

	[Fact]
	public void PlataCuBaniNumaiLaRaspunsulPlatit()
	{
		Magazin();
		// Starts with 20 garlic projectiles, so the pack's +150 below gives 170.
		DBManager.SetPlayerData("np_usturoi", new JSONData(20));

		// Through PurchaseProduct a real-money product gets only the unpaid reply. No garlic is
		// added, and the message appears after one frame.
		IAPManager.PurchaseProduct("kgusturoi");
		HostLoop.Step();
		Assert.Equal(0, Usturoi);
		Assert.Equal("Payment not completed.", Mesaj);

		// SimulatePaidPurchase delivers the paid answer, so kgusturoi adds 10000 garlic to the
		// empty balance.
		IAPManager.SimulatePaidPurchase("kgusturoi");
		Assert.Equal(10000, Usturoi);
		Assert.Equal("10.000 garlic were added to your balance!", Mesaj);
		IAPManager.SimulatePaidPurchase("invieri");
		Assert.Equal(20, Date("invieri"));
		// pachet_bronz adds 150 garlic projectiles (20 to 170), 150 water projectiles and 10000
		// garlic (10000 to 20000), and it unlocks and selects michael.
		IAPManager.SimulatePaidPurchase("pachet_bronz");
		Assert.Equal(170, Date("np_usturoi"));
		Assert.Equal(150, Date("np_apa"));
		Assert.Equal(20000, Usturoi);
		Assert.True(DBManager.isPurchased("michael") && DBManager.isSelected("michael"));
		Assert.True(ShopManager.GetIAPItem("michael").purchased);
		Assert.Equal("Tourist pack were added to your inventory!", Mesaj);
		IAPManager.SimulatePaidPurchase("restore");
		Assert.Equal("Restored transactions!", Mesaj);
	}

	[Fact]
	public void LikeSiUrmarire()
	{
		Magazin();
		// Signed out: the like is not found.
		IAPManager.PurchaseProduct("like_fb");
		Assert.Contains(HostLoop.OpenedUrls, u => u.Contains("facebook.com"));
		Assert.True(ShopManager.GetIAPItem("like_fb").purchased);
		HostLoop.Run(2.05f);
		Assert.Equal("You'll have to like our fan page first", Mesaj);
		Assert.Equal(0, PlayerPrefs.GetInt("apreciazaFB", -1));
		HostLoop.Run(1f);
		Assert.False(ShopManager.GetIAPItem("like_fb").purchased);

		SPFacebook fb = SA_Singleton<SPFacebook>.Instance;
		// These host switches make the login succeed and report the page as liked.
		fb.HostCanLogin = true;
		fb.HostLikesPage = true;
		fb.Login();
		HostLoop.Step();
		IAPManager.PurchaseProduct("like_fb");
		// The reward arrives between 1.9 and 2.05 s after the purchase: 500 garlic, apreciazaFB
		// set to 1, and the flag set on SufletJoc.
		HostLoop.Run(1.9f);
		Assert.Equal(0, Usturoi);
		HostLoop.Run(0.15f);
		Assert.Equal(500, Usturoi);
		Assert.Equal("500 garlic were added to your balance!", Mesaj);
		Assert.Equal(1, PlayerPrefs.GetInt("apreciazaFB"));
		Assert.True(suflet.jucatorulApreciazaFB);

		// twitter opens its page and, after the same delay of about 2 s, adds 500 more garlic (500
		// to 1000) with no login check.
		IAPManager.PurchaseProduct("twitter");
		Assert.Contains(HostLoop.OpenedUrls, u => u.Contains("twitter.com"));
		HostLoop.Run(2.05f);
		Assert.Equal(1000, Usturoi);
	}

	[Fact]
	public void ContoareMagazin()
	{
		Magazin();
		// These stored counts are what the inventory texts and bars should mirror: 12 garlic and 7
		// water projectiles, scut at level 3 and luminasf at level 2.
		DBManager.SetPlayerData("np_usturoi", new JSONData(12));
		DBManager.SetPlayerData("np_apa", new JSONData(7));
		DBManager.SetPlayerData("scutLvl", new JSONData(3));
		DBManager.SetPlayerData("luminasfLvl", new JSONData(2));
		// kate is bought only in PlayerPrefs. ActulizareSkinuriMagazin copies that into DBManager,
		// while dracula stays unbought.
		PlayerPrefs.SetInt("kate", 1);
		DBManager.SetToPurchased("arma_foc");
		MadLevelManager.MadLevelProfile.SetLevelCompleted("The Cave 18", true);

		// ActualizareInventar writes "x N" for every projectile. The extra call for proiectil_apa
		// highlights only that text in yellow at max size 60, and it returns to white and 35
		// between 1.4 and 1.55 s.
		suflet.ActualizareInventar();
		suflet.ActulizareNumarProiectileMagazin("proiectil_apa");
		Text apa = ShopManager.GetIAPItem("proiectil_apa").inventar[0];
		Text usturoi = ShopManager.GetIAPItem("proiectil_usturoi").inventar[0];
		Assert.Equal("x 7", apa.text);
		Assert.Equal("x 12", usturoi.text);
		Assert.Equal(60, apa.resizeTextMaxSize);
		Assert.True(apa.color == Color.yellow);
		Assert.True(usturoi.color == Color.white);
		HostLoop.Run(1.4f);
		Assert.Equal(60, apa.resizeTextMaxSize);
		HostLoop.Run(0.15f);
		Assert.Equal(35, apa.resizeTextMaxSize);
		Assert.True(apa.color == Color.white);

		// Each bar shows its stored level: scut is 3, hollylight reads luminasfLvl (2), and viata
		// is 0 because viataLvl was never set.
		suflet.ActulizareValoareBaraUpgradeMagazin();
		Assert.Equal(3f, ShopManager.GetIAPItem("scut").baraUpgrade[0].value);
		Assert.Equal(2f, ShopManager.GetIAPItem("hollylight").baraUpgrade[0].value);
		Assert.Equal(0f, ShopManager.GetIAPItem("viata").baraUpgrade[0].value);

		suflet.ActulizareSkinuriMagazin();
		Assert.True(DBManager.isPurchased("kate"));
		Assert.False(DBManager.isPurchased("dracula"));

		// arma_foc was marked purchased above, so FocDeblocata is set. Completing The Cave 18 sets
		// oak but not moroi or strigoi.
		suflet.VerificaCeCaractereSiArmeSuntDeblocate();
		Assert.True(suflet.FocDeblocata);
		Assert.False(suflet.EsentaDeblocata);
		Assert.True(suflet.oak);
		Assert.False(suflet.moroi || suflet.strigoi);
	}

	[Fact]
	public void VanzatoareaMagazinului()
	{
		Magazin();
		MagazinInteractiune m = Vanzatoare();
		SkeletonAnimation ska = m.GetComponent<SkeletonAnimation>();
		Animator casa = m.casaMarcat.GetComponent<Animator>();
		Assert.Equal("idle", ska.AnimationName);

		// SufletJoc holds no reference: it finds her by name.
		suflet.AnimeazaVanzator();
		// The clerk presses the register with BonOferit on and switches to cumparatura between
		// 1.45 and 1.55 s. She returns to idle with BonOferit off between 3.45 and 3.55 s.
		Assert.Equal("apasa", ska.AnimationName);
		Assert.True(casa.GetBool("BonOferit"));
		HostLoop.Run(1.45f);
		Assert.Equal("apasa", ska.AnimationName);
		HostLoop.Run(0.1f);
		Assert.Equal("cumparatura", ska.AnimationName);
		HostLoop.Run(1.9f);
		Assert.True(casa.GetBool("BonOferit"));
		HostLoop.Run(0.1f);
		Assert.Equal("idle", ska.AnimationName);
		Assert.False(casa.GetBool("BonOferit"));

		// A touch plays fericita, and she is back to idle within 2.05 s.
		m.AtingeVanzator();
		Assert.Equal("fericita", ska.AnimationName);
		HostLoop.Run(2.05f);
		Assert.Equal("idle", ska.AnimationName);

		// The two buttons differ only in their object names: INFO5 shows the tourist pack and
		// INFO6 shows the explorer pack.
		Button b5 = Pachet("btn_PACK_INFO5"), b6 = Pachet("btn_PACK_INFO6");
		b5.onClick.Invoke();
		Assert.True(m.pachetTurist.activeSelf);
		Assert.False(m.pachetExplorator.activeSelf);
		b6.onClick.Invoke();
		Assert.True(m.pachetExplorator.activeSelf);
	}

	/// <summary>
	/// Builds a button whose click runs AFISEAZA_PACHET_MAGAZIN on a component that sits on the
	/// button's own object.
	/// </summary>
	static Button Pachet(string name)
	{
		GameObject go = Obj(name);
		Button b = go.AddComponent<Button>();
		b.onClick.AddListener(go.AddComponent<ActiuneButonIncapatanat>().AFISEAZA_PACHET_MAGAZIN);
		return b;
	}

	// The revive ad of a level: the player and the GUI are only read here, so they stay asleep.
	ManagerReclame Reclama(bool emily)
	{
		Magazin();
		suflet.abilitateActivaEmily = emily;
		GUI_JUCATOR gj = Obj("_GUI_JUCATOR", null, false).AddComponent<GUI_JUCATOR>();
		gj._Vlady = Obj("Vlady").AddComponent<SkeletonAnimation>();
		gj.textGameOver = Obj("textGameOver");
		gj.animatieArataSus = "arata_sus";
		SufletJucator sj = Obj("_Jucator", null, false).AddComponent<SufletJucator>();
		sj.numarInvieri = Obj("numarInvieri").AddComponent<Text>();
		ManagerReclame r = Obj("ManagerReclame").AddComponent<ManagerReclame>();
		// With the invieri offer, a finished ad grants one revive.
		r.oferta = ManagerReclame.tipOferta.invieri;
		r._gJ = gj;
		r._sufletJucator = sj;
		// The gift starts hidden and the ad button starts shown, so a finished ad is seen swapping
		// them.
		r.cadou = Obj("cadou", null, false);
		r.butonAdVideo = Obj("butonAdVideo");
		HostLoop.Step();
		return r;
	}

	[Fact]
	public void ReclamaTerminataDaInviere()
	{
		ManagerReclame r = Reclama(true);
		// A time scale other than 1 shows that the ad restores the previous value rather than
		// resetting to 1.
		Time.timeScale = 1.5f;
		r.AfisareReclama();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		// One frame later the pause ends: the time scale is back to 1.5 and audio resumes.
		HostLoop.Step();
		Assert.Equal(1.5f, Time.timeScale);
		Assert.False(AudioListener.pause);

		// By 0.25 s the reward is in. One revive is stored and shown, potInvia is set, the gift is
		// on, the ad button is off and _Vlady plays the pointing-up animation.
		HostLoop.Run(0.25f);
		Assert.Equal(1, Date("invieri"));
		Assert.True(r._sufletJucator.potInvia);
		Assert.Equal("1", r._sufletJucator.numarInvieri.text);
		Assert.True(r.cadou.activeSelf);
		Assert.False(r.butonAdVideo.activeSelf);
		Assert.Equal("arata_sus", r._gJ._Vlady.AnimationName);
		HostLoop.Run(10.1f); // 15 s of game time at 1.5
		Assert.True(r.butonAdVideo.activeSelf);
	}

	[Fact]
	public void ReclamaOmisaEsuataSiOferte()
	{
		// Emily's ability is off here, and that decides whether the ad button comes back.
		ManagerReclame r = Reclama(false);
		// No ad ready: the game stops for a frame, then goes on with nothing given.
		Advertisement.HostReady = false;
		r.AfisareReclama();
		HostLoop.Run(1f);
		// After the aborted attempt the game is back at time scale 1.
		Assert.Equal(1f, Time.timeScale);
		Advertisement.HostReady = true;
		// Skipped and failed ads give no revive and leave the ad button on.
		foreach (ShowResult rezultat in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			Advertisement.HostResult = rezultat;
			r.AfisareReclama();
			HostLoop.Run(1f);
		}
		Assert.Equal(0, Date("invieri"));
		Assert.True(r.butonAdVideo.activeSelf);

		Advertisement.HostResult = ShowResult.Finished;
		r.AfisareReclama();
		// 16 s is longer than the 15 s window, yet without Emily the button stays off.
		HostLoop.Run(16f);
		Assert.Equal(1, Date("invieri"));
		Assert.False(r.butonAdVideo.activeSelf); // not Emily: the ad button stays off

		// With the meniu offer, a finished ad gives 100 garlic.
		r.oferta = ManagerReclame.tipOferta.meniu;
		r.AfisareReclama();
		HostLoop.Run(1.1f);
		Assert.Equal(100, Usturoi);
		Assert.Equal("100 garlic were added to your balance!", Mesaj);

		// With the zilnic offer in this setup, the ad adds neither garlic (still 100) nor a revive
		// (still 1).
		r.oferta = ManagerReclame.tipOferta.zilnic;
		r.AfisareReclama();
		HostLoop.Run(1.1f);
		Assert.Equal(100, Usturoi);
		Assert.Equal(1, Date("invieri"));
	}

	// The daily gift screen: one object with the timer, the random gift and CadouZilnic.
	CadouZilnic Cadou(out SistemCadouAleatoriu sca)
	{
		Magazin();
		GameObject go = Obj("_CadouZilnic");
		go.AddComponent<AudioSource>();
		// TimedRewardsInterface, SistemCadouAleatoriu and CadouZilnic share one object.
		go.AddComponent<TimedRewardsInterface>();
		sca = go.AddComponent<SistemCadouAleatoriu>();
		CadouZilnic cz = go.AddComponent<CadouZilnic>();
		sca.panouCadou = Obj("_CadouriAleatoriu");
		sca.textValoareCadou = Obj("TextValoareCadou").AddComponent<Text>();
		// Weight 0 is never picked, though it comes first.
		sca.cadouri.Add(new SistemCadouAleatoriu.Cadou { numeCadou = "PrUsturoi", referintaCadou = Obj("ico_usturoi"), valoareMinima = 1, valoareMaxima = 99, probabilitate = 0f });
		// The Invieri gift has a minimum of 3 and a maximum of 4. The cases expect 3 each time.
		sca.cadouri.Add(new SistemCadouAleatoriu.Cadou { numeCadou = "Invieri", referintaCadou = Obj("ico_invieri"), valoareMinima = 3, valoareMaxima = 4, probabilitate = 2f });
		cz.ecranCadou = Obj("ecranCadou", null, false);
		cz.ecranCadou.AddComponent<Button>();
		cz.popupMesajAsteptare = Obj("popup", null, false);
		cz.cadou3d = Obj("cadou3d", null, false);
		cz.cadou3d.AddComponent<Animator>();
		cz.efectCadou3d = Obj("efectCadou3d", null, false);
		cz.efectPremiu = Obj("efectPremiu", null, false);
		cz.butonRecompensa = Obj("butonRecompensa", null, false);
		Button b = cz.butonRecompensa.AddComponent<Button>();
		// The reward button runs its listeners in the order they were added: Claim on the timer
		// first, then OferaCadou.
		b.onClick.AddListener(go.GetComponent<TimedRewardsInterface>().Claim);
		b.onClick.AddListener(cz.OferaCadou);
		cz.vlady = Obj("vlady");
		// Seven name objects are created, and the daily gift turns on index 6 in the case below.
		cz.denumiriiCadouri = new GameObject[7];
		for (int i = 0; i < 7; i++) cz.denumiriiCadouri[i] = Obj("denumire" + i);
		HostLoop.Step();
		return cz;
	}

	[Fact]
	public void CadouZilnicRevendicat()
	{
		SistemCadouAleatoriu sca;
		CadouZilnic cz = Cadou(out sca);
		// With "notPOR" stored, hiding the screen schedules a notification; with "notOP", as in
		// the next case, it schedules none.
		PlayerPrefs.SetString("Prefnotificari", "notPOR");

		// Opening shows the screen, the 3D box and the reward button, and hides vlady. The
		// screen's own button stays disabled until the gift appears.
		cz.AfiseazaEcranCadou();
		Assert.True(cz.ecranCadou.activeSelf && cz.cadou3d.activeSelf && cz.butonRecompensa.activeSelf);
		Assert.False(cz.ecranCadou.GetComponent<Button>().interactable);
		Assert.False(cz.vlady.activeSelf);

		// The button hides at once and the AscundeCadou trigger fires by 0.35 s. By 0.95 s the box
		// is hidden, the panel shows Invieri x3 with the zero-weight gift hidden, and the screen
		// button is enabled. By 1.7 s three revives are stored and copied to nrInvieri, and name
		// index 6 is shown.
		cz.butonRecompensa.GetComponent<Button>().onClick.Invoke();
		Assert.False(cz.butonRecompensa.activeSelf);
		HostLoop.Run(0.35f);
		Assert.Contains("AscundeCadou", cz.cadou3d.GetComponent<Animator>().triggers);
		HostLoop.Run(0.6f);
		Assert.False(cz.cadou3d.activeSelf);
		Assert.True(sca.panouCadou.activeSelf && sca.cadouri[1].referintaCadou.activeSelf);
		Assert.False(sca.cadouri[0].referintaCadou.activeSelf);
		Assert.Equal("x3", sca.textValoareCadou.text);
		Assert.True(cz.ecranCadou.GetComponent<Button>().interactable);
		HostLoop.Run(0.75f);
		Assert.Equal(3, Date("invieri"));
		Assert.Equal(3, suflet.nrInvieri);
		Assert.True(cz.denumiriiCadouri[6].activeSelf);
		Assert.False(cz.denumiriiCadouri[0].activeSelf);

		// Hiding schedules one notification 86400 s ahead, which is 24 hours, and hides both the
		// screen and the name.
		cz.AscundeEcranCadou();
		Assert.Equal(new[] { "DAILY REWARDS|Your prize is ready to be claimed!|86400" }, SA_Singleton<AndroidNotificationManager>.Instance.Notifications);
		Assert.False(cz.ecranCadou.activeSelf || cz.denumiriiCadouri[6].activeSelf);

		// Claimed less than 24 hours ago: the waiting pop-up instead.
		cz.AfiseazaEcranCadou();
		Assert.True(cz.popupMesajAsteptare.activeSelf);
		Assert.False(cz.ecranCadou.activeSelf);
	}

	[Fact]
	public void CadouAleatoriuOSinguraDataPeEcran()
	{
		SistemCadouAleatoriu sca;
		CadouZilnic cz = Cadou(out sca);
		PlayerPrefs.SetString("Prefnotificari", "notOP");
		cz.AscundeEcranCadou();
		Assert.Empty(SA_Singleton<AndroidNotificationManager>.Instance.Notifications);

		// Five rewards end at 9 revives, so exactly three gifts of 3 paid out. Two gifts reach at
		// most 8, and four need at least 12.
		foreach (string caz in new[] { "fb", "fb", "tw", "fn", "fn" })
		{
			sca.Recompenseaza(caz);
			HostLoop.Run(1f);
		}
		Assert.Equal(9, Date("invieri"));
		Assert.False(cz.denumiriiCadouri[6].activeSelf); // only the daily gift shows its name
	}

	[Fact]
	public void DateDinGoogleCloud()
	{
		Magazin();
		DBManager.SetFunds("usturoi", 20);
		DBManager.SetPlayerData("invieri", new JSONData(2));
		suflet.ActualizareDateDePeGoogleCloud(); // nothing saved yet: the balance stays
		Assert.Equal(20, Usturoi);
		// The saved garlic (750) replaces the balance of 20, while the saved revives (3) are added
		// to the 2 already held, giving 5.
		PlayerPrefs.SetInt("usturoi", 750);
		PlayerPrefs.SetInt("invieri", 3);
		suflet.ActualizareDateDePeGoogleCloud();
		Assert.Equal(750, Usturoi);
		Assert.Equal(5, Date("invieri"));
	}

	// Every catalogue product: one priced in garlic takes from the funds what the listener adds to
	// UsturoiCheltuit; the real-money ones are answered unpaid, the weapons and full bars not sold.
	[Fact]
	public void CatalogulFolosestePreturileListenerului()
	{
		Magazin();
		// The products array is read in catalogue order, and the refusal list below keeps that
		// order.
		JSONNode produse = JSONNode.Parse(Resources.Load<TextAsset>("catalog").text)["products"];
		var pret = new Dictionary<string, int>();
		var refuzate = new List<string>();
		for (int i = 0; i < produse.Count; i++)
		{
			string id = produse[i]["id"].Value;
			if (id == "like_fb" || id == "twitter") continue; // free actions, above
			// Each product starts at 20000 garlic, more than the highest garlic price (15000). So
			// any refusal comes from the product itself, not from funds.
			DBManager.SetFunds("usturoi", 20000);
			int cheltuit = PlayerPrefs.GetInt("UsturoiCheltuit");
			int mesaje = shop.messages.Count;
			IAPManager.PurchaseProduct(id);
			HostLoop.Step();
			int luat = 20000 - Usturoi;
			Assert.Equal(luat, PlayerPrefs.GetInt("UsturoiCheltuit") - cheltuit);
			// A product counts as refused when nothing was taken, a new message appeared and that
			// message is not a character unlock. The free characters jack and emily report an
			// unlock at cost 0, so they are left out.
			if (luat == 0 && shop.messages.Count > mesaje && !Mesaj.StartsWith("Character:"))
				refuzate.Add(id + ":" + Mesaj);
			pret[id] = luat;
		}
		Assert.Equal(350, pret["viata"]);
		Assert.Equal(2170, pret["viata_n5"]);
		Assert.Equal(140, pret["scut"]);
		Assert.Equal(700, pret["hollylight_n5"]);
		Assert.Equal(5000, pret["michael"]);
		Assert.Equal(7500, pret["kate"]);
		Assert.Equal(15000, pret["dracula"]);
		Assert.Equal(40, pret["proiectil_usturoi"]);
		Assert.Equal(240, pret["proiectil_apa"]);
		Assert.Equal(0, pret["jack"] + pret["emily"]);
		// Assert.Equal compares the lists item by item, so the expected refusals must follow
		// catalogue order.
		var asteptate = new List<string>();
		foreach (string id in "kgusturoi cos_usturoi sac_usturoi caruta_usturoi invieri pachet_bronz pachet_silver".Split(' '))
			asteptate.Add(id + ":Payment not completed.");
		foreach (string id in "viata_n6 scut_n6 magnet_n6 dublaj_n6 fantoma_n6 vampirism_n6 hollylight_n6 arma_esenta arma_taruse arma_argint arma_foc arma_apa".Split(' '))
			asteptate.Add(id + ":This item is not for sale.");
		Assert.Equal(asteptate, refuzate);
	}
}
