/*
 * Drives the player's life cycle in a level: health bar setup, death, revive and restart. Awake
 * subscribes to store purchase events and schedules two delayed steps: the inventory and health
 * setup at 0.5 s, then the skin-based ability setup at 1.5 s, which can change health or revive
 * chances. Update polls the health bar each frame and calls JucatorMort once when it reaches zero.
 * That call slows time, shows the game-over panel and, while sanseInvieri allows it, the continue
 * panel. InviereJucator then either restores the player from the SufletJoc.copie revive count or
 * starts a purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using SmartLocalization;
using SimpleJSON;
using SIS;
using MadLevelManager;
using EnergyBarToolkit;
using System.Collections.Generic;

public class SufletJucator : MonoBehaviour {
	
	//VARIABILE VIATA
	[Header("VIATA JUCATOR")]
	public GUI_JUCATOR GUI;
	public EnergyBar baraViata;
	/// <summary>
	/// Mirror of the bar's current value; Update reads it from baraViata each frame.
	/// </summary>
	float curViata;
	/// <summary>
	/// Bonus health read from player data key "eviata"; ActualizeazaViata only recognises bonus
	/// totals that are multiples of 50 from 0 to 400.
	/// </summary>
	int extraViata;
	
	[Header("DAMAGE JUCATOR")]
	public Transform punctDamage;
	public GameObject panouGameOver,efectDamageInamic,efectDamageCapcana,efectMoarteInamic;
	public GameObject panouPrincipal,panouControl,cameraPrincipala;
	public bool inViata = true;
	public string suneteLovituri;
	float secunde,minute,ore,curCeas;
	
	//VARIABILE INVIERE
	[Header("INVIERE")]
	public Transform punctInviere;
	public Transform jucator;
	public Text numarInvieri;
	/// <summary>
	/// How many times the continue panel may be offered after a death; one skin raises it to 2.
	/// </summary>
	public int sanseInvieri = 1;
	public GameObject panouContinua;
	[HideInInspector] public bool potInvia;
	
	//VARIABILE TAG-URI INAMICI/CAPCANE/PROIECTILE
	[Header("TAG-URI INAMICI/CAPCANE/PROIECTILE")]
	public GameObject colliderDaune;
	public string tagInamic,tagCapcana,tagProiectil;
	
	void Awake() {
		Invoke("ActualizariInventarInceput", 0.5f);
		SIS.IAPManager.purchaseSucceededEvent += AchizitieInvieriSucces;
		SIS.IAPManager.purchaseFailedEvent += AchizitieInvieriEsuata;
		// Overwrites any inspector value with the object named "CP_START", so revives always
		// respawn there.
		punctInviere = GameObject.Find("CP_START").transform;
		Invoke("AbilitatiJucator",1.5f);
	}
	
	void Start () {
		string numeNivel = MadLevelManager.MadLevel.currentLevelName;
		// Reports the current level name as a screen view; only the level named "The Castle 1"
		// keeps the tutorial flag on.
		GetComponent<StatisticaGAnalytics>().TrimiteEcranAccesat(numeNivel);
		if(numeNivel != "The Castle 1")
			SufletJoc.copie.acestaEsteUnTutorial = false;
	}
	
	/// <summary>
	/// Registers this object on the shared SufletJoc.copie before health is set, and leaves time
	/// running 1.5 times faster than real time.
	/// </summary>
	void ActualizariInventarInceput () {
		SufletJoc.copie.ActualizareInventar();
		SufletJoc.copie.ActualizeazaSuperPuteri();
		SufletJoc.copie.ReseteazaValoriCurente();
		SufletJoc.copie._sufletJucator = this;
		extraViata = SIS.DBManager.GetPlayerData("eviata").AsInt;
		ActualizeazaViata();
		PlayerPrefs.SetInt("TotalJucat",PlayerPrefs.GetInt("TotalJucat",0) + 1);
		Time.timeScale = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		curViata = baraViata.valueCurrent;
		// The inViata check makes the death handler run once per death, even though the bar stays
		// at zero on later frames.
		if(inViata == true && curViata <= 0)
		{
			JucatorMort();
			inViata = false;
		}
		
		// Adds scaled frame time, so the clock runs faster at timeScale 1.5 and slower after
		// death. It is never reset here.
		secunde += Time.deltaTime;
		curCeas = secunde;
		SufletJoc.copie.CeasCurent = curCeas;
	}
	
	void OnTriggerEnter2D (Collider2D o) {
		// Only plays a pooled hit effect and sound at punctDamage; no health change happens in
		// this method. Traps get their own effect, while enemies and projectiles share
		// efectDamageInamic.
		if(o.gameObject.tag == tagInamic || o.gameObject.tag == tagCapcana) {
			SpawnPool Particule = PathologicalGames.PoolManager.Pools["Particule"];
			Transform efect = Particule.Spawn(o.gameObject.tag == tagCapcana ? efectDamageCapcana : efectDamageInamic, punctDamage);
			efect.transform.position = punctDamage.position;
			SoundPalette.PlaySound(suneteLovituri,1,1,this.transform.position);
		}
		if(o.gameObject.tag == tagProiectil) {
			SpawnPool Particule = PathologicalGames.PoolManager.Pools["Particule"];
			Transform efect = Particule.Spawn(efectDamageInamic, punctDamage);
			efect.transform.position = punctDamage.position;
			SoundPalette.PlaySound(suneteLovituri,1,1,this.transform.position);
		}
		if(o.gameObject.name == "semn_CMBD") {
			GUI.AfiseazaMesaj("New highscore!");		
		}
	}
	
	/// <summary>
	/// The ability flag adds 100 to choose the case, but the bar values use only extraViata.
	/// Example: extraViata 50 with the ability gives 150, so repeatCount is 5, current is 350 and
	/// max is 400. With no bonus and no ability, case 0 gives 300 out of 300. A total outside the
	/// listed cases leaves the bar unchanged.
	/// </summary>
	void ActualizeazaViata () {
		int extraViataTotala;
		if(SufletJoc.copie.abilitateActivaMichael)
			extraViataTotala = extraViata + 100;
		else
			extraViataTotala = extraViata;
		
		switch(extraViataTotala) 
		{
			// Case 0 leaves repeatCount as set in the scene.
			case 0:
				baraViata.valueCurrent = 300+extraViata;
				curViata = baraViata.valueCurrent;
				baraViata.valueMax = baraViata.valueCurrent;	
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 50:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 4;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 350+extraViata;
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 100:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 4;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 300+extraViata;	
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 150:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 5;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 350+extraViata;
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 200:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 5;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 300+extraViata;
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 250:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 6;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 350+extraViata;	
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 300:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 6;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 300+extraViata;	
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 350:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 7;
				baraViata.valueCurrent = 300+extraViata;
				baraViata.valueMax = 350+extraViata;
				Invoke("ActiveazaAnimatieInimi",2);
				break;
			case 400:
				baraViata.GetComponent<RepeatedRendererUGUI>().repeatCount = 7;
				baraViata.valueCurrent = 400+extraViata;
				baraViata.valueMax = 400+extraViata;	
				Invoke("ActiveazaAnimatieInimi",2);
				break;
		}
		
		curViata = baraViata.valueCurrent;
	}
	
	void ActiveazaAnimatieInimi () {
		baraViata.GetComponent<RepeatedUGUILastIconAnimator>().enabled = true;
	}
	
	public void JucatorMort () {
		
		// Set here as well as in Update, so direct callers also block a second death trigger.
		inViata = false;
		GetComponent<GunmanController>().JucatorulAMurit();
		SufletJoc.copie.ActualizareInventar();
		SufletJoc.copie.OpresteMuzica();
		GetComponent<Rigidbody2D>().isKinematic = true;
		// Invoke delays use scaled time, so at the timeScale of 0.5 set below, 1.3 s and 2 s take
		// about 2.6 s and 4 s of real time.
		Invoke("AfiseazaPanouGameOver",1.3f);
		SoundPalette.PlaySound("GUI/GameOver");
		GameObject efectDead = CFX_SpawnSystem.GetNextObject(efectMoarteInamic,true);
		efectDead.transform.position = new Vector2(this.gameObject.transform.position.x,0.5f);
		SufletJoc.copie.PuneOPiesa();
		
		if(GUI.baraPuteri.isActiveAndEnabled)	
		{
			GUI.baraPuteri.valueCurrent = 0;
			GUI.baraPuteri.gameObject.SetActive(false);
		}
		
		
		// The continue panel depends on sanseInvieri, while potInvia depends on the stored revive
		// count. The panel can therefore appear even when reviving will lead to a purchase
		// instead.
		if(sanseInvieri >= 1)
		{
			numarInvieri.text = SufletJoc.copie.nrInvieri.ToString();
			Invoke("AfiseazaPanouContinua",2);
			GUI.VladySuparatPrimaData();
			
		}
		else
		{
			panouContinua.gameObject.SetActive(false);
			GUI.VladySuparatDeTot();
		}
		
		PlayerPrefs.SetInt("TotalDecese",PlayerPrefs.GetInt("TotalDecese",0) + 1);
		Time.timeScale = 0.5f;
		cameraPrincipala.GetComponent<CameraJucator>().enabled = false;
		
		if(SufletJoc.copie.nrInvieri <= 0)
		{
			potInvia = false;
			numarInvieri.text = Mathf.Max(0,SufletJoc.copie.nrInvieri).ToString();
			numarInvieri.color = Color.red;
			
			int invieri = SIS.DBManager.GetPlayerData("invieri").AsInt;
			SIS.DBManager.SetPlayerData("invieri",new JSONData(invieri));
		}
		else if(SufletJoc.copie.nrInvieri >= 1)
		{
			potInvia = true;
		}
		
		Debug.Log("AM OMORAT JUCATORUL");
	}
	
	/// <summary>
	/// Invoked two seconds after death.
	/// </summary>
	void AfiseazaPanouContinua () {
		panouContinua.gameObject.SetActive(true);
	}
	
	void AfiseazaPanouGameOver () {
		panouPrincipal.SetActive(false) ;
		panouControl.SetActive(false);
		panouGameOver.SetActive(true);
		GUI.GetComponent<Pauza>().esteJucatorulInGamePlay = false;
	}
	
	/// <summary>
	/// Revives only when JucatorMort found at least one stored revive. Otherwise it starts a
	/// purchase and leaves the player dead.
	/// </summary>
	public void InviereJucator () {
		if(potInvia)
		{
			
			GetComponent<Rigidbody2D>().isKinematic = false;
			ActualizeazaViata();
			inViata = true;
			sanseInvieri--;
			// Puts the player 2 units above the checkpoint found in Awake.
			jucator.transform.position = new Vector2(punctInviere.position.x,punctInviere.position.y + 2); 
			GetComponent<GunmanController>().primaryCollider.enabled = true;
			GetComponent<GunmanController>().primaryCollider.transform.localScale =  new Vector3(1f,1f,1f);
			GetComponent<GunmanController>().skeletonAnimation.skeleton.SetToSetupPose();
			GetComponent<GunmanController>().state = GunmanController.ActionState.RUN;
			GetComponent<GunmanController>().esteViuJucatorul = true;
			GetComponent<GunmanController>().skeletonAnimation.enabled = true;
			GetComponent<GunmanController>().skeletonAnimation.timeScale = 1.2f;
			GetComponent<GunmanController>().skeletonAnimation.loop = true;
			GetComponent<GunmanController>().SchimbaArma(PlayerPrefs.GetInt("armaActuala"));
			GetComponent<GunmanInput>().vitezaX = 1f;
			GetComponent<Rigidbody2D>().isKinematic = false;
			if(!GetComponent<GunmanController>().graphicsRoot.gameObject.activeInHierarchy)
				GetComponent<GunmanController>().graphicsRoot.gameObject.SetActive(true);
			
			GetComponent<GunmanController>().colliderDaune.transform.localScale = new Vector3(1,1,1);
			
			// Spends one stored revive, then refreshes the inventory so the counter text shows the
			// new total.
			SIS.DBManager.IncrementPlayerData("invieri",-1);
			SufletJoc.copie.ActualizareInventar();
			numarInvieri.text = SufletJoc.copie.nrInvieri.ToString();
			AudioListener.pause = false;
			// Restores the speed-up that JucatorMort replaced with 0.5.
			Time.timeScale = 1.5f;
			cameraPrincipala.GetComponent<CameraJucator>().enabled = true;
			panouGameOver.SetActive(false);
			panouPrincipal.SetActive(true);
			panouControl.SetActive(true);
			SufletJoc.copie.SaCanteMuzica();
			GUI.GetComponent<Pauza>().esteJucatorulInGamePlay = true;
			SoundPalette.PlaySound("GUI/snd_Inviere");
		}
		else if(!potInvia)
		{
			// The handler is picked from the purchase state at call time. The IAPListener adds the
			// 20 revives; the success handler refreshes the inventory and then unsubscribes itself.
			SIS.IAPManager.PurchaseProduct("invieri");
			if(SIS.DBManager.isPurchased("p_invieri")) {
				SIS.IAPManager.purchaseSucceededEvent += AchizitieInvieriSucces;
			}
			else {
				SIS.IAPManager.purchaseFailedEvent += AchizitieInvieriEsuata;
			}
			numarInvieri.color = Color.red;
			numarInvieri.fontSize= 120;
			numarInvieri.fontStyle = FontStyle.Bold;
		}
	}
	
	/// <summary>
	/// Each purchase handler ignores other products and removes one of its own subscriptions once
	/// the "invieri" product reports.
	/// </summary>
	void AchizitieInvieriSucces (string _produs) {
		if(_produs == "invieri")
		{
			SufletJoc.copie.ActualizareInventar();
			SIS.IAPManager.purchaseSucceededEvent -= AchizitieInvieriSucces;
			Debug.Log("AI CUMPARAT CU SUCCES: 10 INVIERI");
		}
	}
	
	void AchizitieInvieriEsuata (string _produs) {
		if(_produs == "invieri")
		{
			SIS.IAPManager.purchaseFailedEvent -= AchizitieInvieriEsuata;
			Debug.Log("EROARE LA ACHIZITIONAREA CELOR: 20 INVIERI");
		}
		
	}
	
	/// <summary>
	/// Undoes the death settings for time, camera and audio, stops any screen recording, then
	/// reloads the current level.
	/// </summary>
	public void RestartNivel () {
		panouPrincipal.SetActive(true);
		Time.timeScale = 1.5f;
		cameraPrincipala.GetComponent<CameraJucator>().enabled = true;
		AudioListener.pause = false;
		Everyplay.StopRecording();
		MadLevel.ReloadCurrent();
		sanseInvieri ++ ;
	}
	
	/// <summary>
	/// Runs 1.5 s after Awake and picks abilities from the active skin's name. One skin re-runs
	/// ActualizeazaViata 0.3 s later so its health bonus reaches the bar. Another sets two revive
	/// chances. Any other skin name changes nothing.
	/// </summary>
	void AbilitatiJucator () {
		
		string nume = GetComponent<GunmanController>().skeletonAnimation.skeleton.skin.name.ToString();
		
		switch(nume) 
		{
			case "Jack":
				SufletJoc.copie.SchimbaAbilitateJucator(nume);
				break;
			case "Michael":
				SufletJoc.copie.SchimbaAbilitateJucator(nume);
				Invoke("ActualizeazaViata",0.3f);
				Debug.Log("AM INCARCAT ABILITATILE PENTRU : " + nume );
				break;
			case "Emily":
				SufletJoc.copie.SchimbaAbilitateJucator(nume);
				sanseInvieri = 2;
				Debug.Log("AM INCARCAT ABILITATILE PENTRU : " + nume );
				break;
			case "Kate":
				SufletJoc.copie.SchimbaAbilitateJucator(nume);
				Debug.Log("AM INCARCAT ABILITATILE PENTRU : " + nume );
				break;
		}
		
	}
}
