/*
 * Keeps one sound-effect player across scenes: the first instance becomes the static instant and
 * survives loads, and later copies destroy themselves. Sunet maps a name to a clip. One-shot
 * effects play at the saved effects volume and can overlap, while power-up sounds replace the
 * source's clip and restart it, so OpresteEfectSonor can cut them off.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class EfecteSonore : MonoBehaviour {

	AudioSource _audio;

	public AudioClip eSUsturoi;
	public AudioClip eSChei;
	public AudioClip eSunctInviere;
	public AudioClip eSScut;
	public AudioClip eSMagnet;
	public AudioClip eSDublaj;
	public AudioClip eSFantoma;
	public AudioClip eSVampirims;
	public AudioClip eSLuminaSfanta;
	public AudioClip eSLilieci;

	/// <summary>
	/// Music volume, read in Awake but only logged here.
	/// </summary>
	float vm;
	// CONTROLEAZA VOLUMUL SFX-URILOR SETATE IN JOC
	float ves = 1; 

	//---------------------------------------------
	
	public static EfecteSonore instant = null;

	void Awake()
	{
		if (instant == null) 
		{
			instant = this;
		}
		else if (instant != this)
		{
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);
		_audio = GetComponent<AudioSource> ();

		// Volumes are read once; later settings changes are not seen until reload, and unset keys
		// read as full volume.
		vm = PlayerPrefs.GetFloat ("vm", 1);
		ves = PlayerPrefs.GetFloat ("ves", 1);
		Debug.Log ("Volum efecte sonore: " + ves + " ,volum muzica: " + vm);
	}


	//-------------------------------------------
	public void Sunet(string numeEfectSonor)
	{
		// A name that matches no case plays nothing.
		switch (numeEfectSonor)
		{
			case "sUsturoi":
			{	
				_audio.PlayOneShot (eSUsturoi , ves);
				break;
			}
			case "sChei":
			{	
				_audio.PlayOneShot (eSChei , ves);
				break;
			}
			case "spScut":
			{	
				// Played through clip and Play, these use the AudioSource's own volume, not ves,
				// and each one replaces the previous power-up sound.
				_audio.clip = eSScut;
				_audio.Play ();
				break;
			}
			case "spMagnet":
			{	
				_audio.clip = eSMagnet;
				_audio.Play ();
				break;
			}
			case "spDublaj":
			{	
				_audio.clip = eSDublaj;
				_audio.Play ();
				break;
			}
			case "spFantoma":
			{	
				_audio.clip = eSFantoma;
				_audio.Play ();
				break;
			}
			case "spVampirism":
			{	
				_audio.clip = eSVampirims;
				_audio.Play ();
				break;
			}
			case "spLuminaSfanta":
			{	
				_audio.clip = eSLuminaSfanta;
				_audio.Play ();
				break;
			}
			case "sPunctInviere":
			{	
				_audio.PlayOneShot (eSunctInviere, ves);
				break;
			}
			case "sLilieci":
			{	
				_audio.PlayOneShot (eSLilieci, ves);
				break;
			}
		}
	}
	public void OpresteEfectSonor()
	{
		_audio.Stop();
		_audio.clip = null;
	}
}
