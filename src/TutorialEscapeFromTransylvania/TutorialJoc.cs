/*
 * Runs the in-level tutorial step by step. TipTutorial takes a step name, and after a short delay
 * AfiseazaTutorial turns on the tutorial canvas input, turns off the control camera, shows the
 * matching panel and has the guide point at it. The player then confirms through one of the
 * ACTIVEAZA_BTN_* methods or AM_INTELES, which hides the panel and guide, restarts running through
 * GunmanInput and turns the touch buttons and camera back on. Start hides every action button and
 * limits the player to one jump; the saltDublu step raises that to two. The salt and magazin steps
 * hand out one-time rewards guarded by PlayerPrefs flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace TutorialEscapeFromTransylvania {
	public class TutorialJoc : MonoBehaviour {

		public GameObject jucator;
		public Image imagineBG;

		[Header ("ANIMATII")]
		public SkeletonAnimation vlady;
		[SpineAnimation ("arata")]
		public string animArataDreapta;
		[SpineAnimation ("arata")]
		public string animArataStanga;
		[SpineAnimation ("arata")]
		public string animArataSus;
		/// <summary>
		/// These fixed animation names are used for vladyArme, while vlady uses the
		/// inspector-chosen ones above.
		/// </summary>
		static string animatieInSus = "arata sus";
		static string animatieInDreapta = "arata dreapta";

		[Header ("BUTOANE")]
		public Camera cameraControl;
		public GameObject butonSalt;
		public GameObject butonSlide;
		public GameObject butonFoc;
		[Header ("PANOURI")]
		public GameObject panouSalt;
		public GameObject panouSaltDublu;
		public GameObject panouSlide;
		public GameObject panouFoc;
		public GameObject cinematicMagazin;
		[Header ("ARME & PUTERI TUTORIAL")]
		public GameObject sageataArma;
		public GameObject sageataPutere;
		public GameObject ecranBlocaj;
		public SkeletonAnimation vladyArme;
		[Header ("FINAL TUTORIAL")]
		public GameObject mesajVlady;
		public GameObject vladyFinal;
		public GameObject btnOK;
		public GameObject btnAcasa;
		public GameObject btnRestart;
		public GameObject btnSelectieNivele;
		string UsturoiOferitInceput;

		void Start () {
			butonSalt.gameObject.SetActive (false);
			butonSlide.gameObject.SetActive (false);
			butonFoc.gameObject.SetActive (false);
			imagineBG.gameObject.SetActive (false);
			// The raycaster stays off until a panel appears, so the tutorial canvas takes no
			// touches in between.
			GetComponent <GraphicRaycaster> ().enabled = false;
			jucator.GetComponent <GunmanController> ().maxJumps = 1;
			UsturoiOferitInceput = PlayerPrefs.GetString ("UsturoiInceput");
			// After 0.3 s this sets SufletJoc.durataVampirism to 2 for the tutorial.
			Invoke ("SetariPrestabiliteTutrial", 0.3f);
		}

		public void TipTutorial (string tipTut) {
			StartCoroutine (AfiseazaTutorial (tipTut));
		}

		public IEnumerator AfiseazaTutorial (string _tt) {
			// Because of this short wait, the step runs slightly after TipTutorial returns rather
			// than within the call.
			yield return new WaitForSeconds (0.02f);
			switch (_tt) {
			case "salt":
				GetComponent <GraphicRaycaster> ().enabled = true;
				cameraControl.enabled = false;
				panouSalt.gameObject.SetActive (true);
				imagineBG.gameObject.SetActive (true);
				ApareVlady ();
				vlady.AnimationName = animArataDreapta;
				/// oferirea invierilor pentru a incepe alergarea
				string _invieriOferite = PlayerPrefs.GetString ("InvieriOferite");
				// Five invieri are granted only the first time; once the InvieriOferite flag is
				// set, later runs add 0.
				if (string.IsNullOrEmpty (_invieriOferite)) {
					SIS.DBManager.IncrementPlayerData ("invieri", 5);
					PlayerPrefs.SetString ("InvieriOferite", "oferite");
				} else {
					SIS.DBManager.IncrementPlayerData ("invieri", 0);
				}
				break;
			case "saltDublu":
				GetComponent <GraphicRaycaster> ().enabled = true;
				cameraControl.enabled = false;
				panouSaltDublu.gameObject.SetActive (true);
				imagineBG.gameObject.SetActive (true);
				ApareVlady ();
				vlady.AnimationName = animArataDreapta;
				// From this step on, the player can double jump.
				jucator.GetComponent <GunmanController> ().maxJumps = 2;
				break;
			case "slide":
				GetComponent <GraphicRaycaster> ().enabled = true;
				cameraControl.enabled = false;
				panouSlide.gameObject.SetActive (true);
				imagineBG.gameObject.SetActive (true);
				ApareVlady ();
				vlady.AnimationName = animArataDreapta;
				break;
			case "foc":
				GetComponent <GraphicRaycaster> ().enabled = true;
				cameraControl.enabled = false;
				SufletJoc.copie.acestaEsteUnTutorial = true;
				// With the salt and slide touch controls turned off, only firing stays usable
				// until AM_INTELES turns them back on.
				butonSalt.GetComponent <InControl.TouchButtonControl> ().enabled = false;
				butonSlide.GetComponent <InControl.TouchButtonControl> ().enabled = false;
				panouFoc.gameObject.SetActive (true);
				imagineBG.gameObject.SetActive (true);
				ApareVlady ();
				vlady.AnimationName = animArataStanga;
				break;
			case "magazin":
				GetComponent <GraphicRaycaster> ().enabled = true;
				cameraControl.enabled = false;
				// The 200 usturoi are granted once, guarded by the UsturoiInceput value read in
				// Start.
				if (string.IsNullOrEmpty (UsturoiOferitInceput)) {
					SIS.DBManager.IncreaseFunds ("usturoi", 200);
					PlayerPrefs.SetString ("UsturoiInceput", "oferit");
				} else {
					Debug.Log ("Usturoi ofeit deja!");
				}
				/// am efectuat actualizarea inventarului pentru afisarea imediata in magazin
				SufletJoc.copie.ActualizareInventar ();

				cinematicMagazin.gameObject.SetActive (true);
				SufletJoc.copie.acestaEsteUnTutorial = true;
				SufletJoc.copie.PauzaMuzica ();

				vladyArme.transform.position = new Vector2 (211.31f, 0.43f);
				vladyArme.AnimationName = animatieInSus;

				butonSalt.GetComponent <InControl.TouchButtonControl> ().enabled = false;
				butonSlide.GetComponent <InControl.TouchButtonControl> ().enabled = false;
				break;
			case "putere":
				// Unlike the other steps, putere leaves the raycaster and control camera as they
				// are and only shows an arrow.
				sageataPutere.SetActive (true);
				butonSalt.GetComponent <InControl.TouchButtonControl> ().enabled = false;
				butonSlide.GetComponent <InControl.TouchButtonControl> ().enabled = false;
				SufletJoc.copie.acestaEsteUnTutorial = true;
				SufletJoc.copie.PauzaMuzica ();
				vladyArme.AnimationName = animatieInDreapta;
				break;
			}
		}

		void ApareVlady () {
			vlady.gameObject.SetActive (true);
		}
		
		public void ACTIVEAZA_BTN_SALT () {
			butonSalt.gameObject.SetActive (true);
			AM_INTELES ();
		}
		public void ACTIVEAZA_BTN_SLIDE () {
			butonSlide.gameObject.SetActive (true);
			AM_INTELES ();
		}
		public void ACTIVEAZA_BTN_FOC () {
			butonFoc.gameObject.SetActive (true);
			// Both other activators call AM_INTELES, so it runs twice: the first pass closes the
			// open panel, and the second finds none and calls IncepeAlergarea and the re-enabling
			// again. The guide is set to idle after it has already been hidden.
			ACTIVEAZA_BTN_SALT ();
			ACTIVEAZA_BTN_SLIDE ();
			vlady.AnimationName = "idle";

		}

		public void AM_INTELES () {
			vlady.gameObject.SetActive (false);
			imagineBG.gameObject.SetActive (false);
			// Only the first active panel in this order is closed, so one panel is expected to be
			// open at a time.
			if (panouSalt.gameObject.activeInHierarchy) {
				panouSalt.gameObject.SetActive (false);
			} else if (panouSaltDublu.gameObject.activeInHierarchy) {
				panouSaltDublu.gameObject.SetActive (false);
			} else if (panouSlide.gameObject.activeInHierarchy) {
				panouSlide.gameObject.SetActive (false);
			} else if (panouFoc.gameObject.activeInHierarchy) {
				panouFoc.gameObject.SetActive (false);
			}
			// Undoes what AfiseazaTutorial changed: the raycaster goes off, and the salt and slide
			// touch controls and the camera come back on.
			jucator.GetComponent <GunmanInput> ().IncepeAlergarea ();
			GetComponent <GraphicRaycaster> ().enabled = false;
			butonSalt.GetComponent <InControl.TouchButtonControl> ().enabled = true;
			butonSlide.GetComponent <InControl.TouchButtonControl> ().enabled = true;
			cameraControl.enabled = true;
		}

		void SetariPrestabiliteTutrial () {
			SufletJoc.copie.durataVampirism = 2;
		}
		
		public void VladyArataDreaptaDupaArme () {
			// The putere step also uses this point-right animation.
			vladyArme.AnimationName = animatieInDreapta;
		}
	}
}
