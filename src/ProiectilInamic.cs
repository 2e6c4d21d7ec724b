/*
 * Destroys an enemy projectile 0.25 seconds after it touches the Player or Pamant, spawning a
 * pooled impact effect.
 */
using UnityEngine;

public class ProiectilInamic : MonoBehaviour 
{
	public GameObject efectDistrugere;

	void OnTriggerEnter2D (Collider2D o) 
	{
		if(o.gameObject.tag == "Player")
		{
			GameObject efect = CFX_SpawnSystem.GetNextObject(efectDistrugere, true);
			// On the player, the effect is placed half a unit back on X at a fixed height of 2.5.
			efect.transform.position = new Vector2(gameObject.transform.position.x - 0.5f, 2.5f);
			Destroy(gameObject, 0.25f);
		}
	    else if(o.gameObject.tag == "Pamant")
		{
			GameObject efect = CFX_SpawnSystem.GetNextObject(efectDistrugere, true);
			efect.transform.position = new Vector2(gameObject.transform.position.x,gameObject.transform.position.y);
			Destroy(gameObject, 0.25f);
		}
	}
}
