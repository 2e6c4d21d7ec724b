using UnityEngine;
using UnityEngine.UI;


public class InregistrareReluari : MonoBehaviour {


	private string optiuneEP;

		public GameObject recAfis;


	void Awake () {

		// With no "Reluare" key saved, recording is neither started nor stopped.
		if (PlayerPrefs.HasKey ("Reluare")) 
		{

			optiuneEP = PlayerPrefs.GetString ("Reluare");

			if (recAfis == null) 
			{
				recAfis = GameObject.Find ("img_rec");
			}

			if (optiuneEP == "videoActiv") 
			{
                PornireInregistratre();
			} 
			else if (optiuneEP == "videoOprit")
			{
                oprireInregistratre();
			}

		}//daca exista cheia reluare in optiuni
	}



    public void PornireInregistratre() 
    {
        recAfis.gameObject.SetActive(true);
        // Color takes components from 0 to 1: white at 50 of 255 alpha, a faint tint; 0 is fully
        // transparent.
        recAfis.GetComponent<RawImage>().color = new Color(1f, 1f, 1f, 50f / 255f);
        Everyplay.StartRecording();
        Everyplay.SetDisableSingleCoreDevices(true);
    }
    public void oprireInregistratre() 
    {
        recAfis.gameObject.SetActive(false);
        recAfis.GetComponent<RawImage>().color = new Color(255, 255, 255, 0);
        Everyplay.StopRecording();
    }

}//final script
