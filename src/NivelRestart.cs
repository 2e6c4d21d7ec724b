/*
 * Reloads the current scene and restores normal time scale and audio.
 */
using UnityEngine;

public class NivelRestart : MonoBehaviour {

	public void ReseteazaNivel () {
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
}
