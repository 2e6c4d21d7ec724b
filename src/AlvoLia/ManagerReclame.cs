/*
 * Plays a video ad and, only when the player watches it to the end, grants the reward chosen by
 * oferta. AfisareReclama starts AsteaptaReclama, which freezes game time and audio while the ad
 * runs, and shows the ad with HandlerCazuriReclama as its result callback. On a finished ad the
 * handler starts one of three reward coroutines. The revive reward updates stored data, the shared
 * SufletJoc state and the player's on-screen counter, then hides the ad button and schedules its
 * return.
 */
namespace AlvoLia{
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


	public class ManagerReclame : MonoBehaviour {
			// TIPU RECLAMEI !!!
		[Header("TIP OFERTA (!important)")]
		[SerializeField] public tipOferta oferta;

		// sistemul de cadouri
		public GameObject cadou; // imaginea cadoului

		// obiectul pe care se va face click in meniu - iti va aduce un inviere
		public GameObject butonAdVideo; 
		
		// referinte in joc
		public SufletJucator _sufletJucator;
		public GUI_JUCATOR _gJ;

		// alte setari - de modificat de catre programator
				// ID-ul jocului
		private string idJoc = "YOUR_GAME_ID";
		private string faraReclame = "reclame";
		public int _intarziere = 1; //timpul de intarziere intre aparitia reclamei video	

		private static ManagerReclame copie = null;

		void Start(){

			// Unassigned references are found by scene object name only for the revive offer,
			// because the menu and daily rewards never use _gJ or _sufletJucator.
			if(_gJ == null && oferta == tipOferta.invieri){
				_gJ = GameObject.Find("_GUI_JUCATOR").GetComponent<GUI_JUCATOR>();	
			}

			// pentru oferta de INVIERI (ajuta la cautarea argumentului)
			if(_sufletJucator == null && oferta == tipOferta.invieri){
				_sufletJucator = GameObject.Find("_Jucator").GetComponent<SufletJucator>();
				Debug.LogWarning("!ATENTIE: JUCATORUL NU ESTE ATASAT PE <MANAGER RECLAMA>");
			}
		}

		public enum tipOferta{
			invieri,
			meniu,
			zilnic
		}

		public void AfisareReclama(string zona = "") {			
			StartCoroutine (AsteaptaReclama());		
			
			// An empty zone is passed on as null, so the ad service picks its default zone.
			if (string.Equals (zona, string.Empty))
				zona = null;
			
			ShowOptions optiuni = new ShowOptions ();
			optiuni.resultCallback = HandlerCazuriReclama;
			
			if (Advertisement.IsReady (zona)) {
				Advertisement.Show (zona, optiuni);
			}
		}


		/// <summary>
		/// Only a fully watched ad grants a reward; skipped and failed ads are just logged.
		/// </summary>
		private void HandlerCazuriReclama(ShowResult rezultat){

			switch (rezultat) {
				case ShowResult.Finished:
					switch(oferta){
						case tipOferta.invieri:
							StartCoroutine (OferaInviere ());
						break;
						case tipOferta.meniu:
							StartCoroutine (OferaMeniu ());
						break;
						case tipOferta.zilnic:
							StartCoroutine (OferaZilnic ());
						break;
					}					
					Debug.Log ("RECLAMA FINALIZATA. Recompensez jucatorul!");
				break;
			
				case ShowResult.Skipped:
					Debug.Log("RECLAMA OMISA!");
				break;
			
				case ShowResult.Failed:
					Debug.Log("***EROARE LA AFISAREA RECLAMEI!");
				break;

			}
		}

		IEnumerator AsteaptaReclama(){
			AudioListener.pause = true;
			float vitezaTimp = Time.timeScale;
			Time.timeScale = 0;
			
			// StartCoroutine runs this body up to its first yield at once, before Show is called
			// in AfisareReclama, so without this yield the loop would test isShowing too early and
			// restore time straight away.
			yield return null;

			while(Advertisement.isShowing){
				yield return null;
			}
			
			// The saved time scale is put back, so a game running at 1 before the ad runs at 1
			// again, not at 0.
			Time.timeScale = vitezaTimp;
			AudioListener.pause = false;			
		}


	private IEnumerator OferaInviere(){
			yield return new WaitForSeconds(0.3f);

			cadou.gameObject.SetActive(true);
			SoundPalette.PlaySound("GUI/cadou");
			
			// Stored data is updated before the inventory refresh and before nrInvieri is copied
			// into the counter text.
			SIS.DBManager.IncrementPlayerData("invieri", 1);			// actualizarem memoria 
			SufletJoc.copie.ActualizareInventar(); 						// actualizarea interfetei
			
			// doar pentru argument:	
			_sufletJucator.potInvia = true;
			_sufletJucator.numarInvieri.text = SufletJoc.copie.nrInvieri.ToString();
			// The counter is highlighted at size 120 in white for 1.5 seconds, then returned to
			// size 80 in yellow.
			_sufletJucator.numarInvieri.fontSize = 120;
			_sufletJucator.numarInvieri.color = Color.white;	

			//control buton pentru reclama video
			if(!SufletJoc.copie.abilitateActivaEmily){
				butonAdVideo.gameObject.SetActive(false);
			}
			else if(_sufletJucator.potInvia && SufletJoc.copie.abilitateActivaEmily){
				butonAdVideo.gameObject.SetActive(false);			
			}
			
			//reset buton reclama - dupa 15 secunde
			Invoke("PutemOferiMaiMulteSnaseDeReclama", 15);
			
			_gJ.GetComponent<GUI_JUCATOR>().VladyArataInSus();
			Debug.Log("ARAT IN SUS");
			
			yield return new WaitForSeconds(1.5f);
			
			cadou.gameObject.SetActive(false);	

			//resetarea textului
			_sufletJucator.numarInvieri.fontSize = 80;
			_sufletJucator.numarInvieri.color = new Color32(255,206,0,255);
		}

		/// <summary>
		/// Called by name through Invoke, so renaming it means changing the string in OferaInviere
		/// too.
		/// </summary>
		private void PutemOferiMaiMulteSnaseDeReclama(){
			if(SufletJoc.copie.abilitateActivaEmily){
				butonAdVideo.gameObject.SetActive(true);
			}
		}

		private IEnumerator OferaMeniu(){
			// The delay is in whole seconds, default 1; the reward is 100 usturoi, and the message
			// starts with the same amount.
			yield return new WaitForSeconds(_intarziere);

			// modificam sufletul jocului , iar in meniu vom actualiza 
			SIS.DBManager.IncreaseFunds("usturoi", 100); // <--- adaugam recompensa
			SIS.ShopManager.ShowMessage("100 "+SufletJoc.copie.textUsturoiPrimit);

		}

		private IEnumerator OferaZilnic(){
			yield return new WaitForSeconds(_intarziere);
		}

		
	}
}
