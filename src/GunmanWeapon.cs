/*
 * Base weapon component holding clip, ammo and Spine animation settings, with virtual Setup, Fire
 * and Reload for subclasses. Half a second after Start it loads the clip from the SufletJoc.copie
 * count for its type, picks the projectile key and decides unlock from the saved armaD value.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunmanWeapon : MonoBehaviour
{
	public enum TipArma
	{
		Catapulta_Usturoi,
		Catapulta_Esenta,
		Arbaleta_Taruse,
		Arbaleta_Argint,
		Pistol_Foc,
		Pistol_Apa}
	;

	public TipArma _tipArma;
	public Text textNumarProiectile;

	[HideInInspector]
	public string _proiectil = string.Empty;
	public string 	numeArma = "adauga nume arma";
	public float minAngle = -40.0f;
	public float maxAngle = +40.0f;
	public float refireRate = 0.5f;
	public int clipSize = 10;
	public int clip = 10;
	public int ammo = 50;

	[Space (5.0f)]
	[SpineAnimation ("Setup")]
	public string setupAnim;
	
	[SpineAnimation ("Idle")]
	public string idleAnim;
	
	[SpineAnimation ("Aim")]
	public string aimAnim;
	
	[SpineAnimation ("Fire")]
	public string fireAnim;
	
	public float volumEfecteSonore;
	public bool armaDeblocata;
	
	private int armaD;
	
	public GameObject casingPrefab;
	public Transform casingEjectPoint;
	
	public Spine.Animation SetupAnim;
	public Spine.Animation IdleAnim;
	public Spine.Animation AimAnim;
	public Spine.Animation FireAnim;

	public bool		reloadLock;

	public float		nextFireTime;
	
	/// <summary>
	/// Looks up the four animation names in the given skeleton data, so the Animation fields stay
	/// unset until this runs.
	/// </summary>
	public void CacheSpineAnimations(Spine.SkeletonData data)
	{
		SetupAnim = data.FindAnimation(setupAnim);
		IdleAnim = data.FindAnimation(idleAnim);
		AimAnim = data.FindAnimation(aimAnim);
		FireAnim = data.FindAnimation(fireAnim);
	}
	
	void Start ()
	{
		// Because of this delay, clip and _proiectil keep their inspector values during the first
		// half second.
		Invoke ("VerificaNumarProiectile",0.5f);
		// Full volume until an effects volume is saved.
		volumEfecteSonore = PlayerPrefs.GetFloat ("ves", 1);
		
		// A missing key reads as 0, which unlocks only Catapulta_Usturoi in
		// VerificaNumarProiectile.
		armaD = PlayerPrefs.GetInt("armaD");
		
	}
	
	/// <summary>
	/// Each branch copies the stored count into clip and the label, sets the projectile key that
	/// Fire spends from, and unlocks once armaD reaches the type's threshold; e.g. armaD 20 unlocks
	/// Arbaleta_Taruse (18) but not Arbaleta_Argint (30). No branch sets armaDeblocata back to
	/// false.
	/// </summary>
	public void VerificaNumarProiectile ()
	{

		if (_tipArma == GunmanWeapon.TipArma.Catapulta_Usturoi) {
			clip = SufletJoc.copie.nrProiectileUsturoi;
			textNumarProiectile.text = clip.ToString ();
			armaDeblocata = true;

			_proiectil = "np_usturoi";
		}
		
		if (_tipArma == GunmanWeapon.TipArma.Catapulta_Esenta) {
			clip = SufletJoc.copie.nrProiectileEsenta;
			textNumarProiectile.text = clip.ToString ();
			_proiectil = "np_esenta";
			if(armaD>=12){
				armaDeblocata = true;
			}
		}
		
		if (_tipArma == GunmanWeapon.TipArma.Arbaleta_Taruse) {
			clip = SufletJoc.copie.nrProiectileTaruse;
			textNumarProiectile.text = clip.ToString ();
			_proiectil = "np_taruse";
			if(armaD>=18){
				armaDeblocata = true;
			}
		}
		
		if (_tipArma == GunmanWeapon.TipArma.Arbaleta_Argint) {
			clip = SufletJoc.copie.nrProiectileArgint;
			textNumarProiectile.text = clip.ToString ();
			_proiectil = "np_argint";
			if(armaD>=30){
				armaDeblocata = true;
			}
		}
		
		if (_tipArma == GunmanWeapon.TipArma.Pistol_Foc) {
			clip = SufletJoc.copie.nrProiectileFoc;
			textNumarProiectile.text = clip.ToString ();
			_proiectil = "np_foc";
			if(armaD>=36){
				armaDeblocata = true;
			}
		}
		
		if (_tipArma == GunmanWeapon.TipArma.Pistol_Apa) {
			clip = SufletJoc.copie.nrProiectileApa;
			textNumarProiectile.text = clip.ToString ();
			_proiectil = "np_apa";
			if(armaD>=48){
				armaDeblocata = true;
			}

		}
	}
	
	public virtual void Setup ()
	{

	}

	public virtual void Fire()
	{
		Debug.LogWarning("Not implemented!");
	}

	public virtual bool Reload()
	{
		// With no reserve left it returns false and leaves clip unchanged.
		if(ammo == 0)
			return false;
		
		// The amount is the smaller of clipSize and ammo, and it replaces clip instead of adding
		// to it; e.g. clipSize 10 with ammo 7 gives clip 7 and ammo 0.
		int reload = clipSize;
		
		if(reload > ammo)
		{
			reload = ammo;
		}
		
		ammo-=reload;
		clip=reload;
		
		return true;
	}

	public void ActualizeazaTextNumarProiectile()
	{
		textNumarProiectile.text = clip.ToString();
	}
}
