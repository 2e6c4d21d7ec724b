/*
 * Plays an electric effect and a sound at the magnet's position whenever a collider tagged
 * Ingredient or Usturoi enters its trigger.
 */
using UnityEngine;

public class EfectElectricMagnet : MonoBehaviour {

public Transform efectElectric;
	public AudioClip efectSonor;


	void OnTriggerEnter2D (Collider2D eticheta)
	{

		//EFECTUL MAGNETULUI CAND ATINGE INGREDIENT

		if (eticheta.gameObject.tag == "Ingredient") {

		  
				Instantiate (efectElectric, transform.position,transform.rotation);
				// Needs an AudioSource on the same object; PlayOneShot lets repeated hits overlap
				// at volume 0.9.
				GetComponent<AudioSource>().PlayOneShot(efectSonor,0.9f);
					Debug.Log ("Magnetul a atins: " + eticheta.tag);
					              
			} 

				//EFECTUL MAGNETULUI CAND ATINGE USTUROI
		    if (eticheta.gameObject.tag == "Usturoi") {
			Instantiate (efectElectric, transform.position,transform.rotation);
			GetComponent<AudioSource>().PlayOneShot(efectSonor,0.9f);
			Debug.Log ("Magnetul a atins: " + eticheta.tag);
				


		}
	}
}
