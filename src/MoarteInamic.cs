using UnityEngine;
using System.Collections.Generic;

public class MoarteInamic : MonoBehaviour {

	//Obiecte Moarte Inamic
	public GameObject inamic;
	public GameObject efmUstoroi;
	public GameObject efmTopor;
	public GameObject efmSageti;
	public GameObject efmArgint;
	public GameObject efmFoc;
	public GameObject efmApa;
	[HideInInspector] public GameObject efectMoarteInamic;

	private Animator anim;



	public int punctaj = 10;          //Punctaj obtinut din omorarea Inamicului - monstrului


	void Awake()
	{
		anim = GetComponent<Animator> ();

	}


	void OnTriggerEnter2D(Collider2D e){

		if (e.gameObject.tag == "Proiectil") { 


			// The projectile's object name must match a case label exactly to choose a death
			// effect.
			string nameObject  = e.gameObject.name;                   

			// The 0.3 s delay lets the switch below pick the effect before EfectMoarte reads it.
			// Invoke finds the method by its name string, so renaming EfectMoarte needs this
			// string changed too.
			Invoke ("EfectMoarte", 0.3f);

			switch(nameObject) {

			case "trg_ust" :                            //Proiectil Ustoroi

				efectMoarteInamic = efmUstoroi;
				Debug.Log ("INAMIC OMORAT DE: " + efectMoarteInamic.name);

				break;

			case "trg_top":                           //Proiectil Topor
				efectMoarteInamic = efmTopor;
				Debug.Log ("INAMIC OMORAT DE: " + efectMoarteInamic.name);

				break;
			case "trg_sag":                          //Proiectil Sageti

				efectMoarteInamic = efmSageti;
				Debug.Log ("INAMIC OMORAT DE: " + efectMoarteInamic.name);

				break;
			case "trg_arg":                         //Proiectil Argint

				efectMoarteInamic = efmArgint;
				Debug.Log ("INAMIC OMORAT DE: " + efectMoarteInamic.name);

				break;
			case "trg_foc":                       //Proiectil Foc

				efectMoarteInamic = efmFoc;
				Debug.Log ("INAMIC OMORAT DE: " + efectMoarteInamic.name);

				break;
			case "trg_apa":                     //Proiectil Apa

				efectMoarteInamic = efmApa;
				Debug.Log ("INAMIC OMORAT DE: " + efectMoarteInamic.name);

				break;

			}//switch


			Debug.Log ("INAMIC OMORAT!");


		} else if (e.gameObject.tag == "PFantoma") { 

			//Corpul fantomatic
			inamic.GetComponent<BoxCollider2D> ().enabled = false;  

			// Disabling the collider first stops further trigger contacts during the one-second
			// delay.
			Invoke("OmoaraInamicDistanta",1f);

		}else if (e.gameObject.tag == "LuminaSfanta") { 

			Invoke("OmoaraInamicDistanta",0.35f);

		}//else if 


	}//OnTriggerEnter2D



	//Activez efectul mortii inamicului
	public void EfectMoarte()
	{

		//Objectul se activeaza din poolul cu Particule Cartoon FX
		GameObject efect = CFX_SpawnSystem.GetNextObject( efectMoarteInamic , true);  				    					
		efect.transform.position = gameObject.transform.position;

		Destroy(inamic);

	}//EfectMoarte



	public void OmoaraInamicDistanta()
	{

		//Moarte Inamic cu efect
		//Objectul se activeaza din poolul cu Particule Cartoon FX
		// The ghost and the holy light choose no effect: the bat is only taken away.
		if (efectMoarteInamic != null) {
			GameObject efect = CFX_SpawnSystem.GetNextObject( efectMoarteInamic , true);  				    					
			efect.transform.position = gameObject.transform.position;
		}

		// The enemy is deactivated here rather than destroyed.
		inamic.gameObject.SetActive (false);




	}//OmoaraInamicDistanta



	 void OnDestroy() {

		SufletJoc.copie.InamiciCurent++;


		//Posibilitate punctaj dublu oferit - 1
		if  (SufletJoc.copie.dubleazaPunctaj) {

			SufletJoc.copie.PunctajCurent += punctaj * 2;
			Debug.Log ("Punctaj dublu oferit ptr. moarte Inamic!");    

		}//if Posibilitate dublare Punctaj


		//Posibilitate punctaj dublu oferit - 2
		if (!SufletJoc.copie.dubleazaPunctaj) {

			SufletJoc.copie.PunctajCurent += punctaj;
			Debug.Log ("Punctaj simplu oferit ptr. moarte Inamic!");    

		}//if Posibilitate dublare Punctaj




	}//OnDestroy



}//MoarteInamic
