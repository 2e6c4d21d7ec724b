/*
 * Starts the intro movie full screen, then loads the _MainMenu scene eleven seconds later.
 */
using UnityEngine;

public class IntroJoc : MonoBehaviour {

	void Start () {
		Handheld.PlayFullScreenMovie ("WelvaNix_Intro_v2.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		Invoke ("OpresteVideo", 11f);
	}

	public void OpresteVideo () {
		Application.LoadLevel ("_MainMenu");
	}
}
