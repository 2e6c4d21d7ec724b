/*
 * Runs a menu catalogue screen with four tabs (enemies, playable characters, weapons and powers),
 * all built on the inspector list personaje, whose entries are reached by fixed positions: 0-8
 * enemies, 9-15 characters, 16-21 weapons, 22-27 powers. SchimbaTipulDeCaracter switches the tab,
 * toggles avatars and, half a second later, shows that tab's default entry and refreshes every
 * entry's button icon and new badge. Single-entry selections go through SchimbaInamic,
 * SchimbaPersonaj, SchimbaArma (after NumarArma has stored the index) or SchimbaPuterea. Each one
 * sets Spine skins, animations or attachments, leaves only the chosen entry's name and description
 * visible, fills the two EnergyBar values and plays a menu sound. Unlock state comes partly from
 * flags on SufletJoc.copie, read in OnEnable for weapons 17-21 and at selection time for enemies
 * 1-8. The hero picked through SIS.DBManager decides which avatar wears weapons and powers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// The list personaje must hold at least 28 entries in the fixed order, because every method
/// indexes it directly. A shorter list throws ArgumentOutOfRangeException, already in OnEnable at
/// index 21.
/// </summary>
public class IstoricInamici : MonoBehaviour {
	
	/// <summary>
	/// Stores the open tab. SchimbaTipulDeCaracter sets it and ExecutaSiVerificaDatele reads it
	/// half a second later, so the value at the moment the Invoke fires decides what is shown. It
	/// starts as Inamic, the first enum value.
	/// </summary>
	private TipPersonaj _tipPersonaj;
	/// <summary>
	/// Each tab maps to a default entry in ExecutaSiVerificaDatele: Inamic to vampir, Caractere to
	/// Jack, Arme to Catapulta, Puteri to Scut.
	/// </summary>
	private enum TipPersonaj { Inamic, Caractere, Arme, Puteri };

	//Object creation for har character of this class:
	[Header ("LISTA PERSONAJE:")]
	public List<_Personaje> personaje = new List<_Personaje> ();
	/// <summary>
	/// One catalogue entry, shared by enemies, characters, weapons and powers. Which fields matter
	/// depends on the tab that reads the entry. Most fields are scene references that must be
	/// assigned in the inspector.
	/// </summary>
	[System.Serializable]
	public class _Personaje{
		//Numele 
		[SerializeField]
		public string numePersonaj;
		/// <summary>
		/// Per-entry name label. It may be left empty on entries that are never selected, because
		/// the loops null-check it for every entry. The selected entry's own label is shown without
		/// a check, though.
		/// </summary>
		public Text TextNumePersonaj;
		/// <summary>
		/// Button icon for the entry. It is turned white once the entry is unlocked, and for
		/// unlocked entries that are no longer new its sprite is replaced by referintaIcoColor's
		/// sprite.
		/// </summary>
		public Image referintaICO;
		/// <summary>
		/// Used only as a source of the coloured sprite. ExecutaSiVerificaDatele allows it to be
		/// empty, but the unlocked branch of SchimbaArma reads it without a check.
		/// </summary>
		public Image referintaIcoColor;
		/// <summary>
		/// Its image is set to white when an enemy flagged new is opened.
		/// </summary>
		public Button _btnCaracter;
		
		/// <summary>
		/// The text loops hide this field for every entry without a null check, so every entry in
		/// the list needs it assigned, powers and weapons included.
		/// </summary>
		public Text textDescriere;
		/// <summary>
		/// For a found enemy, this sprite is copied into the shared _imagineArma.
		/// </summary>
		public Image icoFrica;
		
		/// <summary>
		/// Badge that ExecutaSiVerificaDatele shows for entries that are unlocked and new.
		/// SchimbaInamic hides it when the enemy is first opened.
		/// </summary>
		public GameObject etichetaNou;
		
		/// <summary>
		/// When an enemy is shown, _putere and _viata are copied into valueCurrent of
		/// puterePersonaj and viataPersonaj, whether the enemy is locked or not.
		/// </summary>
		public int _putere;
		public int _viata;
		
		/// <summary>
		/// Comes from the inspector, from save flags (17-21 in OnEnable, 1-8 in SchimbaInamic) or
		/// from the cheat for 0-8.
		/// </summary>
		public bool deblocat;
		/// <summary>
		/// SchimbaInamic clears it for enemies 0-8 on their first opening. SchimbaPersonaj,
		/// SchimbaArma and SchimbaPuterea read or leave it without clearing it.
		/// </summary>
		public bool nou;
	}


	//Variabile publice:
	[Header ("AVATAR & ANIMATII:")]
	public SkeletonAnimation _avatarINAMIC;
	/// <summary>
	/// Shown only for the vlady entry. It is the avatar whose idle animation the AnimatiiIDLEVLADY
	/// coroutine keeps switching.
	/// </summary>
	public SkeletonAnimation _avatarVLADY;
	public SkeletonAnimation _avatarVRAJITOARE;
	/// <summary>
	/// _avatarBAIETI and _avatarFETE show the chosen hero playing a weapon setup animation. The
	/// _IDLE pair further down show character entries and power attachments.
	/// </summary>
	public SkeletonAnimation _avatarBAIETI;
	public SkeletonAnimation _avatarFETE;
	/// <summary>
	/// animatieIDLE is the animation the enemy avatar returns to through RevenireAvatarLaIdle after
	/// an attack or hit reaction.
	/// </summary>
	[Header ("ANIMATII INAMICI:")]
	[Space(10)]
	[SpineAnimation]
	public string animatieIDLE = "idle";
	
	/// <summary>
	/// Idle avatar for the boys' skins Jack, Michael and Dracula. It is used for character entries
	/// and, carrying an attachment, for powers.
	/// </summary>
	[Header ("AVATAR IDLE & POWERUP-URI:")]
	public SkeletonAnimation _avatarBAIETI_IDLE;
	/// <summary>
	/// Idle avatar for Emily and Kate, used the same way as _avatarBAIETI_IDLE.
	/// </summary>
	public SkeletonAnimation _avatarFETE_IDLE;
	/// <summary>
	/// Shared name label. A locked entry shows it with a status text (Undiscovered, Locked, or
	/// mesajBlocat's text for vampir). Found entries hide it and show their own TextNumePersonaj
	/// instead.
	/// </summary>
	public Text _numePERSONAJ;
	/// <summary>
	/// Exclamation text that LovesteAvatar fills and tilts, and RevenireAvatarLaIdle clears.
	/// </summary>
	public Text _dialogPersonaj;
	/// <summary>
	/// Shared description. It is shown for locked enemies and weapons with the text telling where
	/// to find or unlock them.
	/// </summary>
	public Text _descrierePersonaj;
	/// <summary>
	/// Shared picture. It holds imagineBlocat's sprite for locked enemies and the enemy's icoFrica
	/// sprite once found.
	/// </summary>
	public Image _imagineArma;
	/// <summary>
	/// The two bars are shown for enemies. Character entries hide them, and the enemy tab turns
	/// them back on.
	/// </summary>
	public EnergyBar puterePersonaj;
	public EnergyBar viataPersonaj;

	/// <summary>
	/// Read on every SchimbaInamic call and covers only entries 0-8. For 1-8 the save read inside
	/// each enemy case runs afterwards and replaces the value.
	/// </summary>
	public bool personajeleDeblocate;//Cheat - debifăm toate personajele
	
	/// <summary>
	/// Only the text of mesajBlocat is used, as the name shown for a locked vampir.
	/// </summary>
	[Header ("MESAJE TEXT:")]
	public Text mesajBlocat;
	public GameObject mesajeDescriereBlocat;
	/// <summary>
	/// Sprite source for the shared picture of a locked enemy.
	/// </summary>
	public Image imagineBlocat;
	
	//Variabile private:
	private Image _ICOcaracter;
	private Button _buton;
	private GameObject _etichetaNou;
	private bool _deblocat;
	/// <summary>
	/// Handle of the running Vlady idle coroutine. It is kept so that a new Vlady selection can
	/// stop the old loop before starting another.
	/// </summary>
	private IEnumerator _animatiiVlady;
	/// <summary>
	/// Index into personaje of the weapon last given to NumarArma. The default 0 stands for entry
	/// 16 in SchimbaArma. The value lasts across calls, so the weapon tab's default Catapulta uses
	/// whichever index was set last.
	/// </summary>
	private int numarArma;

	// Multe limbi
	public string GASESTE_ACEST_PERSONAJ = "Find this creature in ";
	/// <summary>
	/// These English initialisers, or the values saved in the inspector for these public fields,
	/// stay in use for any language other than en-US and ro-RO. OnEnable replaces them only for
	/// those two.
	/// </summary>
	public string NEDESCOPERIT = "Undiscovered";
	public string NEDEBLOCAT = "Locked";
	/// <summary>
	/// SchimbaArma appends a level number straight after this text, for example this text followed
	/// by "12".
	/// </summary>
	public string DEBLOCHEAZA_ACEASTA_ARMA = "Unlock this weapon on level ";
	public string NIVEL_CASTEL = " The Castle";
	/// <summary>
	/// Level names start with a space and are upper-cased when joined. Example in English:
	/// GASESTE_ACEST_PERSONAJ + NIVEL_TEMINITA.ToUpper() gives "Find this creature in " followed by
	/// " THE DUNGEON".
	/// </summary>
	public string NIVEL_TEMINITA = " The Dungeon";
	public string NIVEL_PESTERA = " The Cave";
	public string NIVEL_PADURE = " The Forest";
	public string NIVEL_LAC = " The Red Lake";
	public string NIVEL_LAN = " The Cornfield";
	public string NIVEL_SAT = " The Village";
	public string NIVEL_CIMITIR = " The Graveyard";
	public string NIVEL_MINTE_DRACULA = " Inside Dracula's mind";
		
	/// <summary>
	/// LovesteAvatar picks one of these at random each time and shows it in _dialogPersonaj.
	/// </summary>
	string[] _injuraturi = new string[]{"Auchh...","Ahhhh...","Rrrr...","Vrrr...","Auuu..."};
	/// <summary>
	/// Animation names the Vlady idle loop picks from. Each must exist in Vlady's Spine data.
	/// </summary>
	string[] _animatiiIdle = new string[]{"idle","idle 2","idle 3"};
	
	[SpineAnimation]
	public string animatieDEFILARE;
	/// <summary>
	/// Attack animation that AtacAvatar plays on the enemy avatar.
	/// </summary>
	[SpineAnimation]
	public string animatieATACA;
	/// <summary>
	/// Hit animation that LovesteAvatar plays on the enemy avatar.
	/// </summary>
	[SpineAnimation]
	public string animatieLOVIT;
	[SpineAnimation]
	[Header ("ANIMATII VLADY:")]
	public string animatieIDLE1;
	[SpineAnimation]
	public string animatieIDLE2;
	[SpineAnimation]
	public string animatieIDLE3;
	
	/// <summary>
	/// Holds the name of the entry ExecutaSiVerificaDatele is currently processing, for its log
	/// lines.
	/// </summary>
	private string _idInamic = string.Empty;

	/// <summary>
	/// Runs each time the object is enabled, so the texts and the weapon unlock flags are read
	/// again every time the screen opens.
	/// </summary>
	void OnEnable(){


		// For en-US and ro-RO, the four status texts are looked up by key through
		// SufletJoc.copie.ml and the level names are set per language. Any other value of
		// limbaSetata leaves all of them as they were.
		if (SufletJoc.copie.limbaSetata == "en-US") {
			GASESTE_ACEST_PERSONAJ = SufletJoc.copie.ml.GetTextValue ("ALMANAH_DESCOPERA_MONSTRU");
			NEDESCOPERIT = SufletJoc.copie.ml.GetTextValue ("ALMANAH_NEDESCOPERIT");
			NEDEBLOCAT = SufletJoc.copie.ml.GetTextValue ("ALMANAH_BLOCAT");
			DEBLOCHEAZA_ACEASTA_ARMA = SufletJoc.copie.ml.GetTextValue ("ALMANAH_DEBLOCHEAZA_ARMA");
			NIVEL_CASTEL = " The Castle";// numele castelui
			NIVEL_TEMINITA = " The Dungeon";
			NIVEL_PESTERA = " The Cave";
			NIVEL_PADURE = " The Forest";
			NIVEL_LAC = " The Red Lake";
			NIVEL_LAN = " The Cornfield";
			NIVEL_SAT = " The Village";
			NIVEL_CIMITIR = " The Graveyard";
			NIVEL_MINTE_DRACULA = " Inside Dracula's mind";
		
			} else if (SufletJoc.copie.limbaSetata == "ro-RO") {
			// Uses the same keys as the en-US branch; only the hard-coded level names differ.
			GASESTE_ACEST_PERSONAJ = SufletJoc.copie.ml.GetTextValue ("ALMANAH_DESCOPERA_MONSTRU");
			NEDESCOPERIT = SufletJoc.copie.ml.GetTextValue ("ALMANAH_NEDESCOPERIT");
			NEDEBLOCAT = SufletJoc.copie.ml.GetTextValue ("ALMANAH_BLOCAT");
			DEBLOCHEAZA_ACEASTA_ARMA = SufletJoc.copie.ml.GetTextValue ("ALMANAH_DEBLOCHEAZA_ARMA");
			NIVEL_CASTEL = " Castel";// numele castelui
			NIVEL_TEMINITA = " Temnita";
			NIVEL_PESTERA = " Pestera";
			NIVEL_PADURE = " Padurea Intunecata";
			NIVEL_LAC = " Lacul Rosu";
			NIVEL_LAN = " Lan Porumb";
			NIVEL_SAT = " Sat";
			NIVEL_CIMITIR = " Cimitir";
			NIVEL_MINTE_DRACULA = " In mintea lui Dracula";
		
		}
			
		// Weapon entries 17-21 take their unlocked state from save flags here. Entry 16 is not set
		// here, and enemies are synced only when they are selected.
		personaje[17].deblocat = SufletJoc.copie.EsentaDeblocata;
		personaje[18].deblocat = SufletJoc.copie.TaruseDeblocata;
		personaje[19].deblocat = SufletJoc.copie.ArgintDeblocata;
		personaje[20].deblocat = SufletJoc.copie.FocDeblocata;
		personaje[21].deblocat = SufletJoc.copie.ApaDeblocata;

			}


	/// <summary>
	/// Takes "inamici", "caractere", "arme" or "puteri"; any other string matches no case and
	/// changes nothing. Each case records the tab and schedules ExecutaSiVerificaDatele 0.5 s later
	/// through Invoke by name, so renaming that method breaks the call at runtime. Quick repeated
	/// presses queue several calls, and each reads whatever tab is stored when it fires.
	/// </summary>
	public void SchimbaTipulDeCaracter(string _tip) {
		switch (_tip) {
		case "inamici":
			_tipPersonaj = TipPersonaj.Inamic;
			// The enemy tab turns the bars back on because character entries hide them.
			if(!puterePersonaj.gameObject.activeInHierarchy || !viataPersonaj.gameObject.activeInHierarchy){
				puterePersonaj.gameObject.SetActive(true);
				viataPersonaj.gameObject.SetActive(true);
			}
			// If any one of these is active, all six are hidden, which ends the same as hiding
			// them unconditionally. _avatarINAMIC is not touched in this branch.
			if(_avatarBAIETI.gameObject.activeInHierarchy || _avatarFETE.gameObject.activeInHierarchy ||_avatarVLADY.gameObject.activeInHierarchy ||_avatarVRAJITOARE.gameObject.activeInHierarchy || _avatarBAIETI_IDLE.gameObject.activeInHierarchy ||_avatarFETE_IDLE.gameObject.activeInHierarchy ){
				_avatarBAIETI.gameObject.SetActive(false);
				_avatarFETE.gameObject.SetActive(false);
				_avatarVLADY.gameObject.SetActive(false);
				_avatarVRAJITOARE.gameObject.SetActive(false);
				
				_avatarBAIETI_IDLE.gameObject.SetActive(false);
				_avatarFETE_IDLE.gameObject.SetActive(false);
			}
			
			// The delay lets this frame's activations settle before the default enemy is drawn.
			Invoke ("ExecutaSiVerificaDatele",0.5f);	
			break;
		case "caractere":
			_tipPersonaj = TipPersonaj.Caractere;
			Invoke ("ExecutaSiVerificaDatele",0.5f);
			break;
		case "arme":
			_tipPersonaj = TipPersonaj.Arme;
			Invoke ("ExecutaSiVerificaDatele",0.5f);
			// Only the enemy avatar is hidden here. CeSkinFolosesteJucatorulPentruArme later
			// decides which hero avatar shows.
			if(_avatarINAMIC.gameObject.activeInHierarchy){
				_avatarINAMIC.gameObject.SetActive(false);
			}
			break;
		case "puteri":
			_tipPersonaj = TipPersonaj.Puteri;
			Invoke ("ExecutaSiVerificaDatele",0.5f);
			
			// Hides the enemy, weapon and character avatars. The power helper then turns on
			// exactly one of the two _IDLE avatars.
			if(_avatarINAMIC.gameObject.activeInHierarchy || _avatarBAIETI.gameObject.activeInHierarchy ||_avatarFETE.gameObject.activeInHierarchy ||_avatarVLADY.gameObject.activeInHierarchy ||_avatarVRAJITOARE.gameObject.activeInHierarchy ){
				_avatarINAMIC.gameObject.SetActive(false);
				_avatarBAIETI.gameObject.SetActive(false);
				_avatarFETE.gameObject.SetActive(false);
				_avatarVLADY.gameObject.SetActive(false);
				_avatarVRAJITOARE.gameObject.SetActive(false);
			}
			
			break;


		} //End switch
	} //-----------------------------------------

	/// <summary>
	/// First shows the tab's default entry, then walks the whole list to refresh the button icons.
	/// The four ifs are exclusive, because _tipPersonaj holds a single value.
	/// </summary>
	void  ExecutaSiVerificaDatele(){
		if(_tipPersonaj == TipPersonaj.Inamic){
			SchimbaInamic("vampir");
		}
		if(_tipPersonaj == TipPersonaj.Caractere){
			SchimbaPersonaj("Jack");
		}
		if(_tipPersonaj == TipPersonaj.Arme){
			SchimbaArma("Catapulta");
		}
		if(_tipPersonaj == TipPersonaj.Puteri){
			SchimbaPuterea("Scut");
		}
		
		// Locked entries are left as they are.
		for(int i = 0; i < personaje.Count; i++){
			_idInamic = personaje[i].numePersonaj;
			_deblocat = personaje[i].deblocat;
			// Unlocked new entries get their badge and a white icon but keep their original
			// sprite. The coloured sprite appears only on a later pass, after nou has been
			// cleared.
			if((personaje[i].deblocat == true) && (personaje[i].nou == true)){
				_etichetaNou = personaje[i].etichetaNou;
				_buton = personaje[i]._btnCaracter;
				_ICOcaracter = personaje[i].referintaICO;
				_etichetaNou.gameObject.SetActive(true);
				personaje[i].referintaICO.color = Color.white;
				Debug.Log(_idInamic + " este deblocat!");
			
				} else if((personaje[i].deblocat == true) && (personaje[i].nou == false)){
					personaje[i].referintaICO.color = Color.white;
					if(personaje[i].referintaIcoColor != null){
						personaje[i].referintaICO.sprite = personaje[i].referintaIcoColor.sprite;
					}
					Debug.Log(_idInamic + " este deblocat ");
			}
		}
		Debug.Log("LISTA CONTINE: " + personaje.Count + " :DE OBIECTE !");
	}
	
	/// <summary>
	/// _numeInamic is both a case label and a Spine skin name on _avatarINAMIC. The skin is applied
	/// before the switch, so an unknown id still reaches SetSkin, which in Spine throws when the
	/// skin is missing, and updates nothing else.
	/// </summary>
	public void SchimbaInamic(string _numeInamic){
		_avatarINAMIC.skeleton.SetSkin(_numeInamic);
		// Resets bones and slots to the setup pose after the skin switch, so nothing from the
		// previous enemy's pose carries over.
		_avatarINAMIC.skeleton.SetToSetupPose();
		
		// The cheat runs before the switch. In every case except vampir, the save flag read inside
		// the case then overwrites deblocat again.
		if(personajeleDeblocate){ //Verificăm dacă c deblocatp
			ToatePersonajeleDeblocateAmZis();
		}
		
		// Each case runs up to three steps for its index: a locked display, a first-view display
		// that clears nou, and a found display. Indices: vampir 0, schelet 1, golum 2, paduret 3,
		// zombi 4, sperietoare 5, varcolac 6, fantoma 7, draclia 8.
		switch(_numeInamic){
		// vampir is the only enemy whose deblocat is not read from SufletJoc.copie here. It keeps
		// the inspector value or the cheat's value.
		case "vampir":
			//Verificăm să văzem dacă este deblocat sau nu
			if(!personaje[0].deblocat){
				// A locked vampir shows mesajBlocat's text as its name. Unlike the other enemies,
				// it leaves the description and the per-entry texts as they were.
				_numePERSONAJ.text = mesajBlocat.text;
				
				_imagineArma.sprite = imagineBlocat.sprite;
				// Tints the whole skeleton black as a silhouette. The first-view and found
				// branches set it back to white.
				_avatarINAMIC.skeleton.SetColor(Color.black);
				SoundPalette.PlaySound("MENIU/snd_blocat");
				
				// The bars are filled even while locked, so the values show before discovery.
				puterePersonaj.valueCurrent = personaje[0]._putere;
				viataPersonaj.valueCurrent = personaje[0]._viata;
				
			}
			//dacă este nou se va debloca automat acest caracter:
			if(personaje[0].nou == true){
				// This branch depends only on nou, not on deblocat. A locked entry still flagged
				// new goes through the locked branch first and then this one, which whitens the
				// silhouette and plays the achievement sound.
				personaje[0]._btnCaracter.image.color = Color.white;

				personaje[0].etichetaNou.gameObject.SetActive(false);
				// Clearing nou makes every later opening of this enemy take the plain found
				// branch.
				personaje[0].nou = false;
				
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);

				// Hides every entry's name and description, re-showing the selected entry's texts
				// on each pass. Whatever index the selected entry has, its texts end visible and
				// all others end hidden. Example with 28 entries: entries 1-27 are hidden and
				// entry 0 stays visible.
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[0].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[0].textDescriere.gameObject.SetActive(true);
					}
				
				puterePersonaj.valueCurrent = personaje[0]._putere;
				viataPersonaj.valueCurrent = personaje[0]._viata;
				personaje[0].referintaICO.color = Color.white;
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} //--------------------------
	
	
			// A plain if, not an else-if. When the entry was unlocked and new, the branch above
			// has just set nou to false, so this one also runs in the same call and both snd_ach
			// and snd_slide play.
			if ((personaje[0].deblocat == true) && (personaje[0].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[0].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[0].textDescriere.gameObject.SetActive(true);
					}
				// The first-view branch sets no picture for vampir, so the shared picture comes
				// from here when the entry is unlocked.
				_imagineArma.sprite = personaje[0].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[0]._putere;
				viataPersonaj.valueCurrent = personaje[0]._viata;
				personaje[0].referintaICO.color = Color.white;
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} //--------------------------
				
			break;//END
			
		// From here on, each enemy first copies its unlocked state from a SufletJoc.copie flag.
		// schelet uses index 1, the flag moroi and the level NIVEL_TEMINITA.
		case "schelet":
			personaje[1].deblocat = SufletJoc.copie.moroi;
			if(!personaje[1].deblocat){
				//Afisam mesajul text:
				_imagineArma.sprite = imagineBlocat.sprite;
				// The shared description and name are set on every pass, which ends the same as
				// setting them once. Only the per-entry hides depend on i.
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_TEMINITA.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				SoundPalette.PlaySound("MENIU/snd_blocat");
				_avatarINAMIC.skeleton.SetColor(Color.black);
				// Locked enemies still push their power and life into the bars.
				puterePersonaj.valueCurrent = personaje[1]._putere;
				viataPersonaj.valueCurrent = personaje[1]._viata;
		
			}
			// As with vampir, this depends only on nou, so a locked new entry also ends with a
			// white silhouette.
			if(personaje[1].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[1]._btnCaracter.image.color = Color.white;
				
				personaje[1].etichetaNou.gameObject.SetActive(false);
				personaje[1].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[1].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[1].textDescriere.gameObject.SetActive(true);
					}
				
				_imagineArma.sprite = personaje[1].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[1]._putere;
				viataPersonaj.valueCurrent = personaje[1]._viata;
				personaje[1].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} //-----------------
			
			// Still a plain if, so a new unlocked skeleton runs both this branch and the one above
			// in one call.
			if ((personaje[1].deblocat == true) && (personaje[1].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[1].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[1].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[1].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[1]._putere;
				viataPersonaj.valueCurrent = personaje[1]._viata;
				personaje[1].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} //-----------------
			break; // END
			
		// golum uses index 2, the flag ogre and the level NIVEL_PESTERA.
		case "golum": //-<<<<<<<<
			
			personaje[2].deblocat = SufletJoc.copie.ogre;
			
			if(!personaje[2].deblocat){
				//Afisam mesajul text:
				_imagineArma.sprite = imagineBlocat.sprite;
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_PESTERA.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				
				_avatarINAMIC.skeleton.SetColor(Color.black);
				SoundPalette.PlaySound("MENIU/snd_blocat");
				
				puterePersonaj.valueCurrent = personaje[2]._putere;
				viataPersonaj.valueCurrent = personaje[2]._viata;
			}

			// From this case on, the found branch is an else-if of the first-view branch, so one
			// call plays only one of the two sounds.
			if(personaje[2].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[2]._btnCaracter.image.color = Color.white;
				
				personaje[2].etichetaNou.gameObject.SetActive(false);
				personaje[2].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[2].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[2].textDescriere.gameObject.SetActive(true);
					}
				
				// The enemy's own icoFrica replaces the lock sprite that the locked branch may
				// have just set.
				_imagineArma.sprite = personaje[2].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[2]._putere;
				viataPersonaj.valueCurrent = personaje[2]._viata;
				personaje[2].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} else if ((personaje[2].deblocat == true) && (personaje[2].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[2].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[2].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[2].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[2]._putere;
				viataPersonaj.valueCurrent = personaje[2]._viata;
				personaje[2].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} 
			break;
			
		// paduret uses index 3, the flag oak and the level NIVEL_PADURE.
		case "paduret":
			
			personaje[3].deblocat = SufletJoc.copie.oak;
			
			if(!personaje[3].deblocat){
				//Afisam mesajul text:
				
				_imagineArma.sprite = imagineBlocat.sprite;
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_PADURE.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				
				SoundPalette.PlaySound("MENIU/snd_blocat");
				_avatarINAMIC.skeleton.SetColor(Color.black);
				puterePersonaj.valueCurrent = personaje[3]._putere;
				viataPersonaj.valueCurrent = personaje[3]._viata;
		
			}
			if(personaje[3].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[3]._btnCaracter.image.color = Color.white;
				
				personaje[3].etichetaNou.gameObject.SetActive(false);
				personaje[3].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[3].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[3].textDescriere.gameObject.SetActive(true);
					}
				
				_imagineArma.sprite = personaje[3].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[3]._putere;
				viataPersonaj.valueCurrent = personaje[3]._viata;
				personaje[3].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} else if ((personaje[3].deblocat == true) && (personaje[3].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[3].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[3].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[3].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[3]._putere;
				viataPersonaj.valueCurrent = personaje[3]._viata;
				personaje[3].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} 
			break;
		
		// zombi uses index 4, the flag strigoi and the level NIVEL_LAC.
		case "zombi":
			
			personaje[4].deblocat = SufletJoc.copie.strigoi;
			
			if(!personaje[4].deblocat){
				//Afisam mesajul text:
				
				_imagineArma.sprite = imagineBlocat.sprite;
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_LAC.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				
				SoundPalette.PlaySound("MENIU/snd_blocat");
				_avatarINAMIC.skeleton.SetColor(Color.black);
				puterePersonaj.valueCurrent = personaje[4]._putere;
				viataPersonaj.valueCurrent = personaje[4]._viata;
		
			}
			if(personaje[4].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[4]._btnCaracter.image.color = Color.white;
				
				personaje[4].etichetaNou.gameObject.SetActive(false);
				personaje[4].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[4].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[4].textDescriere.gameObject.SetActive(true);
					}
				
				_imagineArma.sprite = personaje[4].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[4]._putere;
				viataPersonaj.valueCurrent = personaje[4]._viata;
				personaje[4].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} else if ((personaje[4].deblocat == true) && (personaje[4].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[4].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[4].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[4].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[4]._putere;
				viataPersonaj.valueCurrent = personaje[4]._viata;
				personaje[4].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} 
			break;

		// sperietoare uses index 5, the flag scarecrow and the level NIVEL_LAN.
		case "sperietoare":

			personaje[5].deblocat = SufletJoc.copie.scarecrow;

			if (!personaje[5].deblocat) {
					//Afisam mesajul text:
			
					_imagineArma.sprite = imagineBlocat.sprite;
					for (int i = 0; i < personaje.Count; i++) {
							personaje[i].textDescriere.gameObject.SetActive (false);
							_descrierePersonaj.gameObject.SetActive (true);
							_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_LAN.ToUpper ();
							//Stergem alte texte:
							if (personaje [i].TextNumePersonaj != null) {
									personaje [i].TextNumePersonaj.gameObject.SetActive (false);
							}
							_numePERSONAJ.gameObject.SetActive (true);
							_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
			
					SoundPalette.PlaySound ("MENIU/snd_blocat");
					_avatarINAMIC.skeleton.SetColor (Color.black);
					puterePersonaj.valueCurrent = personaje [5]._putere;
					viataPersonaj.valueCurrent = personaje [5]._viata;

			}
			if (personaje [5].nou == true) {
					_numePERSONAJ.gameObject.SetActive (false);
					_descrierePersonaj.gameObject.SetActive (false);		

					personaje [5]._btnCaracter.image.color = Color.white;

					personaje [5].etichetaNou.gameObject.SetActive (false);
					personaje [5].nou = false;

					for (int i = 0; i < personaje.Count; i++) {
							if (personaje [i].TextNumePersonaj != null) {
									personaje [i].TextNumePersonaj.gameObject.SetActive (false);
							}
							personaje [5].TextNumePersonaj.gameObject.SetActive (true);
						
							personaje [i].textDescriere.gameObject.SetActive (false);
							personaje [5].textDescriere.gameObject.SetActive (true);
					}
			
					_imagineArma.sprite = personaje [5].icoFrica.sprite;
			
					puterePersonaj.valueCurrent = personaje [5]._putere;
					viataPersonaj.valueCurrent = personaje [5]._viata;
					personaje [5].referintaICO.color = Color.white;

					SoundPalette.PlaySound ("MENIU/snd_ach");
					_avatarINAMIC.skeleton.SetColor (Color.white);
		} else if ((personaje [5].deblocat == true) && (personaje [5].nou == false)) {
					_numePERSONAJ.gameObject.SetActive (false);
					_descrierePersonaj.gameObject.SetActive (false);
			
					//stergem restu textelor 
					for (int i = 0; i < personaje.Count; i++) {
							if (personaje [i].TextNumePersonaj != null) {
									personaje [i].TextNumePersonaj.gameObject.SetActive (false);
							}
							personaje [5].TextNumePersonaj.gameObject.SetActive (true);
						
							personaje [i].textDescriere.gameObject.SetActive (false);
							personaje [5].textDescriere.gameObject.SetActive (true);
					}
					_imagineArma.sprite = personaje [5].icoFrica.sprite;
			
					puterePersonaj.valueCurrent = personaje [5]._putere;
					viataPersonaj.valueCurrent = personaje [5]._viata;
					personaje [5].referintaICO.color = Color.white;

					SoundPalette.PlaySound ("MENIU/snd_slide");
					_avatarINAMIC.skeleton.SetColor (Color.white);
		} 
			break;
			
		// varcolac uses index 6, the flag varcolac and the level NIVEL_SAT.
		case "varcolac":
			
			personaje[6].deblocat = SufletJoc.copie.varcolac;
			
			if(!personaje[6].deblocat){
				//Afisam mesajul text:
				
				_imagineArma.sprite = imagineBlocat.sprite;
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_SAT.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				
				SoundPalette.PlaySound("MENIU/snd_blocat");
				_avatarINAMIC.skeleton.SetColor(Color.black);
				puterePersonaj.valueCurrent = personaje[6]._putere;
				viataPersonaj.valueCurrent = personaje[6]._viata;
		
			}
			if(personaje[6].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[6]._btnCaracter.image.color = Color.white;
				
				personaje[6].etichetaNou.gameObject.SetActive(false);
				personaje[6].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[6].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[6].textDescriere.gameObject.SetActive(true);
					}
				
				_imagineArma.sprite = personaje[6].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[6]._putere;
				viataPersonaj.valueCurrent = personaje[6]._viata;
				personaje[6].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} else if ((personaje[6].deblocat == true) && (personaje[6].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[6].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[6].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[6].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[6]._putere;
				viataPersonaj.valueCurrent = personaje[6]._viata;
				personaje[6].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} 
			break;
		
		// fantoma uses index 7, the flag solomonar and the level NIVEL_CIMITIR.
		case "fantoma":
			
			personaje[7].deblocat = SufletJoc.copie.solomonar;
			
			if(!personaje[7].deblocat){
				//Afisam mesajul text:
				
				_imagineArma.sprite = imagineBlocat.sprite;
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_CIMITIR.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				
				SoundPalette.PlaySound("MENIU/snd_blocat");
				_avatarINAMIC.skeleton.SetColor(Color.black);
				puterePersonaj.valueCurrent = personaje[7]._putere;
				viataPersonaj.valueCurrent = personaje[7]._viata;
		
			}
			if(personaje[7].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[7]._btnCaracter.image.color = Color.white;
				
				personaje[7].etichetaNou.gameObject.SetActive(false);
				personaje[7].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[7].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[7].textDescriere.gameObject.SetActive(true);
					}
				
				_imagineArma.sprite = personaje[7].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[7]._putere;
				viataPersonaj.valueCurrent = personaje[7]._viata;
				personaje[7].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} else if ((personaje[7].deblocat == true) && (personaje[7].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[7].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[7].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[7].icoFrica.sprite;

				puterePersonaj.valueCurrent = personaje[7]._putere;
				viataPersonaj.valueCurrent = personaje[7]._viata;
				personaje[7].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} 
			break;
		
		// draclia uses index 8, the flag demon and the level NIVEL_MINTE_DRACULA.
		case "draclia":
			personaje[8].deblocat = SufletJoc.copie.demon;
			
			if(!personaje[8].deblocat){
				//Afisam mesajul text:
				
				_imagineArma.sprite = imagineBlocat.sprite;
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					_descrierePersonaj.text = GASESTE_ACEST_PERSONAJ + NIVEL_MINTE_DRACULA.ToUpper();
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDESCOPERIT;
					}//End for
				
				SoundPalette.PlaySound("MENIU/snd_blocat");
				_avatarINAMIC.skeleton.SetColor(Color.black);
				puterePersonaj.valueCurrent = personaje[8]._putere;
				viataPersonaj.valueCurrent = personaje[8]._viata;
		
			}
			if(personaje[8].nou == true){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);		
				
				personaje[8]._btnCaracter.image.color = Color.white;
				
				personaje[8].etichetaNou.gameObject.SetActive(false);
				personaje[8].nou = false;
				
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[8].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[8].textDescriere.gameObject.SetActive(true);
					}
				
				_imagineArma.sprite = personaje[8].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[8]._putere;
				viataPersonaj.valueCurrent = personaje[8]._viata;
				personaje[8].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_ach");
				_avatarINAMIC.skeleton.SetColor(Color.white);
			} else if ((personaje[8].deblocat == true) && (personaje[8].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[8].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[8].textDescriere.gameObject.SetActive(true);
					}
				_imagineArma.sprite = personaje[8].icoFrica.sprite;
				
				puterePersonaj.valueCurrent = personaje[8]._putere;
				viataPersonaj.valueCurrent = personaje[8]._viata;
				personaje[8].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
				_avatarINAMIC.skeleton.SetColor(Color.white);
				} 
			break;	
		}
	}//END SCHIMBAINAMIC
	
	/// <summary>
	/// Ids are matched case-sensitively: "vlady" and "vrajitoare" in lower case, then "Emily",
	/// "Jack", "Michael", "Kate" and "Dracula", which also serve as Spine skin names. Indices are 9
	/// to 15 in that order. The avatar switches whatever the unlock state, but texts, bars and
	/// sound change only for an entry that is unlocked and no longer new.
	/// </summary>
	public void SchimbaPersonaj(string _numeCaracter){
		switch(_numeCaracter){
		// Vlady has its own avatar and keeps the skin it has. Every other hero avatar is hidden.
		case "vlady":
			_avatarVLADY.gameObject.SetActive(true);
			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(false);
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive(false);
			
			// Unlike the other characters, this branch leaves _numePERSONAJ and the icon colour as
			// they were.
			if ((personaje[9].deblocat == true) && (personaje[9].nou == false)) {
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[9].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[9].textDescriere.gameObject.SetActive(true);
					}
				
				// Characters carry no power or life values, so the bars are hidden; the enemy tab
				// shows them again.
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				SoundPalette.PlaySound("MENIU/snd_slide");
				// Starts an endless idle-cycling loop. A new selection of Vlady stops the one
				// started before, so only one runs.
				if (_animatiiVlady != null) StopCoroutine (_animatiiVlady);
				_animatiiVlady = AnimatiiIDLEVLADY ();
				StartCoroutine (_animatiiVlady);
			} 
			break;
			
		// The witch also has a dedicated avatar and gets no skin change.
		case "vrajitoare":
			_avatarVLADY.gameObject.SetActive(false);
			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(true);
			
			if ((personaje[10].deblocat == true) && (personaje[10].nou == false)) {
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[10].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[10].textDescriere.gameObject.SetActive(true);
					}
				
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				personaje[10].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
			} 
			break;

		// Emily goes on the girls' idle avatar, with the case label used as the skin name.
		case "Emily":
			//-----------------------------
			_avatarVLADY.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(false);
			
			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);
			
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive(true);
			
			// Renaming a case here also needs the matching Spine skin renamed. The setup-pose
			// reset follows the skin switch so the pose starts clean.
			_avatarFETE_IDLE.skeleton.SetSkin (_numeCaracter);
			_avatarFETE_IDLE.skeleton.SetToSetupPose ();
			
			// SchimbaPersonaj does not clear nou. A character still flagged new shows its avatar
			// while the previous entry's texts stay on screen.
			if ((personaje[11].deblocat == true) && (personaje[11].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[11].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[11].textDescriere.gameObject.SetActive(true);
					}
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				personaje[11].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
			} 
			break;
			
		// Jack, like Michael and Dracula below, uses the boys' idle avatar.
		case "Jack":
			_avatarVLADY.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(false);

			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);

			_avatarFETE_IDLE.gameObject.SetActive(false);
			_avatarBAIETI_IDLE.gameObject.SetActive(true);

			_avatarBAIETI_IDLE.skeleton.SetSkin (_numeCaracter);
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();

			if ((personaje[12].deblocat == true) && (personaje[12].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[12].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[12].textDescriere.gameObject.SetActive(true);
					}
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				personaje[12].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
			} 
			break;

		case "Michael":
			_avatarVLADY.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(false);

			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);

			_avatarFETE_IDLE.gameObject.SetActive(false);
			_avatarBAIETI_IDLE.gameObject.SetActive(true);
			
			_avatarBAIETI_IDLE.skeleton.SetSkin (_numeCaracter);
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();

			if ((personaje[13].deblocat == true) && (personaje[13].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[13].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[13].textDescriere.gameObject.SetActive(true);
					}
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				personaje[13].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
			} 
			break;

		// Kate uses the girls' idle avatar, like Emily.
		case "Kate":

			_avatarVLADY.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(false);

			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);

			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive(true);

			_avatarFETE_IDLE.skeleton.SetSkin (_numeCaracter);
			_avatarFETE_IDLE.skeleton.SetToSetupPose ();
						
			if ((personaje[14].deblocat == true) && (personaje[14].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[14].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[14].textDescriere.gameObject.SetActive(true);
					}
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				personaje[14].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
			} 
			break;
						
		case "Dracula":
			
			_avatarVLADY.gameObject.SetActive(false);
			_avatarVRAJITOARE.gameObject.SetActive(false);

			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.gameObject.SetActive(false);

			_avatarFETE_IDLE.gameObject.SetActive(false);
			_avatarBAIETI_IDLE.gameObject.SetActive(true);

			_avatarBAIETI_IDLE.skeleton.SetSkin (_numeCaracter);
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();

			if ((personaje[15].deblocat == true) && (personaje[15].nou == false)) {
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
			
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[15].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[15].textDescriere.gameObject.SetActive(true);
					}
				puterePersonaj.gameObject.SetActive(false);
				viataPersonaj.gameObject.SetActive(false);
				personaje[15].referintaICO.color = Color.white;
				
				SoundPalette.PlaySound("MENIU/snd_slide");
			} 
			break;//END

		} //END Schimba personaj
		
	}//END
	
	
	/// <summary>
	/// The name only chooses the Spine setup animation and which unlock-level texts may appear. The
	/// entry shown is personaje[numarArma], with 0 standing for 16, so NumarArma has to be called
	/// first with the weapon's index (16-21). Example: NumarArma(19) followed by
	/// SchimbaArma("Arbaleta") on a locked entry shows DEBLOCHEAZA_ACEASTA_ARMA + "30".
	/// </summary>
	public void SchimbaArma(string _numeArma){
		int indexArma = numarArma;
		// Maps the unset default to 16. The weapon tab's default call before any NumarArma
		// therefore shows entry 16.
		if(indexArma == 0){
			indexArma = 16;
		}
		switch(_numeArma){
		case "Catapulta":
			
			// Exactly one of this branch and the else-if below runs, since they test the same
			// bool.
			if(personaje[indexArma].deblocat){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				// Shows the hero with the weapon's setup animation before the texts change.
				CeSkinFolosesteJucatorulPentruArme(_numeArma);			
				
				// Reads referintaIcoColor without a null check, so unlocked weapon entries need it
				// set.
				personaje[indexArma].referintaICO.sprite = personaje[indexArma].referintaIcoColor.sprite;
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[indexArma].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[indexArma].textDescriere.gameObject.SetActive(true);
					}
				
			} //END DECLANSARE SCRIPT
			
			else if(!personaje[indexArma].deblocat){
				// A locked weapon still shows the hero holding it. Only the texts mark it as
				// locked, and the bars and picture are left as they were.
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				CeSkinFolosesteJucatorulPentruArme(_numeArma);
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
				
					// Under Catapulta only index 17 gets a level text. Any other locked index
					// leaves _descrierePersonaj with whatever text it held before.
					if(indexArma == 17){
						_descrierePersonaj.text = DEBLOCHEAZA_ACEASTA_ARMA + "12";
					}
				
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDEBLOCAT;	
					}//End for
			} //END BLOCAT
			
			break; // END
		// Arbaleta's locked branch covers index 18 (level "18") and index 19 (level "30").
		case "Arbaleta":
			
			if(personaje[indexArma].deblocat){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				CeSkinFolosesteJucatorulPentruArme(_numeArma);
				
				personaje[indexArma].referintaICO.sprite = personaje[indexArma].referintaIcoColor.sprite;
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[indexArma].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[indexArma].textDescriere.gameObject.SetActive(true);
					}
				
			} //END DECLANSARE SCRIPT
			
			else if(!personaje[indexArma].deblocat){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				CeSkinFolosesteJucatorulPentruArme(_numeArma);
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
				
					if(indexArma == 18){
						_descrierePersonaj.text = DEBLOCHEAZA_ACEASTA_ARMA + "18";
					} else if(indexArma == 19){
						_descrierePersonaj.text = DEBLOCHEAZA_ACEASTA_ARMA + "30";
					}
				
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDEBLOCAT;	
					}//End for
			} //END BLOCAT
			
			break;// END
		// Pistol's locked branch covers index 20 (level "36") and index 21 (level "48").
		case "Pistol":
			
			if(personaje[indexArma].deblocat){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				CeSkinFolosesteJucatorulPentruArme(_numeArma);
				
				personaje[indexArma].referintaICO.sprite = personaje[indexArma].referintaIcoColor.sprite;
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[indexArma].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[indexArma].textDescriere.gameObject.SetActive(true);
					}
				
			} //END DECLANSARE SCRIPT
			
			else if(!personaje[indexArma].deblocat){
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				CeSkinFolosesteJucatorulPentruArme(_numeArma);
				for (int i = 0; i < personaje.Count; i++){
					personaje[i].textDescriere.gameObject.SetActive(false);
					_descrierePersonaj.gameObject.SetActive(true);
					
					if(indexArma == 20){
						_descrierePersonaj.text = DEBLOCHEAZA_ACEASTA_ARMA + "36";
					} else if(indexArma == 21){
						_descrierePersonaj.text = DEBLOCHEAZA_ACEASTA_ARMA + "48";
					}
					
					//Stergem alte texte:
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					_numePERSONAJ.gameObject.SetActive(true);
					_numePERSONAJ.text = NEDEBLOCAT;	
					}//End for
			} //END BLOCAT
			
			break;// END
		} //End switch
	} //END
// SETUP pentru arme:
	void  CeSkinFolosesteJucatorulPentruArme(string _arma){
		// Checks the SIS.DBManager selection in the order jack, michael, dracula, emily, kate and
		// uses the first match; with none selected, the fallback uses Jack. Boys' skins go on
		// _avatarBAIETI and girls' on _avatarFETE, and every branch hides both idle avatars, so
		// one hero shows at a time. The animation is "Setup_" plus the weapon name, for example
		// "Setup_Catapulta", so each weapon case needs a matching animation in both skeletons.
		if (SIS.DBManager.isSelected ("jack")) {
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarFETE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (true);
			
			_avatarBAIETI.skeleton.SetSkin ("Jack");
			_avatarBAIETI.skeleton.SetToSetupPose ();
			// The setup-pose reset comes before the animation, so the looping animation on track 1
			// starts from the new skin's setup pose.
			_avatarBAIETI.state.SetAnimation (1, "Setup_" + _arma, true);
		} else if (SIS.DBManager.isSelected ("michael")) {
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarFETE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (true);
			
			_avatarBAIETI.skeleton.SetSkin ("Michael");
			_avatarBAIETI.skeleton.SetToSetupPose ();
			_avatarBAIETI.state.SetAnimation (1, "Setup_" + _arma, true);
		} else if (SIS.DBManager.isSelected ("dracula")) {
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarFETE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (true);
			
			_avatarBAIETI.skeleton.SetSkin ("Dracula");
			_avatarBAIETI.skeleton.SetToSetupPose ();
			_avatarBAIETI.state.SetAnimation (1, "Setup_" + _arma, true);
		} else if (SIS.DBManager.isSelected ("emily")) {
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarFETE.gameObject.SetActive (true);
			_avatarBAIETI.gameObject.SetActive (false);
			
			_avatarFETE.skeleton.SetSkin ("Emily");
			_avatarFETE.skeleton.SetToSetupPose ();
			_avatarFETE.state.SetAnimation (1, "Setup_" + _arma, true);
		} else if (SIS.DBManager.isSelected ("kate")) {
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarFETE.gameObject.SetActive (true);
			_avatarBAIETI.gameObject.SetActive (false);
			
			_avatarFETE.skeleton.SetSkin ("Kate");
			_avatarFETE.skeleton.SetToSetupPose ();
			_avatarFETE.state.SetAnimation (1, "Setup_" + _arma, true);
		} else {
			_avatarBAIETI_IDLE.gameObject.SetActive(false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarFETE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (true);
			
			_avatarBAIETI.skeleton.SetSkin ("Jack");
			_avatarBAIETI.skeleton.SetToSetupPose ();
			_avatarBAIETI.state.SetAnimation (1, "Setup_" + _arma, true);
			
		}
	}//-------------
	
	//obtinem numarul armei:
	public	void NumarArma(int _nrArma){
		// The stored index lasts until the next call and is read by every later SchimbaArma,
		// including the weapon tab's default call.
		numarArma = _nrArma;
	}
////////////////////////////////////------------------------////////////////////////////////
/////////////////////////////---NEMURITOAREA PUTERE----/////////////////////////////////
	public void SchimbaPuterea(string _numePutere){
		// Each power name is also a Spine slot name. The second argument is the attachment to put
		// in it, and each power has a fixed entry: Scut 22, Magnet 23, Trifoi 24, masca 25, Corn
		// 26, Felinar 27. There is no unlock check, and an unknown name changes nothing.
		switch(_numePutere){
		case "Scut":
				// The avatar changes first, then only the power entry's own texts are left
				// visible, using the same loop pattern as the enemies.
				CeSkinFolosesteJucatorulPentruPuteri(_numePutere,"roata");
				_numePERSONAJ.gameObject.SetActive(false);
				_descrierePersonaj.gameObject.SetActive(false);
				
				//stergem restu textelor 
				for (int i = 0; i < personaje.Count; i++){
					if(personaje[i].TextNumePersonaj != null){
						personaje[i].TextNumePersonaj.gameObject.SetActive(false);
					}
					personaje[22].TextNumePersonaj.gameObject.SetActive(true);
					
					personaje[i].textDescriere.gameObject.SetActive(false);
					personaje[22].textDescriere.gameObject.SetActive(true);
					}
			break;
		
		case "Magnet":
			CeSkinFolosesteJucatorulPentruPuteri(_numePutere,"magnet");
			_numePERSONAJ.gameObject.SetActive(false);
			_descrierePersonaj.gameObject.SetActive(false);
			
			//stergem restu textelor 
			for (int i = 0; i < personaje.Count; i++){
				if(personaje[i].TextNumePersonaj != null){
					personaje[i].TextNumePersonaj.gameObject.SetActive(false);
				}
				personaje[23].TextNumePersonaj.gameObject.SetActive(true);
				
				personaje[i].textDescriere.gameObject.SetActive(false);
				personaje[23].textDescriere.gameObject.SetActive(true);
				}
			break;
		
		case "Trifoi":
			CeSkinFolosesteJucatorulPentruPuteri(_numePutere,"Trifoi");
			_numePERSONAJ.gameObject.SetActive(false);
			_descrierePersonaj.gameObject.SetActive(false);
			
			//stergem restu textelor 
			for (int i = 0; i < personaje.Count; i++){
				if(personaje[i].TextNumePersonaj != null){
					personaje[i].TextNumePersonaj.gameObject.SetActive(false);
				}
				personaje[24].TextNumePersonaj.gameObject.SetActive(true);
				
				personaje[i].textDescriere.gameObject.SetActive(false);
				personaje[24].textDescriere.gameObject.SetActive(true);
				}
			break;
			
		case "masca":
			CeSkinFolosesteJucatorulPentruPuteri(_numePutere,"masca");
			_numePERSONAJ.gameObject.SetActive(false);
			_descrierePersonaj.gameObject.SetActive(false);
			
			//stergem restu textelor 
			for (int i = 0; i < personaje.Count; i++){
				if(personaje[i].TextNumePersonaj != null){
					personaje[i].TextNumePersonaj.gameObject.SetActive(false);
				}
				personaje[25].TextNumePersonaj.gameObject.SetActive(true);
				
				personaje[i].textDescriere.gameObject.SetActive(false);
				personaje[25].textDescriere.gameObject.SetActive(true);
				}
			break;
			
		case "Corn":
			CeSkinFolosesteJucatorulPentruPuteri(_numePutere,"corn");
			
			_numePERSONAJ.gameObject.SetActive(false);
			_descrierePersonaj.gameObject.SetActive(false);
			
			//stergem restu textelor 
			for (int i = 0; i < personaje.Count; i++){
				if(personaje[i].TextNumePersonaj != null){
					personaje[i].TextNumePersonaj.gameObject.SetActive(false);
				}
				personaje[26].TextNumePersonaj.gameObject.SetActive(true);
				
				personaje[i].textDescriere.gameObject.SetActive(false);
				personaje[26].textDescriere.gameObject.SetActive(true);
				}
			break;
			
		case "Felinar":
			// The attachment name contains spaces and must match the skeleton data exactly.
			CeSkinFolosesteJucatorulPentruPuteri(_numePutere,"felinar cu glow");
			_numePERSONAJ.gameObject.SetActive(false);
			_descrierePersonaj.gameObject.SetActive(false);
			
			//stergem restu textelor 
			for (int i = 0; i < personaje.Count; i++){
				if(personaje[i].TextNumePersonaj != null){
					personaje[i].TextNumePersonaj.gameObject.SetActive(false);
				}
				personaje[27].TextNumePersonaj.gameObject.SetActive(true);
				
				personaje[i].textDescriere.gameObject.SetActive(false);
				personaje[27].textDescriere.gameObject.SetActive(true);
				}
			break;
		}//END SWITCH
	}//------------END SCHIMBA PUTEREA
	
	//Stabilim caracterul pentru rucsac:
	void CeSkinFolosesteJucatorulPentruPuteri(string _putere, string _atasament){
		// Uses the same hero order and Jack fallback as the weapon helper, but on the idle
		// avatars, and every branch hides _avatarBAIETI and _avatarFETE. The setup-pose reset runs
		// before SetAttachment, because the reset restores the setup attachments and would
		// otherwise remove the power; each call therefore shows a single power. Spine's
		// SetAttachment throws when the slot or attachment is not found.
		if (SIS.DBManager.isSelected ("jack")) {
			_avatarFETE.gameObject.SetActive (false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (false);
			_avatarBAIETI_IDLE.gameObject.SetActive (true);
			
			_avatarBAIETI_IDLE.skeleton.SetSkin ("Jack");
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();
			_avatarBAIETI_IDLE.skeleton.SetAttachment (_putere, _atasament);
		} else if (SIS.DBManager.isSelected ("michael")) {
			_avatarFETE.gameObject.SetActive (false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (false);
			_avatarBAIETI_IDLE.gameObject.SetActive (true);
			
			_avatarBAIETI_IDLE.skeleton.SetSkin ("Michael");
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();
			_avatarBAIETI_IDLE.skeleton.SetAttachment (_putere, _atasament);
		} else if (SIS.DBManager.isSelected ("dracula")) {
			_avatarFETE.gameObject.SetActive (false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (false);
			_avatarBAIETI_IDLE.gameObject.SetActive (true);
			
			_avatarBAIETI_IDLE.skeleton.SetSkin ("Dracula");
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();
			_avatarBAIETI_IDLE.skeleton.SetAttachment (_putere, _atasament);
		} else if (SIS.DBManager.isSelected ("emily")) {
			// Emily and Kate get the girls' idle avatar; the boys' avatars are hidden.
			_avatarFETE_IDLE.gameObject.SetActive(true);
			_avatarFETE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (false);
			_avatarBAIETI_IDLE.gameObject.SetActive (false);
			
			_avatarFETE_IDLE.skeleton.SetSkin ("Emily");
			_avatarFETE_IDLE.skeleton.SetToSetupPose ();
			_avatarFETE_IDLE.skeleton.SetAttachment (_putere, _atasament);
		} else if (SIS.DBManager.isSelected ("kate")) {
			_avatarFETE_IDLE.gameObject.SetActive(true);
			_avatarFETE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (false);
			_avatarBAIETI_IDLE.gameObject.SetActive (false);
			
			_avatarFETE_IDLE.skeleton.SetSkin ("Kate");
			_avatarFETE_IDLE.skeleton.SetToSetupPose ();
			_avatarFETE_IDLE.skeleton.SetAttachment (_putere, _atasament);
		} else{
			_avatarFETE.gameObject.SetActive (false);
			_avatarFETE_IDLE.gameObject.SetActive (false);
			_avatarBAIETI.gameObject.SetActive (false);
			_avatarBAIETI_IDLE.gameObject.SetActive (true);
			
			_avatarBAIETI_IDLE.skeleton.SetSkin ("Jack");
			_avatarBAIETI_IDLE.skeleton.SetToSetupPose ();			
			_avatarBAIETI_IDLE.skeleton.SetAttachment (_putere, _atasament);
		}
	}//-------------
	
	//*Animatii
	IEnumerator AnimatiiIDLEVLADY(){
		// Loops until StopCoroutine is called or the object is disabled. The first switch comes 7
		// seconds after the start, then one every 7 seconds.
		while (true){
			yield return new WaitForSeconds(7);
			// Random.Range with int bounds excludes the upper bound, so with three names the index
			// is 0, 1 or 2 and every name can be picked.
			string animatieIdleAleatorie = _animatiiIdle[Random.Range(0, _animatiiIdle.Length)];
			// Setting AnimationName switches the looping animation Vlady plays.
			_avatarVLADY.AnimationName = animatieIdleAleatorie;
		}
	}


	public void CaracterDefilareA(){
		
	}
	public void CaracterDefilareB(){

	}

	public void AtacAvatar(){
		// Plays the attack animation and the angry sound, then returns to idle after 1.5 s.
		_avatarINAMIC.AnimationName = animatieATACA;
		SoundPalette.PlaySound("MENIU/snd_zombiIntaratat");
		// Invoke by name does not cancel earlier pending calls. If this is called again within 1.5
		// s, idle returns 1.5 s after the first call.
		Invoke ("RevenireAvatarLaIdle",1.5f);
	}
	public void LovesteAvatar(){
		_avatarINAMIC.AnimationName = animatieLOVIT;
		// Both bounds are int literals, so the int overload is used and the tilt is a whole number
		// from 30 to 69 degrees.
		float _angleZ = Random.Range(30,70);
		_dialogPersonaj.rectTransform.localRotation = Quaternion.Euler(0, 0, _angleZ);
		// Picks one exclamation at random. The text stays until RevenireAvatarLaIdle clears it.
		_dialogPersonaj.text = _injuraturi[Random.Range(0, _injuraturi.Length)];
		SoundPalette.PlaySound("MENIU/snd_MonstruLovit");
		Invoke ("RevenireAvatarLaIdle",1.5f);
	}
	
	void RevenireAvatarLaIdle(){
		// Ends both the attack and the hit reaction. The exclamation is cleared, but the tilt from
		// LovesteAvatar stays until the next hit sets a new angle.
		_avatarINAMIC.AnimationName = animatieIDLE;
		_dialogPersonaj.text = string.Empty; //Stergem si textul
	}
	//Metoda cheat:
	public void ToatePersonajeleDeblocateAmZis(){
		// Unlocks the enemy entries 0-8 only; characters, weapons and powers keep their state.
		// SchimbaInamic calls this before its per-enemy save read, which replaces the value again
		// for entries 1-8.
		personaje[0].deblocat = true;
		personaje[1].deblocat = true;
		personaje[2].deblocat = true;
		personaje[3].deblocat = true;
		personaje[4].deblocat = true;
		personaje[5].deblocat = true;
		personaje[6].deblocat = true;
		personaje[7].deblocat = true;
		personaje[8].deblocat = true;
	}


}
