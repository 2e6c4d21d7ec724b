/*
 * Sets up the player character at Start from the selection stored through DBManager.
 * ACTIVEAZA_JUCATOR first picks the character name and whether it can levitate, falling back to
 * Jack. It then uses the boy or girl group to wire the matching Spine avatar, bones, ghost, sounds
 * and power visuals into GunmanController, SufletJucator and the Putere components. The other
 * avatar is deactivated, so only one rig is live.
 */
using UnityEngine;
using SIS;

public class SelectiePersonaj : MonoBehaviour {

	//-----------------------------

	public enum TipulPersonajului { Baieti, Fete };
	/// <summary>
	/// Chosen group. Every path in ACTIVEAZA_JUCATOR overwrites it, so the Inspector value no
	/// longer matters once Start runs.
	/// </summary>
	public TipulPersonajului _tipPersonaj;

	//-----------------------------

	[Header("REFERINTE SUPER PUTERI")]
	public Putere putereScut;
	public Putere putereMagnet;
	public Putere putereLuminaSfanta;
	public Putere putereNoroc;

	//-----------------------------

	[Header("REFERINTE BAIETI")]
	public SkeletonAnimation _avatarBAIETI;
	public SkeletonUtilityBone aimPivotBoneBaieti;
	public SkeletonGhost scheletFantomaBaiat;
	[SpineBone("",
	           "skeletonAnimation")]
	public string osEfectPicioareBaiat;

	//-----------------------------

	[Header("PUTERI BAIETI")]
	public GameObject putereScutBaiat;
	public GameObject efectPutereMagnetBaiat;
	public GameObject efectPutereNorocBaiat;
	public GameObject putereLuminaSfantaBaiat;

	//-----------------------------

	[Header("REFERINTE FETE")]
	[Space(15)]
	public SkeletonAnimation _avatarFETE;
	public SkeletonUtilityBone aimPivotBoneFete;
	public SkeletonGhost scheletFantomaFata;
	[SpineBone("",
	           "skeletonAnimation")]
	public string osEfectPicioareFata;

	//-----------------------------

	[Header("PUTERI FETE")]
	public GameObject putereScutFete;
	public GameObject efectPutereMagnetFete;
	public GameObject efectPutereNorocFete;
	public GameObject putereLuminaSfantaFete;

	//-----------------------------
	[Space(5)]
	public string sunetSarituraBaiat = "SARITURA_BAIAT/Random";
	public string sunetLovituriBaiat = "HIT_BAIAT/Random";
	public string sunetLovituriDracula = "HIT_DRACULA/Random";
	public string sunetSarituraDracula = "SARITURA_DRACULA/Random";
	public string sunetSarituraFata = "SARITURA_FATA/Random";
	//-----------------------------
	string personaj = string.Empty;

	//-----------------------------
	private void Start() {
		ACTIVEAZA_JUCATOR ();
	}
	//-----------------------------
	private void ACTIVEAZA_JUCATOR()
	{
		// Checked in order, so if several characters read as selected, the first match wins; for
		// example, jack wins over kate.
		if (DBManager.isSelected ("jack"))
		{
				_tipPersonaj = TipulPersonajului.Baieti;
				GetComponent<GunmanController>().poateLevita = false;
				personaj = "Jack";
		} else if (DBManager.isSelected ("michael")) 
		{
			_tipPersonaj = TipulPersonajului.Baieti;
			GetComponent<GunmanController>().poateLevita = false;
			personaj = "Michael";
		} else if (DBManager.isSelected ("dracula")) 
		{
			_tipPersonaj = TipulPersonajului.Baieti;
			// Dracula is the only character with levitation.
			GetComponent<GunmanController>().poateLevita = true;
			personaj = "Dracula";
		} else if (DBManager.isSelected ("emily")) 
		{
			_tipPersonaj = TipulPersonajului.Fete;
			GetComponent<GunmanController>().poateLevita = false;
			personaj = "Emily";
		} else if (DBManager.isSelected ("kate")) 
		{
			_tipPersonaj = TipulPersonajului.Fete;
			GetComponent<GunmanController>().poateLevita = false;
			personaj = "Kate";
		}
		// With nothing selected, the same settings as Jack are applied.
		if (string.IsNullOrEmpty(personaj))
		{{
				_tipPersonaj = TipulPersonajului.Baieti;
				GetComponent<GunmanController>().poateLevita = false;
				personaj = "Jack";
		}
	}
	
	// Runs after the name is fixed. Each case enables the controller, shows one avatar and hides
	// the other.
	switch (_tipPersonaj) 
		{
		case TipulPersonajului.Baieti:
			GetComponent<GunmanController>().enabled = true;
			_avatarBAIETI.gameObject.SetActive(true);
			_avatarFETE.gameObject.SetActive(false);
			_avatarBAIETI.skeleton.SetSkin(personaj);
			GetComponent<GunmanController>().skeletonAnimation = _avatarBAIETI;
			GetComponent<GunmanController>().aimPivotBone = aimPivotBoneBaieti;
			GetComponent<GunmanController>().footEffectBone = osEfectPicioareBaiat;
			GetComponent<GunmanController>().skeletonGhost = scheletFantomaBaiat;
			// Jack and Michael share the boy sounds; Dracula gets his own jump and hit sounds.
			if (personaj == "Jack" || personaj == "Michael") 
			{
				GetComponent<GunmanController>().jumpSound = sunetSarituraBaiat;
				GetComponent<SufletJucator>().suneteLovituri = sunetLovituriBaiat;
			} 
			else if (personaj == "Dracula")
			{
				GetComponent<GunmanController>().jumpSound = sunetSarituraDracula;
				GetComponent<SufletJucator>().suneteLovituri = sunetLovituriDracula;
				Debug.Log("DRACULA PARTY !!!");

			}
			
			// The Putere components get the boy objects here; the Fete case sets the same four
			// fields to the girl objects.
			putereScut.refPutere = putereScutBaiat;
			putereMagnet.refEfectPutere = efectPutereMagnetBaiat;
			putereNoroc.refPutere = efectPutereNorocBaiat;
			putereLuminaSfanta.refPutere = putereLuminaSfantaBaiat;
			break;
		case TipulPersonajului.Fete:
			GetComponent<GunmanController>().enabled = true;
			_avatarFETE.gameObject.SetActive(true);
			_avatarBAIETI.gameObject.SetActive(false);
			_avatarFETE.skeleton.SetSkin(personaj);
			GetComponent<GunmanController>().skeletonAnimation = _avatarFETE;
			GetComponent<GunmanController>().aimPivotBone = aimPivotBoneFete;
			GetComponent<GunmanController>().footEffectBone = osEfectPicioareFata;
			GetComponent<GunmanController>().skeletonGhost = scheletFantomaFata;
			GetComponent<GunmanController>().jumpSound = sunetSarituraFata;
			// All girl characters share one jump sound and this fixed hit-sound path.
			GetComponent<SufletJucator>().suneteLovituri = "HIT_FATA/Random";
			putereLuminaSfanta.refPutere = putereLuminaSfantaFete;
			putereMagnet.refEfectPutere = efectPutereMagnetFete;
			putereNoroc.refPutere = efectPutereNorocFete;
			putereScut.refPutere = putereScutFete;
			break;
		}
	}
	//-----------------------------
}
