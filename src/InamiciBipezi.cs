/*
 * Controls a two-legged enemy of type Static or Aruncator. A Static enemy lunges left, then
 * attacks in place. An Aruncator enemy picks up and throws a projectile, timed by Spine animation
 * events. Targetable callbacks wake the skeleton, start the attack when the RAZA_ATAC tracker
 * detects the enemy, and switch slow motion for RAZA_SLOW_MOTION. Health and score come from the
 * current MadLevel group in Awake. Death comes from health running out in OmoaraInamicul or at
 * once on a RazeLuminaSf or RazaFantoma trigger. Each death path plays the death animation; when
 * it completes, a per-name kill count is saved in PlayerPrefs and the object is destroyed.
 */
using UnityEngine;
using PathologicalGames;
using MadLevelManager;

public class InamiciBipezi : MonoBehaviour 
{
	[Header("SETARI")]
	public  TipInamic tipInamic;
	/// <summary>
	/// Overwritten in Awake by SchimbaViataInamic when the level group matches a listed chapter;
	/// otherwise the Inspector value stays.
	/// </summary>
	public  int viataInamic;
	public  int puntajInamic;
	public  Collider2D           colliderPrincipal;
	public  GameObject           efectMoarte;
	public  Transform            punctGenerareEfect;
	public  GameObject[]         listaEfecteMoarte;
	
	[Header("PARAMETRI  INAMICI")]
	[Range(1,20)] public int putereZvacnire = 15;
	public Transform punctTragere;
	public Rigidbody2D proiectil;
	public float fortaAruncare = 10f;
	public GameObject proiectilFake;
	
	[Header("ANIMATII")]
	[SpineAnimation] public string animatieIDLE;
	[SpineAnimation] public string animatieATAC;
	[SpineAnimation] public string animatieATAC_DISTANTA;
	[SpineAnimation] public string animatieATAC_SPECIAL;
	[SpineAnimation] public string animatieLOVIT;
	[SpineAnimation] public string animatieMOARTE;
	
	private SkeletonAnimation	ska;
	private Rigidbody2D			rb2d;
	private bool				zvacnit;
	private bool aruncat;
	private float volumEfecteSonore;
	
	public string sunetLovit = "VAMPIR";
	/// <summary>
	/// PlayerPrefs key for the per-type kill count; if left empty, it is filled with the skeleton's
	/// skin name on the first attack.
	/// </summary>
	public string numeInamic = string.Empty;
	
	// NIVELUL CURENT //
	private static string capitolCastel            = "The Castle";
	private static string capitolDungeon           = "The Dungeon"; 
	private static string capitolCave              = "The Cave";
	private static string capitolBlackForest       = "The Black Forest";
	private static string capitolRedLake           = "The Red Lake";
	private static string capitolCornfield         = "The Cornfield";
	private static string capitolVillage           = "The Village";
	private static string capitolGraveyard         = "The Graveyard";
	private static string capitolMindscape         = "The Mindscape";

	void Awake () 
	{
		rb2d = GetComponent<Rigidbody2D>();
		
		// activeaza inamicul
		Targetable detectie = GetComponent<Targetable>();
		// The detected and not-detected callbacks tell trackers apart by their object name, so the
		// tracker names must match the strings checked below.
		detectie.AddOnDetectedDelegate(ActiveazaInamicul);
		detectie.AddOnNotDetectedDelegate(DezactiveazaIamicul);
		
		// Overrides the Inspector value; 15 becomes the leftward lunge speed used in
		// AtacaDistanta.
		putereZvacnire = 15;
		
		// viata inamicului
		SchimbaViataInamic();
		
		// Effect volume from PlayerPrefs, defaulting to 1; it is applied to the death sounds,
		// while the hit sound in OmoaraInamicul plays at 1.
		volumEfecteSonore = PlayerPrefs.GetFloat("ves", 1);
	}
	
	void Start()
	{
		ska = GetComponent<SkeletonAnimation>();
		// Routes the Spine events event_ridica and event_arunca to the pick-up and throw steps.
		ska.state.Event += EvenimentAnimatie;
	}
	
	void ActiveazaInamicul(TargetTracker source)
	{
		// inamicul se activeaza
		if (source.name == "RAZA_ATAC") {
			// Only the attack radius starts an attack; the skin name becomes numeInamic if none
			// was set.
			ska.enabled = true;
			JucatorInRazaDeAtac();
			
			if(string.IsNullOrEmpty(numeInamic))
			{
				numeInamic = ska.skeleton.Skin.name.ToString();
			}
		}
		
		// preia jucatorul
		if (source.name == "_Jucator") {
			ska.enabled = true;
		}
		
		// activeaza slow-motion
		if (source.name == "RAZA_SLOW_MOTION") {
			// Speed is 0.1 inside the slow-motion radius; leaving it sets 0.5, and entering the
			// attack radius caps the speed at 0.5.
			ska.timeScale = 0.1f;    // slow-motion ptr. jucator
		}
	}
	
	void DezactiveazaIamicul(TargetTracker source)
	{
		if (source.name == "_Jucator") {
			// Losing the player tracker pauses the skeleton and clears aruncat, so a thrower can
			// throw again on its next detection.
			ska.enabled = false;
			aruncat = false;
		}
		
		if (source.name == "RAZA_ATAC") {
			ska.enabled = true;
		}
		
		// dezactiveaza slow-motion
		if (source.name == "RAZA_SLOW_MOTION") {
			ska.timeScale = 0.5f;
		}
	}
	
	void JucatorInRazaDeAtac()
	{
		if(ska.timeScale > 0.5f){ ska.timeScale = 0.5f; }
		
		switch(tipInamic)
		{
			// zvacnit and aruncat let each attack start once; nothing in this class clears
			// zvacnit, so a Static enemy lunges only once.
			case TipInamic.Static:   if(zvacnit == false){ ska.AnimationName = animatieIDLE; AtacaDistanta(); } break;
			case TipInamic.Aruncator:if(aruncat == false){ ska.AnimationName = animatieIDLE; AtacaDistanta(); } break;
			
		}
	}
	
	void AtacaDistanta()
	{
		// Static enemies set a velocity of (-15, 0) with the default strength; half a second
		// later, AtacStatic switches to the attack animation and makes the body kinematic.
		if(tipInamic == TipInamic.Static && zvacnit == false && viataInamic >= 1)
		{
			ska.state.SetAnimation(1, animatieATAC_DISTANTA, true);
			rb2d.velocity = new Vector2(-putereZvacnire,0f);
			Invoke("AtacStatic",0.5f);
			zvacnit = true;
		}
		
		if(tipInamic == TipInamic.Aruncator && aruncat == false)
		{
			// The thrower only starts the special animation here; the pick-up and the throw run
			// from that animation's Spine events.
			ska.AnimationName = animatieATAC_SPECIAL;
		}
	}
	
	void EvenimentAnimatie(Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		if(e.Data.Name == "event_ridica")
		{
			RidicaProiectil();
		}
		
		if(e.Data.Name == "event_arunca")
		{
			AtacAruncator();
		}
	}
	
	void RidicaProiectil()
	{
		proiectilFake.gameObject.SetActive(true);
	}
	
	void AtacAruncator()
	{
		aruncat = true;
		proiectilFake.gameObject.SetActive(false);
		
		Rigidbody2D clona = Instantiate(proiectil, punctTragere.position, Quaternion.identity) as Rigidbody2D;
		// Thrown along the firing point's local left at fortaAruncare, then turned 85 degrees
		// about Z.
		clona.velocity    = punctTragere.TransformDirection(Vector3.left * fortaAruncare);
		clona.transform.rotation = Quaternion.Euler(0f,0f,85f);
		
		SoundPalette.PlaySound("PAIANJEN/snd_aruncare");
	}
	
	void AtacStatic()
	{
		ska.AnimationName = animatieATAC;
		rb2d.isKinematic  = true;
	}
	
	void OmoaraInamicul(int _dauna)
	{
		// culoarea
		ska.skeleton.SetColor(Color.red);
				
		// The red tint stays only if the hit is fatal; a survivor is reset to white in the switch
		// below.
		ska.state.SetAnimation(1,animatieLOVIT, false);
		
		SoundPalette.PlaySound(sunetLovit, 1f, 1f, transform.position);
		
		// viata
		viataInamic -= _dauna;

		// Example: in The Dungeon, with health 2 and damage 1, the first hit leaves 1 and the
		// enemy resumes attacking, and the second leaves 0 and it dies.
		if(viataInamic > 0)
		{
			switch(tipInamic)
			{
				case TipInamic.Static:    ska.state.SetAnimation(1,animatieATAC, true);         ska.skeleton.SetColor(Color.white); break;
				case TipInamic.Aruncator: ska.state.SetAnimation(1,animatieATAC_SPECIAL, true); ska.skeleton.SetColor(Color.white); break;
			}
		}else if (viataInamic <= 0)
		{
			// The collider is disabled and the body made kinematic so that the dying enemy gets no
			// further triggers or physics movement.
			colliderPrincipal.enabled = false;
			rb2d.isKinematic = true;
			
			ska.loop = false;
			ska.state.SetAnimation(1,animatieMOARTE,false).Complete += InamicAnimatieMOarte;
			
			//efecte
			SpawnPool poolSpawn = PoolManager.Pools["Particule"];
			// The effect is chosen by damage, so _dauna must be a valid index into
			// listaEfecteMoarte; a damage of 2 spawns element 2.
			Transform spawn = poolSpawn.Spawn(listaEfecteMoarte[_dauna], punctGenerareEfect);
			spawn.transform.position = punctGenerareEfect.position;
			
			SoundPalette.PlaySound(sunetLovit,volumEfecteSonore, 1f, transform.position);
			
			SufletJoc.copie.PunctajCurent += puntajInamic;
			SufletJoc.copie.InamiciCurent++;
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D obiect)
	{	
		bool UnaSingura = false;
		
		// taie cu sabia
		if (obiect.gameObject.tag == "RazeLuminaSf" && UnaSingura == false )
		{
			// A RazeLuminaSf hit kills at once regardless of health, for 20 points; setting
			// zvacnit also stops any later lunge.
			UnaSingura = true; 
			
			colliderPrincipal.enabled = false;
			zvacnit = true;
			rb2d.isKinematic = true;
			
			//efecte
			SpawnPool poolSpawn = PoolManager.Pools["Particule"];
			Transform spawn = poolSpawn.Spawn(efectMoarte, punctGenerareEfect);
			spawn.transform.position = punctGenerareEfect.position;
		
			SoundPalette.PlaySound(sunetLovit,volumEfecteSonore, 1f, transform.position);
			
			SufletJoc.copie.PunctajCurent += 20;
			SufletJoc.copie.InamiciCurent ++;
			
			ska.loop = false;
			ska.AnimationName = animatieMOARTE;
			ska.state.SetAnimation(1,animatieMOARTE,false).Complete += InamicAnimatieMOarte;
		}
		// toarta jucatorului
		else if(obiect.gameObject.tag == "RazaFantoma" && UnaSingura == false)
		{
			// RazaFantoma also kills at once, for 10 points, and tints the skeleton red.
			rb2d.isKinematic = true;
			UnaSingura = true;
			colliderPrincipal.enabled = false;
			
			//efecte
			SpawnPool poolSpawn = PoolManager.Pools["Particule"];
			Transform spawn = poolSpawn.Spawn(efectMoarte, punctGenerareEfect);
			spawn.transform.position = punctGenerareEfect.position;
			
			SoundPalette.PlaySound(sunetLovit, volumEfecteSonore, 1f, transform.position);
			
			SufletJoc.copie.PunctajCurent += 10;
			SufletJoc.copie.InamiciCurent ++;
			
			ska.loop = false;
			ska.skeleton.SetColor(Color.red);
			ska.AnimationName = animatieMOARTE;
			ska.state.SetAnimation(1,animatieMOARTE,false).Complete += InamicAnimatieMOarte;
		}
	}
	
	/// <summary>
	/// Runs once per completed death animation, adding one to the count stored under numeInamic.
	/// </summary>
	private void InamicAnimatieMOarte(Spine.AnimationState state, int trackrIndex, int loopCount)
	{
		// salveaza nr de inamici eliminati pentru fiecare tip
		PlayerPrefs.SetInt(numeInamic, PlayerPrefs.GetInt(numeInamic, 0) + 1 ); 
		
		// Destroyed 0.2 seconds after the death animation completes.
		Destroy(gameObject, 0.2f);
	}
	
	/// <summary>
	/// Each group name is compared in turn. Values rise from health 1 and score 25 in The Castle to
	/// health 6 and score 250 in The Mindscape; a group that is not listed keeps the Inspector
	/// values.
	/// </summary>
	void SchimbaViataInamic()
	{
		// The Castle
		if(MadLevelManager.MadLevel.currentGroupName == capitolCastel)
		{
			viataInamic  = 1;
			puntajInamic = 25;
		}
		
		// The Dungeon
		if(MadLevelManager.MadLevel.currentGroupName == capitolDungeon)
		{
			viataInamic   = 2;
			puntajInamic  = 50;
		}
		
		// The Cave
		if(MadLevelManager.MadLevel.currentGroupName == capitolCave)
		{
			viataInamic  = 2;
			puntajInamic = 75;
		}
		
		// The Black Forest
		if(MadLevelManager.MadLevel.currentGroupName == capitolBlackForest)
		{
			viataInamic = 3;
			puntajInamic = 100;
		}
		
		// The Red Lake
		if(MadLevelManager.MadLevel.currentGroupName == capitolRedLake)
		{
			viataInamic = 3;
			puntajInamic = 125;
		}

		// The Cornfield
		if(MadLevelManager.MadLevel.currentGroupName == capitolCornfield)
		{
			viataInamic = 4;
			puntajInamic = 150;
		}
		
		// The Village
		if(MadLevelManager.MadLevel.currentGroupName == capitolVillage)
		{
			viataInamic = 4;
			puntajInamic = 175;
		}
			
		// The Graveyard
		if(MadLevelManager.MadLevel.currentGroupName == capitolGraveyard)
		{
			viataInamic = 5;
			puntajInamic = 200;
		}
		
		// The Mindscape
		if(MadLevelManager.MadLevel.currentGroupName == capitolMindscape)
		{
			viataInamic = 6;
			puntajInamic = 250;
		}
	}
	
	public enum TipInamic {
		Static = 0,
		Aruncator
	}
	
	protected enum STATES { Dead, NotDetected, Detected, ActiveTarget }
}
