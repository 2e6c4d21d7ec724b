/*
 * Collects a page when the player's collider touches it. It adds to the page count and score,
 * plays a pickup sound, shows the matching page in the GUI and then removes the page object.
 */
using UnityEngine;



public class ColectionarePagini : MonoBehaviour
{
	[Header (
			"NUMAR & IMAGINI PTR. PAGINI")]
		public GUI_JUCATOR gui;
		public int punctajPagina = 100;

	void Start ()
	{
		if (gui == null) {
				gui = GameObject.Find ("_GUI_JUCATOR").GetComponent<GUI_JUCATOR> ();
		}
	}

	void OnTriggerEnter2D (Collider2D o)
	{
		if (o.gameObject.name == "ColliderJucator") {
				if (SufletJoc.copie != null) {
						SufletJoc.copie.paginiCurente++;
				}
				SoundPalette.PlaySound ("GUI/pagina_pickup");

				// With dubleazaPunctaj set, the default 100 points become 200.
				if (SufletJoc.copie.dubleazaPunctaj) {
						SufletJoc.copie.PunctajCurent += punctajPagina * 2;
				} else {
						SufletJoc.copie.PunctajCurent += punctajPagina;
				}

				//GASESTE PAGINILE IN ORDINE FIRESC
			if(SufletJoc.copie.paginiCurente == 1)
            {
				gui.AfiseazaPaginiGasite (1);
				Destroy (gameObject);
            }

			if (SufletJoc.copie.paginiCurente == 2)
                {
				gui.AfiseazaPaginiGasite (2);
				Destroy (gameObject);
                }

			if (SufletJoc.copie.paginiCurente == 3)
                {
				gui.AfiseazaPaginiGasite (3);
				Destroy (gameObject);
                }
                
			}
		}
	}
