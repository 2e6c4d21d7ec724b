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
		// Read on every enable; full volume until one is saved.
		volumEfectSonor = PlayerPrefs.GetFloat ("ves", 1);
    }

	void EfectSonorAcum()
	{
		SoundPalette.PlaySound (numeSunet,volumEfectSonor);
    }
	
}
