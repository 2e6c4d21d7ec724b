/*
 * Captures the screen into a texture, shows it as a preview and posts it to Facebook with a score
 * message, crediting 50 usturoi funds. PostareScreehShotFB starts the capture and opens the share
 * panel one second later. DistribuiePunctajPeFacebook posts the stored texture and destroys it 1.5
 * seconds afterwards.
 */
using UnityEngine;
using Facebook.MiniJSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CapturaEcran : MonoBehaviour 
{
	public RawImage coperta;
	public Text textDetalii;
	public GameObject PanouDistribuireFB;
	public bool InTimpulJocului;
	
	private Texture2D textura;
	private int ustColectat;
	private int pctjNivel;
	private int inaEliminati;
	
	/// <summary>
	/// Read once when the object wakes, so the message uses the PlayerPrefs values as they were
	/// then.
	/// </summary>
	void Awake()
	{
		ustColectat = PlayerPrefs.GetInt("Usturoi");
		pctjNivel = PlayerPrefs.GetInt("Punctaj");
		inaEliminati = PlayerPrefs.GetInt("InamiciEliminati");
	}
	
	public void PostareScreehShotFB()
	{
		StartCoroutine(PostareScreenshot());
		Invoke("DesPanouDistribuieFB",1.0f);
	}
	
	void DesPanouDistribuieFB()
	{
		PanouDistribuireFB.SetActive(true);
		Debug.Log("Am deschis panoul captura ecran pe Facebook!");
	}
	
	public IEnumerator PostareScreenshot()
	{
		// ReadPixels copies the back buffer, which holds the finished frame only after rendering,
		// hence the wait.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		// The previous capture, if any, is freed before it is replaced.
		Destroy(textura);
		textura = new Texture2D(width, height, TextureFormat.RGB24, false);
		textura.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		textura.Apply();
		
		coperta.texture = textura;
	}
	
	public void DistribuiePunctajPeFacebook()
	{
		if(InTimpulJocului)
		{
			SA_Singleton<SPFacebook>.instance.PostImage("I collected " + ustColectat.ToString() + " garlic and killed " + inaEliminati.ToString() + " vampires, can you beat my score?", textura);
			SIS.DBManager.IncreaseFunds("usturoi", 50);
			PanouDistribuireFB.SetActive(false);
			Destroy(textura, 1.5f);
		}else
		{
			SA_Singleton<SPFacebook>.instance.PostImage("I collected " + ustColectat.ToString() + " garlic and killed " + inaEliminati.ToString() + " vampires, can you beat my score?", textura);
			SIS.DBManager.IncreaseFunds("usturoi", 50);
			PanouDistribuireFB.SetActive(false);
			Destroy(textura, 1.5f);
		}
	}
}
