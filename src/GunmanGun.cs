/*
 * Fires one projectile: it plays the weapon sound, spends one stored projectile under the key set
 * by VerificaNumarProiectile, lowers the clip and its label, counts the shot in PlayerPrefs, then
 * spawns the prefab.
 */
using UnityEngine;
using SIS;

public class GunmanGun : GunmanWeapon
{
	// Public Fields/////
	[Header ("SETARI EFT")]
	public float offsetPeX;
	public float offsetPeY;
	public string sunetArma;
	public Transform muzzle;
	public GameObject prefabImpact;
	public GameObject proiectil;

	[Header ("******************")]
	public LayerMask targetMask;
	public LayerMask blockMask;

	
	public float range = 10.0f;
	public float force = 50.0f;
	public float recoil = 4.0f;

	
	public override void Fire()
	{
		// The spawn point is the muzzle shifted left by offsetPeX and up by offsetPeY in world
		// space; e.g. a muzzle at (3, 1) with offsets 0.5 and 0.2 gives (2.5, 1.2).
		Vector3 end = new Vector3 (muzzle.position.x - offsetPeX, muzzle.position.y + offsetPeY , muzzle.position.z);
		SoundPalette.PlaySound (sunetArma, volumEfecteSonore, 1.0f, this.transform.position);
		DBManager.IncrementPlayerData(_proiectil, -1);
		SufletJoc.copie.ActualizareInventar();
		clip--;
		ActualizeazaTextNumarProiectile();
		PlayerPrefs.SetInt(numeArma, PlayerPrefs.GetInt(numeArma, 0) + 1);
		// The rotation turns the prefab's local right axis onto the muzzle's right axis.
		Instantiate (proiectil,end, Quaternion.FromToRotation (Vector3.right, muzzle.right));
    }
}
