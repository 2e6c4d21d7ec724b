using UnityEngine;
using UnityEngine.UI;

public class EfectSonor : MonoBehaviour 
{
	public string numeSunet;
	private float volumEfectSonor;


	void OnEnable()
	{
		// The listener is added again on each enable and never removed, so a button enabled twice
		// plays the sound twice.
		GetComponent<Button>().onClick.AddListener (EfectSonorAcum);
		// Read on every enable; if "ves" was never saved the volume is 0.
		volumEfectSonor = PlayerPrefs.GetFloat ("ves");
    }

	void EfectSonorAcum()
	{
		SoundPalette.PlaySound (numeSunet,volumEfectSonor);
    }
	
}
