using UnityEngine;

/// <summary>
/// Poisoned projectile: deactivated, not destroyed, on hitting the player, and ignores everything
/// else.
/// </summary>
public class Proiectil_Otravit : MonoBehaviour 
{
	public GameObject efectInfestare;
	public AudioClip  sunetInfestare;
	
	void OnTriggerEnter2D(Collider2D e)
	{
		if(e.gameObject.tag == "Player")
		{
			GameObject efectMoarte = CFX_SpawnSystem.GetNextObject(efectInfestare, true);
			efectMoarte.transform.position = gameObject.transform.position;
			
			// Needs an AudioSource on the same object, and plays before the object is deactivated.
			GetComponent<AudioSource>().PlayOneShot(sunetInfestare, 0.8f);
			
			gameObject.SetActive(false);
			
			Debug.Log("Jucatorul a fost infestat!");
		}
	}	
}
