using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using SIS;

namespace AlvoLia
{
	/// <summary>
	/// Screen that shows the saved player totals, shares a screenshot of them and talks to Google
	/// Play; every total is read once in Awake, so the screen must be reopened to see changes.
	/// </summary>
	public class StatisticaJucator : MonoBehaviour
	{
		//mesajele:
		string TEXT_SHARE = "UI_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK";
		//variabile:
		public Text textEroare, totalUsturoiT, totalPaginiT, totalInamiciT, totalPunctajT, totalTimpJocT, totalJocuri, totalDeceseT, totalCheltuit, totalCEDistribuite, totalVDistribuite, totalRealizari;
		private int tu, tpg, ti, tp, ttj, tj, td, tch, tced, tvd, tr;
		private float ceas;
		//componente unity:
		public GameObject ecranIncarcare, ecranEroare;
		public Toggle toggleButonDistribuie;
		public GameObject mesajStatsPostatCuSucces;
		public Text textMesajSPS;
		Texture2D captura;
		
		void Awake() 
		{
			//initializare:
			tu = PlayerPrefs.GetInt("UsturoiTotal");
			// Counts enabled star properties over Level-type levels only, so each level adds up to
			// three; shown against 162 below.
			tpg = new MadLevelManager.MadLevelQuery()
				.ForAll()
					.OfLevelType(new MadLevelManager.MadLevel.Type[] {
					MadLevelManager.MadLevel.Type.Level
				})
					.SelectProperty(new string[]{
					"star_1", "star_2", "star_3"
				})
					.CountEnabled(MadLevelManager.MadLevelQuery.Scope.Levels);
			ti = PlayerPrefs.GetInt("InamiciTotal");
			tp = PlayerPrefs.GetInt("PunctajTotal");
			tj = PlayerPrefs.GetInt("TotalJucat");
			td = PlayerPrefs.GetInt("TotalDecese");
			tch = PlayerPrefs.GetInt("UsturoiCheltuit");
			// The float is truncated to whole seconds before it is stored, so the display never
			// shows fractions.
			ceas = (int)PlayerPrefs.GetFloat("TimpJocTotal");
			tced = PlayerPrefs.GetInt("CEDistribuite");
			tvd = PlayerPrefs.GetInt("VDistribuite");
			tr = PlayerPrefs.GetInt("TotalRealizari");
			//mesajele in functie de limba telefonului:
			TEXT_SHARE = SufletJoc.copie.ml.GetTextValue("UI_PAUZA_DISTRIBUIE_TITLU_DESCRIERE_LINK");
			//actualiez statisticile:
			StartCoroutine(ActualizeazaTextStats());
			//trimit datele catre google play:
			StartCoroutine(TrimiterePunctajPeGooglePlay(SufletJoc.copie.ConectatLaGP));
		}//end of Awake

		//metode:
		//metoda pentru actualizarea textului statisticilor:
		public IEnumerator ActualizeazaTextStats()
		{
			// Labels are filled a tenth of a second after Awake rather than inside it.
			yield return new WaitForSeconds(0.1f);
			
			totalUsturoiT.text = tu.ToString();
			totalPaginiT.text = tpg.ToString()+" / 162";
			totalInamiciT.text = ti.ToString();
			totalPunctajT.text = tp.ToString();
			totalJocuri.text = tj.ToString();
			totalDeceseT.text = td.ToString();
			totalCheltuit.text = tch.ToString();
			totalCEDistribuite.text = tced.ToString();
			totalVDistribuite.text = tvd.ToString();
			totalRealizari.text = tr.ToString()+"/50";
			// TotalHours is not capped at 24, e.g. 90061 seconds shows as 25h:01m:01s; D2 pads but
			// never trims, so 100 hours or more prints three digits.
			TimeSpan t = TimeSpan.FromSeconds(ceas);
			totalTimpJocT.text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", 
			                                   (int)t.TotalHours, 
			                                   t.Minutes, 
			                                   t.Seconds);
		}//end of ActualizeazaTextStats
		
		//metoda pentru distribuirea statisticii:
		public void DistribuieStatistica()
		{
			StartCoroutine(DistribuieStatsAndroid ());
		}//end of DistribuieStatistica
		
		private IEnumerator  DistribuieStatsAndroid()
		{
			// ReadPixels must run after the frame is rendered, otherwise it reads an incomplete
			// back buffer.
			yield return new WaitForEndOfFrame();
			
			int width = Screen.width;
			int height = Screen.height;
			// RGB24 drops alpha; the texture is sized to the full screen. The loading screen is
			// turned on only after the capture, so it is not in the image.
			Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
			// Read screen contents into the texture
			tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
			tex.Apply();
			ecranIncarcare.gameObject.SetActive(true);
			
			AndroidSocialGate.StartShareIntent("Statistics", "My progress in Escape from Transylvania", tex, string.Empty);
			// The texture is destroyed straight after the share intent starts, so the share call
			// has to have taken the image data by then.
			Destroy(tex);
			ecranIncarcare.gameObject.SetActive(false);
		}//end of DistribuieStatsAndroid

		public void AfisareClasamente()
		{
			// When not connected, the connection is started and the board is opened after a fixed
			// 3 seconds whether or not the connection has finished.
			if (SufletJoc.copie.ConectatLaGP)
			{
				SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
			}
			else
			{
				//incerc sa ma conectez:
				SA_Singleton<GooglePlayConnection>.Instance.Connect();
				//si dupa 3 secunde deschid clasamentele:
				Invoke("DeschideTopuri", 3f);
			}
		}//end of AfisareClasamente

		public void AfisareRealizari()
		{
			if (SufletJoc.copie.ConectatLaGP)
			{
				SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
			}
			else
			{
				//incerc sa ma conectez:
				SA_Singleton<GooglePlayConnection>.Instance.Connect();
				//si dupa 3 secunde deschid realizarile:
				Invoke("DeschideRealizari", 3f);
			}
		}//end of AfisareRealizari

		void DeschideTopuri()
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
		}//end of DeschideTopuri

		void DeschideRealizari()
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		}//end of DeschideRealizari

		//metoda pentru resetarea progresului:
		public void ResetarePunctaj()
		{
			//tergere pref:
			PlayerPrefs.DeleteAll();
			// Level progress is kept outside PlayerPrefs, so it needs its own reset.
			MadLevelManager.MadLevelProfile.Reset();
			// The store database is cleared and re-initialised only when an instance exists.
			if(DBManager.GetInstance())
			{
				DBManager.ClearAll();
				DBManager.GetInstance().Init();
			}
			//restart joc:
			Invoke("RepornireJoc", 5f);
		}//end of ResetarePunctaj

		//ma intorc in scena de intro:
		void RepornireJoc()
		{
			Application.LoadLevel("_Intro_Joc");
		}//end of RepornireJoc

		//trimit datele catre google play:
		IEnumerator TrimiterePunctajPeGooglePlay(bool conGP)
		{
			//aici mai actualizez si statisticile jucatorului de monstrii, punctaj de joc si usturoi adunat globale:
			//actualizez datele doar daca sunt conectat:
			if (conGP)
			{
				// Scores go out one at a time, 2, 3 and 4 seconds apart, 9 seconds in all; if the
				// screen is destroyed first, the coroutine stops and the later scores are not
				// sent.
				yield return new WaitForSeconds (2f);
				SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_total_score" , tp);
				yield return new WaitForSeconds (3f);
				SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_monsters_killed" , ti);
				yield return new WaitForSeconds (4f);
				SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_garlic_collected" , tu);
				Debug.Log("PUNCTAJ GOOGLE ACTUALIZAT: TP: "+tp+" -TI:"+ti+" -TU:"+tu);
			}
			else
			{
				Debug.Log("NU AM TRIMIS DATELE PE GP, JUCATORUL NEFIIND CONECTAT LA GOOGLE PLAY!");
			}
			
		}//end of TrimiterePunctajPeGooglePlay

		
		#region DISTRIBUIRE STATISTICI PE FACEBOOK SI TWITTER
		
		//metoda pentru distribuirea pe retele de socializare
		public void DistribuiePasaportStats(string _tipCaz)
		{
			StartCoroutine(DistribuieCapturaPasaport(_tipCaz));
		}//end of DistribuiePasaportStats

		private IEnumerator DistribuieCapturaPasaport(string retea)
		{
			// The toggle is switched off before the end of the frame, so its open menu does not
			// appear in the screenshot.
			toggleButonDistribuie.isOn = false;
			yield return new WaitForEndOfFrame();
			
			int width = Screen.width;
			int height = Screen.height;
			Texture2D captura = new Texture2D(width, height, TextureFormat.RGB24, false);
			
			captura.ReadPixels(new Rect(0, 0, width, height), 0, 0);
			captura.Apply();
			switch (retea)
			{
			case "facebook":
				if (SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
				{
					// The waiting screen turns on half a second after the post starts.
					Invoke ("AfisareEcranAsteptare", 0.5f);
					SA_Singleton<SPFacebook>.Instance.PostImage(TEXT_SHARE, captura);
					// The handler is added on every post and removed once the post completes, or
					// when the screen is destroyed.
					SPFacebook.OnPostingCompleteAction += PostatPeFacebook;
				}
				else
				{
					//deschid fereastra de conectare:
					SA_Singleton<SPFacebook>.Instance.Login();
				}
				break;
				
			case "twitter":
				if (SA_Singleton<AndroidTwitterManager>.Instance.IsAuthed)
				{
					Invoke ("AfisareEcranAsteptare", 0.5f);
					SA_Singleton<AndroidTwitterManager>.Instance.Post(TEXT_SHARE, captura);
					SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction += PostatpeTwitter;
				}
				else
				{
					//deschid fereastra de conectare:
					SA_Singleton<AndroidTwitterManager>.Instance.AuthenticateUser();
				}
				break;
			}
			
			//distrug textura:
			Destroy(captura);
		}//end of DistribuieCapturaPasaport
		
		void PostatPeFacebook(FB_PostResult rezultat)
		{
			CancelInvoke("AfisareEcranAsteptare");
			//face afisarile:
			//ecran incarcare:
			if (rezultat.IsSucceeded)
			{
				ecranIncarcare.SetActive(false);
				//pun toggle-urile pe false:
				toggleButonDistribuie.isOn = false;
				textMesajSPS.text = SufletJoc.copie.POSTAT_CU_SUCCES_PE_FB;
				AfiseazaMesajPostatCuSucces();
				SPFacebook.OnPostingCompleteAction -= PostatPeFacebook;
			}
			else 
			{
				//ecran incarcare:
				ecranIncarcare.SetActive(false);
				string mesajIesire = rezultat.ToString ();
				textEroare.text = mesajIesire;
				//istoriu:
				ecranEroare.SetActive(true);
				SPFacebook.OnPostingCompleteAction -= PostatPeFacebook;
			}
		}//end of PostatPeFacebook
		
		
		void PostatpeTwitter(TWResult rezultat)
		{
			CancelInvoke("AfisareEcranAsteptare");
			//face afisarile:
			//ecran incarcare:
			if (rezultat.IsSucceeded)
			{
				ecranIncarcare.SetActive(false);
				//pun toggle-urile pe false:
				toggleButonDistribuie.isOn = false;
				textMesajSPS.text = SufletJoc.copie.POSTAT_CU_SUCCES_PE_TW;
				AfiseazaMesajPostatCuSucces();
				SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction -= PostatpeTwitter;
			}
			else 
			{
				//ecran incarcare:
				ecranIncarcare.SetActive(false);
				string mesajIesire = rezultat.ToString ();
				textEroare.text = mesajIesire;
				//istoriu:
				ecranEroare.SetActive(true);
				SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction -= PostatpeTwitter;
			}
		}//end of PostatpeTwitter
		
		void AfiseazaMesajPostatCuSucces()
		{
			//activez mesajul:
			mesajStatsPostatCuSucces.SetActive(true);
			// The success message stays for 3 seconds.
			Invoke("InchideMesajPostatCuSucces", 3f);
		}//end of AfiseazaMesajPostatCuSucces
		
		void InchideMesajPostatCuSucces()
		{
			mesajStatsPostatCuSucces.SetActive(false);
		}//end of InchideMesajPostatCuSucces
		
		void AfisareEcranAsteptare()
		{
			ecranIncarcare.SetActive(true);
		}//end of AfisareEcranAsteptare
		
		void OnDestroy()
		{
			SPFacebook.OnPostingCompleteAction -= PostatPeFacebook;
		}//end of OnDestroy
		
		#endregion
	}//end of StatisticaJucator
}
