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
			
			// Played on an object of its own, so deactivating this one does not cut the sound.
			AudioSource.PlayClipAtPoint(sunetInfestare, transform.position, 0.8f);
			
			gameObject.SetActive(false);
			
			Debug.Log("Jucatorul a fost infestat!");
		}
	}	
}
