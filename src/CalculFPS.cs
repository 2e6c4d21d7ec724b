/*
 * Shows the frame rate in a UI Text, counting frames over half-second windows of real time, so
 * time scale does not affect it. Each result is coloured red below 15, yellow from 15 to 29 and
 * green from 30 up.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculFPS : MonoBehaviour {

	private int fpsAccumulator = 0;
	private float fpsNextPeriod = 0;
	private int fpsCurente;

    [Tooltip("Textul ce va prezenta \n numarul de FPS-uri !")]
	[SerializeField] private Text textFPSURI; //fpsPeUI

	private float fpsMeasurePeriod = 0.5f;
	private string afisaj = "{0:F2} FPS";

	void Start () {
		fpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
		//Daca asocierile nu sunt detinute in mod corespunzator
		if (textFPSURI == null) {
			textFPSURI = GetComponent<Text> ();
		}
	}

	void Update () {
		fpsAccumulator++;

		if (Time.realtimeSinceStartup > fpsNextPeriod) {
			// Frames are divided by the 0.5 s window, so 31 frames give 62. The int cast drops
			// fractions, so F2 always shows .00.
			fpsCurente = (int) (fpsAccumulator / fpsMeasurePeriod);
			fpsAccumulator = 0;
			// The next deadline is moved forward from the old one, not from now, so the windows
			// stay evenly spaced.
			fpsNextPeriod += fpsMeasurePeriod;
			if (fpsCurente < 30 && fpsCurente >= 15) 
			{
				//Decoratorul de culoare
				textFPSURI.color = Color.yellow;
				textFPSURI.text = string.Format (afisaj, fpsCurente) + "\n binisor" ;
			}

			else if(fpsCurente < 15)
			{
				//Decoratorul de culoare
				textFPSURI.color = Color.red;
				textFPSURI.text = string.Format (afisaj, fpsCurente) + "\n foarte rau" ;
			}

			else 
			{
				//Decoratorul de culoare
				textFPSURI.color = Color.green;
				textFPSURI.text = string.Format (afisaj, fpsCurente) + "\n excelent" ;
			}
		}
	}
}
