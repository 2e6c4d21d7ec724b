/*
 * Turns on the linked object once a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ActiveazaObiecte : MonoBehaviour {

	public GameObject obiect;

	void OnTriggerEnter2D (Collider2D e) {
		if (e.gameObject.tag == "Player") {
			obiect.gameObject.SetActive (true);
		}
	}
}
