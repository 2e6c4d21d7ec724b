using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Grants a timed power to the player: activation applies the effect, awards the score and disables
/// using another power, and OpresteSuperPuterea undoes it all after the duration and re-enables
/// powers.
/// </summary>
public class SuperPuteri : MonoBehaviour
{
    public enum TipPutere
    {
        Scut,
        Magnet,
        Dublaj,
        Fantoma,
        Vampirism,
        LuminaSfanta,
        /// <summary>
        /// Oprita has no case in Setup, ActiveazaSuperPutere or OpresteSuperPuterea, so passing it
        /// does nothing.
        /// </summary>
        Oprita
    }

    [Header("ATASAMENTE")]
    public TipPutere tipPutere;
    public string numeAtasament;
    public GameObject refPutere;
    public GameObject refEfectPutere;

    public GUI_JUCATOR _guiJucator;
    [HideInInspector]
    public int durataPutere = 4;
    public Int32 punctaj;


    [SpineAnimation("Setup", ""), Header("ANIMATII")]
    public string setupAnim;
    [NonSerialized]
    public Spine.Animation SetupAnim;

    void Awake()
    {
        if (_guiJucator == null)
        {
            _guiJucator = GameObject.Find("_GUI_JUCATOR").GetComponent<GUI_JUCATOR>();
        }
    }

    public void CacheSpineAnimations(Spine.SkeletonData data)
    {
        // Yields null when setupAnim is not in the skeleton data, so SetupAnim can be null after
        // this.
        SetupAnim = data.FindAnimation(setupAnim);
    }

    /// <summary>
    /// Maps a power name to its GUI index (Scut 0 through LuminaSfanta 5); the same indexes are
    /// passed to AfiseazaEfectSuperPutere and AscundeIconitaSuperPuteri for each power.
    /// </summary>
    public virtual void Setup(string numeSuperPutere)
    {
        if (!String.IsNullOrEmpty(numeSuperPutere))
        {
            // Any other name, including Oprita, leaves the GUI and indexSuperPutere untouched.
            switch (numeSuperPutere)
            {
                case "Scut":
                    _guiJucator.AfiseazaSuperPutere(0);
                    _guiJucator.indexSuperPutere = 0;
                    break;
                case "Magnet":
                    _guiJucator.AfiseazaSuperPutere(1);
                    _guiJucator.indexSuperPutere = 1;
                    break;
                case "Dublaj":
                    _guiJucator.AfiseazaSuperPutere(2);
                    _guiJucator.indexSuperPutere = 2;
                    break;
                case "Fantoma":
                    _guiJucator.AfiseazaSuperPutere(3);
                    _guiJucator.indexSuperPutere = 3;
                    break;
                case "Vampirism":
                    _guiJucator.AfiseazaSuperPutere(4);
                    _guiJucator.indexSuperPutere = 4;
                    break;
                case "LuminaSfanta":
                    _guiJucator.AfiseazaSuperPutere(5);
                    _guiJucator.indexSuperPutere = 5;
                    break;
            }
        }
    }

    /// <summary>
    /// Each case blocks further powers through potFolosiSuperPuterea, and only the matching
    /// coroutine sets it back, so a second activation before expiry starts a second timer.
    /// </summary>
    public void ActiveazaSuperPutere(TipPutere tipPutere)
    {
        SoundPalette.PlaySound("PUTERE_FOLOSESTE/Random", 1f, 1f, transform.position);

        // Each activation starts from the base: the bonuses below go into this local, so the
        // field stays the base (with durataPutere 4 and valAbilitateJack 3, every activation starts at 7).
        int durataPutere = this.durataPutere;
        if(SufletJoc.copie.abilitateActivaJack)
        {
            // Already included before the switch, so every case's duration below contains the
            // ability bonus.
            durataPutere = durataPutere + SufletJoc.copie.valAbilitateJack;
        }    

        switch (tipPutere)
        {
            // Scut duration example: durataPutere 4 plus durataScut 3 gives a 7-second shield,
            // held in a local so the field is not changed.
            case TipPutere.Scut:
                // Dezactivez puterea jucatorului
                GetComponent<GunmanController>().potFolosiSuperPuterea = false;
                // Calculez durata puterii
                int _durataPutereScut = durataPutere + SufletJoc.copie.durataScut;
                
                // La activarea puterii primesc si punctajul aferent
                SufletJoc.copie.PunctajCurent += punctaj;

                // Afisez efectul puterii
                _guiJucator.AfiseazaEfectSuperPutere(0);

                // Afisez bara de putere
                _guiJucator.baraPuteri.gameObject.SetActive(true);

                // Afisez timpul ramas pana e activa puterea
                _guiJucator.TimpPuteri(_durataPutereScut);

                // Activez puterea pentru jucator
                refPutere.gameObject.SetActive(true);
                
                // Sting colliderul de damage sa nu mai ia damage
                GetComponent<SufletJucator>().colliderDaune.gameObject.SetActive(false);

                // Schimb tag-urile deoarece jucatorul e invincibil atata timp cat are CC-ul activ
                GetComponent<SufletJucator>().tagInamic = String.Empty;
                // Empty tags stop any enemy, trap or projectile from matching, which keeps the
                // player invincible; the coroutine restores the three exact names.
                GetComponent<SufletJucator>().tagCapcana = String.Empty;
                GetComponent<SufletJucator>().tagProiectil = String.Empty;

                // Opresc puterea dupa scurgere de timp
                StartCoroutine(OpresteSuperPuterea("scut", _durataPutereScut));

                break;
            case TipPutere.Magnet:
                // Dezactivez puterea jucatorului
                GetComponent<GunmanController>().potFolosiSuperPuterea = false;
                // Calculez durata puteii
                int _durataPutereMagnet = durataPutere + SufletJoc.copie.durataMagnet;
                // Ofer puterea il jucatoru si ii ofer si efectele ei (fantele)
                refPutere.gameObject.SetActive(true);
                // Magnet turns on both objects and its coroutine turns both off again, so the pair
                // stays in step.
                refEfectPutere.gameObject.SetActive(true);

                // La activarea puterii primesc si punctajul aferent
                SufletJoc.copie.PunctajCurent += punctaj;

                // Afisez efectul puterii
                _guiJucator.AfiseazaEfectSuperPutere(1);

                // Afisez bara de power
                _guiJucator.baraPuteri.gameObject.SetActive(true);

                // Afisez timpul puterii
                _guiJucator.TimpPuteri(_durataPutereMagnet);

                StartCoroutine(OpresteSuperPuterea("magnet", _durataPutereMagnet));
                break;
            case TipPutere.Dublaj:
                // Dezactivez puterea jucatorului
                GetComponent<GunmanController>().potFolosiSuperPuterea = false;
                // Activez puterea jucatorului
                refPutere.gameObject.SetActive(true);
                // Bun. Acum dublez punctajul uwu
                SufletJoc.copie.dubleazaPunctaj = true;
                // La activarea puterii primesc si punctajul aferent
                SufletJoc.copie.PunctajCurent += punctaj;
                // Calculez durata puterii
                durataPutere = durataPutere + SufletJoc.copie.durataDublaj;

                // Afisez efectul puterii
                _guiJucator.AfiseazaEfectSuperPutere(2);

                // Afisez bara de putere
                _guiJucator.baraPuteri.gameObject.SetActive(true);

                // Afisez timpul puterii
                _guiJucator.TimpPuteri(durataPutere);

                // Opresc puterea dupa scurgere de timp
                StartCoroutine(OpresteSuperPuterea("dublaj", durataPutere));
                break;
            case TipPutere.Fantoma:
                // Dezactivez puterea jucatorului
                GetComponent<GunmanController>().potFolosiSuperPuterea = false;
                // Ofer durata Power-up
                int _durataPutereFantoma = durataPutere + SufletJoc.copie.durataFantoma;

                // La activarea puterii primesc si punctajul aferent
                SufletJoc.copie.PunctajCurent += punctaj;

                // Afisez efectul puterii
                _guiJucator.AfiseazaEfectSuperPutere(3);

                // Afisez bara de putere
                _guiJucator.baraPuteri.gameObject.SetActive(true);

                // Afisez timpul puterii
                _guiJucator.TimpPuteri(_durataPutereFantoma);

                // Spawnez power-up-ul pentru player
                refPutere.gameObject.SetActive(true);
                // The effect object is hidden while Fantoma runs; the coroutine turns it back on
                // afterwards, whatever its state was before.
                refEfectPutere.gameObject.SetActive(false);

                // Schimb tag-urile jucatorului si colliderul sa pot ocoli 
                gameObject.tag = "_Suflet_";

                // Sting colliderul de damage sa nu mai ia damage
                GetComponent<SufletJucator>().colliderDaune.gameObject.SetActive(false);
                // Jucatorul e invincibil atata timp cat e ex corporal
                GetComponent<SufletJucator>().tagInamic = String.Empty;
                GetComponent<SufletJucator>().tagCapcana = String.Empty;
                GetComponent<SufletJucator>().tagProiectil = String.Empty;

                // Opresc puterea dupa scurgere de timp
                StartCoroutine(OpresteSuperPuterea("fantoma", _durataPutereFantoma));
                break;
            case TipPutere.Vampirism:
                // Dezactivez puterea jucatorului
                GetComponent<GunmanController>().potFolosiSuperPuterea = false;
                // Modific durata puterii
                int _durataPutereVampirism = durataPutere + SufletJoc.copie.durataVampirism;

                // La activarea puterii primesc si punctajul aferent
                SufletJoc.copie.PunctajCurent += punctaj;

                // Afisez efectul puterii
                _guiJucator.AfiseazaEfectSuperPutere(4);

                // Afisez bara de putere
                _guiJucator.baraPuteri.gameObject.SetActive(true);

                // Afisez timpul puterii
                _guiJucator.TimpPuteri(_durataPutereVampirism);

                // Activez puterea pentru jucator
                refPutere.gameObject.SetActive(true);

                // Setez culoarea jucatorului
		        GetComponent<GunmanController>().skeletonAnimation.skeleton.SetColor(Color.cyan) ;
                
                // Opresc puterea dupa scurgere de timp
                StartCoroutine(OpresteSuperPuterea("vampirism", _durataPutereVampirism));
                break;
		    case TipPutere.LuminaSfanta:
                // Dezactivez puterea jucatorului
                GetComponent<GunmanController>().potFolosiSuperPuterea = false;
                // Activez puterea jucatorului
                refPutere.gameObject.SetActive(true);
                // La activarea puterii primesc si punctajul aferent
                SufletJoc.copie.PunctajCurent += punctaj;
                // Afisez efectul puterii
                _guiJucator.AfiseazaEfectSuperPutere(5);
                // Afisez bara de putere
                _guiJucator.baraPuteri.gameObject.SetActive(true);
                // Calculez durata puterii
                durataPutere = durataPutere + SufletJoc.copie.durataLuminaSf;
                // Afisez timpul puterii
                _guiJucator.TimpPuteri(durataPutere);

                // Opresc puterea dupa scurgere de timp
                StartCoroutine(OpresteSuperPuterea("luminasf", durataPutere));
               break;
        }
    }

    /// <summary>
    /// The key must be one of the lowercase strings passed by ActiveazaSuperPutere; any other
    /// string finishes at once without waiting or undoing anything.
    /// </summary>
    IEnumerator OpresteSuperPuterea(string superPutere, int _durataPutere)
    {
        switch (superPutere)
        {
            // WaitForSeconds uses scaled time, so pausing with timeScale 0 also freezes the
            // power's countdown.
            case "scut":
                // Astept durata puterii
                yield return new WaitForSeconds(_durataPutere);
                // Opresc puterea
                refPutere.gameObject.SetActive(false);
                // Scot iconita puterii
                GetComponent<GunmanController>().skeletonAnimation.skeleton.FindSlot(numeAtasament).Attachment = null;
                // Pornesc collider-ul de damage sa poata sa primeasca damage
                GetComponent<SufletJucator>().colliderDaune.gameObject.SetActive(true);
                // Activez tag-urile normale
                GetComponent<SufletJucator>().tagInamic = "Inamic";
                // These names must match the tags the player had before Scut or Fantoma blanked
                // them.
                GetComponent<SufletJucator>().tagCapcana = "Capcana";
                GetComponent<SufletJucator>().tagProiectil = "ProiectilInamic";
                // Opresc efectele puterii
                _guiJucator.AscundeIconitaSuperPuteri(0);
                // Activez puterea pentru jucator
	            GetComponent<GunmanController>().potFolosiSuperPuterea = true;
                break;
            case "magnet":
                // Astept durata puterii
                yield return new WaitForSeconds(_durataPutere);
                // Scot iconita puterii
                GetComponent<GunmanController>().skeletonAnimation.skeleton.FindSlot(numeAtasament).Attachment = null;
                // Scot efectul puterii si a efectului
                refPutere.gameObject.SetActive(false);
                // Both objects are turned off to mirror the Magnet activation.
                refEfectPutere.gameObject.SetActive(false);
                // Opresc efectele puterii
                _guiJucator.AscundeIconitaSuperPuteri(1);
                // Activez puterea pentru jucator
	            GetComponent<GunmanController>().potFolosiSuperPuterea = true;
                break;
            case "dublaj":
                // Astept durata puterii
                yield return new WaitForSeconds(_durataPutere);
                // Scot iconita puterii
                GetComponent<GunmanController>().skeletonAnimation.skeleton.FindSlot(numeAtasament).Attachment = null;  
                // Opresc puterea
                refPutere.gameObject.SetActive(false);
                // Opresc dublajul punctajului
                SufletJoc.copie.dubleazaPunctaj = false;
                // Cleared before re-enabling powers so later pickups stop counting double.
                _guiJucator.AscundeIconitaSuperPuteri(2);
                // Activez puterea pentru jucator
	            GetComponent<GunmanController>().potFolosiSuperPuterea = true;
                break;
            case "fantoma":
                // Astept durata puterii
                yield return new WaitForSeconds(_durataPutere);
                // Scot iconita puterii
                GetComponent<GunmanController>().skeletonAnimation.skeleton.FindSlot(numeAtasament).Attachment = null;  
                // Opresc efectele puterii
                refPutere.gameObject.SetActive(false);
                // Reversed relative to activation: the effect object is turned back on at the end
                // of Fantoma.
                refEfectPutere.gameObject.SetActive(true);
                // Schimb tag-urile jucatorului si colliderului sa poate lua damage din nou
                gameObject.tag = "Player";
                // Pornesc collider-ul de damage sa poata sa primeasca damage
                GetComponent<SufletJucator>().colliderDaune.gameObject.SetActive(true);
                // Same restore as Scut; a Scut ending during Fantoma makes the player vulnerable
                // early.
                GetComponent<SufletJucator>().tagInamic = "Inamic";
                GetComponent<SufletJucator>().tagCapcana = "Capcana";
                GetComponent<SufletJucator>().tagProiectil = "ProiectilInamic";
                // Opresc efectele puterii
                _guiJucator.AscundeIconitaSuperPuteri(3);
                // Activez puterea pentru jucator
	            GetComponent<GunmanController>().potFolosiSuperPuterea = true;
                break;
            case "vampirism":
                // Astept durata puterii
                yield return new WaitForSeconds(_durataPutere);  
                // Scot iconita puterii
                GetComponent<GunmanController>().skeletonAnimation.skeleton.FindSlot(numeAtasament).Attachment = null;  
                // Opresc puterea
                refPutere.gameObject.SetActive(false);
                // Resetez culoarea jucatorului
		        GetComponent<GunmanController>().skeletonAnimation.skeleton.SetColor(Color.white);
                // Opresc efectele puterii
                _guiJucator.AscundeIconitaSuperPuteri(4);
                // Activez puterea pentru jucator
	            GetComponent<GunmanController>().potFolosiSuperPuterea = true;
                break;
		case "luminasf":
                // Astept durata puterii
                yield return new WaitForSeconds(_durataPutere);
                // Scot iconita puterii
                GetComponent<GunmanController>().skeletonAnimation.skeleton.FindSlot(numeAtasament).Attachment = null;
                // Opresc puterea
                refPutere.gameObject.SetActive(false);
                // Opresc efectele puterii
                _guiJucator.AscundeIconitaSuperPuteri(5);
                // Activez puterea pentru jucator
	            GetComponent<GunmanController>().potFolosiSuperPuterea = true;
                break;
        }
    }

}
