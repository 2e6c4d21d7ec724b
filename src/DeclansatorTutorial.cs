/*
 * When a Player-tagged object enters, this plays a sound, asks tutJoc to show the _cazTutorial
 * step, and stops the player, then disables its own collider and sprite so the step cannot trigger
 * again.
 */
using UnityEngine;

public class DeclansatorTutorial : MonoBehaviour 
{
	public  TutorialEscapeFromTransylvania.TutorialJoc tutJoc;

	public string _cazTutorial;
	
	void OnTriggerEnter2D(Collider2D juc)
	{
		if (juc.gameObject.tag == "Player")
		{

            SoundPalette.PlaySound("PUTERI/S_Holy_hit_s");

            tutJoc.TipTutorial (_cazTutorial);
			tutJoc.jucator.GetComponent<GunmanInput>().vitezaX = 0f;

			GetComponent<BoxCollider2D>().enabled = false;

            if (GetComponent<SpriteRenderer> ()!=null) 
              GetComponent<SpriteRenderer>().enabled = false;

			
        }
	}
}
