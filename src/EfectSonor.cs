using UnityEngine;
using UnityEngine.UI;

public class EfectSonor : MonoBehaviour 
{
	public string numeSunet;
	private float volumEfectSonor;


	void Awake()
	{
		// Once per button, however often its panel opens.
		GetComponent<Button>().onClick.AddListener (EfectSonorAcum);
	}

	void OnEnable()
	{
		// Read on every enable; if "ves" was never saved the volume is 0.
		volumEfectSonor = PlayerPrefs.GetFloat ("ves");
    }

	void EfectSonorAcum()
	{
		SoundPalette.PlaySound (numeSunet,volumEfectSonor);
    }
	
}
