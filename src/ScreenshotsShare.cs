/*
 * Captures the screen and shares it through Facebook or an Android share intent, and also offers
 * fixed-image shares and a Facebook friend invite. Both capture coroutines wait for the end of the
 * frame, copy the whole screen into an RGB texture, hand it to the share call, then destroy it.
 */
using UnityEngine;
using System.Collections;

public class ScreenshotsShare : MonoBehaviour {
	
	private _Meniu meniu;
	
	private int punctaj;
	private int usturoi;
	private int inamici;

	public Texture2D shareCoperta;

	void Awake(){
		punctaj = PlayerPrefs.GetInt("Punctaj");
		usturoi = PlayerPrefs.GetInt("Usturoi");
		inamici = PlayerPrefs.GetInt("InamiciEliminati");
	}

	public void ShareScreehshot() {
		//  asteptam sa termine de randat ecranul
		StartCoroutine(PostScreenshot());
	}
	
	public void PostareScreehShotFB() {
		StartCoroutine(PostareScreenshot());
		Debug.Log("Postare captura ecran pe Facebook!");
	}
	
	public IEnumerator PostareScreenshot() {
	
			// ReadPixels must run after rendering finishes, hence the wait; Apply uploads the
			// copied pixels before the texture is handed on.
			yield return new WaitForEndOfFrame();
			
			int width = Screen.width;
			int height = Screen.height;
			var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
			tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
			tex.Apply();
			
			SPFacebook.Instance.PostImage("Escape from Transylvania", tex);
			Destroy(tex);
	}
	
	private IEnumerator PostScreenshot(){
		
			yield return new WaitForEndOfFrame();
			
			int width = Screen.width;
			int height = Screen.height;
			var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
			tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
			tex.Apply();

			AndroidSocialGate.StartShareIntent("Your's Escape from Transylvania Statistics", "Escape from Transylvania Statistics", tex, string.Empty);
			Debug.Log("Screenshot postat pe TELEFON!");
			Destroy(tex);	
	}

	public void GoogleShare(){
		
			// Shares the inspector-set cover image instead of a capture; the last argument names
			// the app the intent targets.
			AndroidSocialGate.StartShareIntent("Escape from Transylvania", "The most captivating game of 2014", shareCoperta, "com.google.android.apps.plus");
			Debug.Log("Screenshot postat pe G+!");
	
	}

	public void TwitterShare(){
		
			AndroidSocialGate.StartShareIntent("Escape from Transylvania", "The most captivating game of 2014", shareCoperta, "twi");
			Debug.Log("Screenshot postat pe TW!");
	
	}

	public void invitaPrieteni(){

			SPFacebook.Instance.AppRequest("Come play this great game!", null, null, null, null, "", "");
	}
}
