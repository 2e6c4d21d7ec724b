/*
 * Runs the daily gift screen. Start loads the language and notification setting from PlayerPrefs
 * and hides leftover labels. AfiseazaEcranCadou opens the gift only when TimedRewardsInterface
 * reports that a claim is possible, and otherwise shows a waiting popup. OferaCadou starts
 * Recompenseaza, which plays a timed hide animation and hands the prize to SistemCadouAleatoriu.
 * AscundeEcranCadou closes the screen and may schedule a local Android reminder. The screen's
 * button stays non-interactive from opening until the reward coroutine ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AlvoLia;

public class CadouZilnic : MonoBehaviour 
{
	public GameObject ecranCadou;
	public GameObject popupMesajAsteptare;
	public GameObject cadou3d;
	public GameObject efectCadou3d;
	public GameObject efectPremiu;
	public GameObject butonRecompensa;
	public GameObject vlady;
	public GameObject[] denumiriiCadouri;
	/// <summary>
	/// Fallback texts, replaced in Start by localized ones only for en-US and ro-RO; any other
	/// language keeps these English strings.
	/// </summary>
	private string CZ_DAILY_REWARDS = "DAILY REWARDS";
	private string CZ_YOUR_PRIZE_IS_READY = "Your prize is ready to be claimed!";
	private string limbaJoc;
	private string setariNotificare;
	
	void Start()
	{
		limbaJoc = PlayerPrefs.GetString("limbaJoc");
		SchimbaStringuriInFunctieDeLimba(limbaJoc);
	
		setariNotificare = PlayerPrefs.GetString("Prefnotificari");
		
		// Ascunde obiecte active utilizate partial
		AscundeObiecteActive();
	}
	
	public void AfiseazaEcranCadou()
	{
		// Without a claim, nothing of the gift scene is shown, only the waiting popup.
		if(GetComponent<TimedRewardsInterface>().canClaim == true)
		{
			ecranCadou.gameObject.SetActive(true);
			ecranCadou.GetComponent<Button>().interactable = false;
			cadou3d.gameObject.SetActive(true);
			efectCadou3d.gameObject.SetActive(true);
			
			vlady.gameObject.SetActive(false);
			
			butonRecompensa.gameObject.SetActive(true);
		}else{popupMesajAsteptare.gameObject.SetActive(true);}
	}
	
	public void AscundeEcranCadou()
	{
		// Re-read so that a setting changed since Start takes effect; only the value notPOR
		// schedules the reminder, passing 86400 as the delay.
		setariNotificare = PlayerPrefs.GetString("Prefnotificari");
		
		if(setariNotificare == "notPOR")
		{
			SA_Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(CZ_DAILY_REWARDS, CZ_YOUR_PRIZE_IS_READY, 86400);
		}
		
		ecranCadou.gameObject.SetActive(false);
		efectPremiu.gameObject.SetActive(false);
		GetComponent<SistemCadouAleatoriu>().AscundeCadouriFortat();
		
		AscundeObiecteActive();
	}
	
	public void OferaCadou()
	{
		// The reward button is hidden in the same call, so a second tap cannot start another
		// reward coroutine.
		StartCoroutine(Recompenseaza());
		butonRecompensa.gameObject.SetActive(false);
	}
	
	private IEnumerator Recompenseaza()
	{
		// Animatia ascunde cadou
		yield return new WaitForSeconds(0.3f);
		
		// The 0.3 second wait before this trigger and the 0.6 second wait after it give 0.9
		// seconds from tap to prize, letting the hide animation play out.
		cadou3d.GetComponent<Animator>().SetTrigger("AscundeCadou");
		
		SoundPalette.PlaySound("GUI/cadou");
		
		// Recompenseaza jucatorul
		yield return new WaitForSeconds(0.6f);

		cadou3d.gameObject.SetActive(false);
		efectCadou3d.gameObject.SetActive(false);
		
		GetComponent<SistemCadouAleatoriu>().Recompenseaza("CadouZilnic");
		
		efectPremiu.gameObject.SetActive(true);
		ecranCadou.GetComponent<Button>().interactable = true;
	}
	
	/// <summary>
	/// Shows the label for a prize key, for example PrFoc turns on element 4; an unknown key shows
	/// nothing.
	/// </summary>
	public void SchimbaDenumirePremiu(string caz)
	{
		switch (caz)
		{
			case "PrUsturoi": 
			denumiriiCadouri[0].gameObject.SetActive(true);
			break;
			
			case "PrEsenta":
			denumiriiCadouri[1].gameObject.SetActive(true);
			break;
			
			case "PrTaruse":
			denumiriiCadouri[2].gameObject.SetActive(true);
			break;
			
			case "PrArgint":
			denumiriiCadouri[3].gameObject.SetActive(true);
			break;
			
			case "PrFoc":
			denumiriiCadouri[4].gameObject.SetActive(true);
			break;
			
			case "PrApa":
			denumiriiCadouri[5].gameObject.SetActive(true);
			break;
			
			case "Invieri":
			denumiriiCadouri[6].gameObject.SetActive(true);
			break;
		}
	}
	
	void AscundeObiecteActive()
	{
		// Hides the value text owned by SistemCadouAleatoriu and every prize label; this runs in
		// Start and on closing, so each opening starts blank.
		GetComponent<SistemCadouAleatoriu>().textValoareCadou.gameObject.SetActive(false);
		
		for(int x = 0; x < denumiriiCadouri.Length; x ++)
		{
			denumiriiCadouri[x].gameObject.SetActive(false);
		}
	}
	
	void SchimbaStringuriInFunctieDeLimba(string _limba)
	{
		// Both recognized languages read the same two text keys.
		switch (_limba)
		{
			case "en-US":
				CZ_DAILY_REWARDS = SufletJoc.copie.ml.GetTextValue("POP_DR_TITLU");
				CZ_YOUR_PRIZE_IS_READY = SufletJoc.copie.ml.GetTextValue("POP_DR_YOUR_PRIZE_IS_READY");
				break;
				
			case "ro-RO":
				CZ_DAILY_REWARDS = SufletJoc.copie.ml.GetTextValue("POP_DR_TITLU");
				CZ_YOUR_PRIZE_IS_READY = SufletJoc.copie.ml.GetTextValue("POP_DR_YOUR_PRIZE_IS_READY");
				break;
		}
	}	
}
