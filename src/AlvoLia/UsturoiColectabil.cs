/*
 * A collectible that reacts to two trigger contacts, both matched by GameObject name. A collider
 * named ColliderJucator collects it: punctaj is added to the shared SufletJoc.copie score,
 * UsturoiCurent grows, and the object destroys itself. A collider named _MAGNET makes its
 * Rigidbody2D non-kinematic so physics can move it.
 */
using UnityEngine;

namespace AlvoLia
{
    [RequireComponent(typeof(Collider2D))]
    public class UsturoiColectabil : MonoBehaviour
    {

        public GUI_JUCATOR _guiJucator;

        public int punctaj = 10;

        void OnEnable()
        {
            // Ma asigur ca partea de GUI e atribuita in scena
            if (_guiJucator == null)
            {
                _guiJucator = GameObject.Find("_GUI_JUCATOR").GetComponent<GUI_JUCATOR>();
            }
        }

        void OnTriggerEnter2D(Collider2D o)
        {
            if (o.gameObject.name == "ColliderJucator")
            {
                ColecteazaUsturoiul();
            }
            else if (o.gameObject.name == "_MAGNET")
            {
                // Asigur faptul ca s-a mutat spre magnet
                GetComponent<Rigidbody2D>().isKinematic = false;
            }
        }

        void ColecteazaUsturoiul()
        {
            if (SufletJoc.copie != null)
            {
                // Aplic efectul text
                _guiJucator.AplicaEfectText();

                // Sunet de coliectare
                SoundPalette.PlaySound("COLECTARI/snd_c_usturoi");

                // With dubleazaPunctaj set, the default punctaj of 10 adds 20 to PunctajCurent and
                // UsturoiCurent rises by 2; otherwise it adds 10 and 1.
                if (SufletJoc.copie.dubleazaPunctaj)
                {
                    // Multiplic punctajul
                    SufletJoc.copie.PunctajCurent += punctaj * 2;
                    SufletJoc.copie.UsturoiCurent++;
                    SufletJoc.copie.UsturoiCurent++;
                }
                else
                {
                    // Normal punctaj
                    SufletJoc.copie.PunctajCurent += punctaj;
                    // Incrementez colectabilele
	                SufletJoc.copie.UsturoiCurent++;
                }
            }
            else
            {
                Debug.LogError("EROARE: SUFLET_JOC NU A FOST INITIAT!", this);
            }
            // The object is destroyed even when SufletJoc.copie is missing and nothing was
            // counted.
            Destroy(gameObject);
        }
    }
}
