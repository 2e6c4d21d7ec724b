/*
 * Animates a UI Text. On enable it saves the text and outline colors and, if pornit is set, starts
 * the one looping coroutine that _efecte selects. Every half second that coroutine sets either the
 * outline's alpha or the text's alpha to a ping-pong of Time.time / durataEfect, which moves
 * between 0 and 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class EfectTextTranzitie: MonoBehaviour 
{
	public enum Efecte
	{
		TranzitieContur,
		TranzitieCuloare
	}

	public Efecte _efecte;

	public float durataEfect;

	public Color culoareText;
	public Color culoareContur;

	public bool pornit;

	private Text refText;
	private Outline refContur;
	private Shadow refUmbra;

	private Color _culTextIni;
	private Color _culConturIni;


	void OnEnable()
	{
		refText = GetComponent<Text> ();
		refContur = GetComponent<Outline> ();
		_culTextIni = refText.color;
		_culConturIni = refContur.effectColor;
		
		if (pornit && _efecte == Efecte.TranzitieContur)
		{
			StartCoroutine(EfectContur ());
		}
		
		if (pornit && _efecte == Efecte.TranzitieCuloare) 
		{
			StartCoroutine (EfectCuloare ());
		}
		

	}


	IEnumerator EfectContur()
	{
		while (true) 
		{
			yield return new WaitForSeconds(0.5f);

			refText.color = culoareText;
			// For example, a durataEfect of 2 at Time.time 3 gives PingPong(1.5, 1) = 0.5. The
			// value changes only every 0.5 s, so the fade moves in steps.
			culoareContur.a = Mathf.PingPong (Time.time/ durataEfect , 1f);
			refContur.effectColor = culoareContur;

		}
	}


	IEnumerator EfectCuloare()
	{
		while (true)
		{
			
			yield return new WaitForSeconds(0.5f);

			// The saved RGB is kept and only the alpha varies.
			culoareText = new Color (_culTextIni.r, _culTextIni.g, _culTextIni.b, Mathf.PingPong (Time.time/ durataEfect, 1f));
			refText.color = culoareText;

		}
	}

}
