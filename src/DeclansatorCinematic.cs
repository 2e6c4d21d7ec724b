/*
 * Pauses play for a cutscene when an object named ColliderJucator enters this trigger. It shows
 * the cutscene object, hides the player GUI, turns off the Pauza component's Incotrol and the
 * camera, and pauses the music. Half a second later it stops the player. CinematicFinalizat undoes
 * each of those steps and gives the player a speed of 1. FINAL_DE_JOC ends the game instead: it
 * brings back the player, starts the camera's audio and repeating thunder, and shows the end
 * canvas three seconds later, while DUMA_ACASA returns to the main menu.
 */
using UnityEngine;
using Spine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;


public class DeclansatorCinematic : MonoBehaviour 
{
	public SistemPrezentare obiectJoc;
	public GUI_JUCATOR gui_jucator;
	public GameObject jucator;
	public Camera cameraInControl;
	public AudioClip sunetFulger;
    public GameObject _canvasFinal;

    #region FUNCTII PRELIMINARE


    void OnTriggerEnter2D(Collider2D obiect)
	 { 

		 // The match is by object name, not by tag, so any other colliding object is ignored.
		 if (obiect.gameObject.name == "ColliderJucator") {
				obiectJoc.gameObject.SetActive (true);
                
                gui_jucator.gameObject.SetActive (false);
				gui_jucator.GetComponent<Pauza>().Incotrol.enabled = false;
				cameraInControl.enabled = false;
				Invoke ("OpresteJucatorul", 0.5f);
				SufletJoc.copie.PauzaMuzica ();
			 }
		}

	public void CinematicFinalizat()
    {
        
        obiectJoc.gameObject.SetActive (false);
		
		gui_jucator.gameObject.SetActive(true);

		gui_jucator.GetComponent<Pauza>().Incotrol.enabled = true;
		cameraInControl.enabled = true;
		jucator.GetComponent<GunmanInput>().vitezaX = 1f;
		SufletJoc.copie.ReiaMuzica();

    }

    public void FINAL_DE_JOC()
    {
        obiectJoc.gameObject.SetActive(false);
        jucator.gameObject.SetActive(true);

        cameraInControl.GetComponent<AudioSource>().Play();

        Invoke("ACTIVEAZA_CANVAS", 3f);

        Tunete();

    }

    #endregion

    #region FUNCTII PRIVATE

    private void OpresteJucatorul()
	{
		jucator.GetComponent<GunmanInput> ().vitezaX = 0f;
	}

    private void Tunete()
    {
        // The first thunder comes after 1 second and then one every 7 seconds; no call in this
        // class cancels it.
        InvokeRepeating("Fulgera", 1f, 7f);
    }

    #endregion

    #region FUNCTII PUBLICE

    public void Fulgera()
    {
        GetComponent<AudioSource>().PlayOneShot(sunetFulger);
    }

    void ACTIVEAZA_CANVAS()
    {
        _canvasFinal.gameObject.SetActive(true);
    }

    public void DUMA_ACASA()
    {
        Application.LoadLevel("_MainMenu");
        Debug.Log("ESCAPE FROM TRANSYLVANIA ::THE END::");
    }

#endregion


}
