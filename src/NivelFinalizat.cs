/*
 * Ends a level the first time the player enters this trigger. It plays a cheer, disables the
 * camera's CameraJucator and steps the music volume. It then records stars and completion in
 * MadLevelProfile from the pages collected and adds the run's totals to PlayerPrefs. A coroutine
 * then plays a pointing animation whose completion picks a looping mood from the score, and later
 * swaps the play GUIs for the end GUI.
 */
using System.Collections;
using System.Collections.Generic;
using AlvoLia;
using MadLevelManager;
using Spine;
using UnityEngine;

public class NivelFinalizat : MonoBehaviour
{
    public GameObject Jucator;

    public AudioClip sunetFelicitari;

    [Header("SCHIB DE GUI-URI")]
    public GameObject _guiJucator;
    public GameObject _guiFinal;
    public GameObject _guiControl;

    [Header("ANIMATII VLAD")]
    public SkeletonAnimation _Vlady;
    [SpineAnimation]
    public string animatieArataSpreStanga;
    [SpineAnimation]
    public string animatieSuparat;
    [SpineAnimation]
    public string animatieNeutru;
    [SpineAnimation]
    public string animatieFericit;

    public GameObject cameraP;

    /// <summary>
    /// Latches after the first qualifying entry, so the end sequence, stars and totals run once per
    /// instance.
    /// </summary>
    private bool nivelTerminat;

    void OnTriggerEnter2D(Collider2D obiect)
    {
        // The player can touch this through several colliders, so any of these names or tags
        // counts, and only the first of them ends the level.
        if (!nivelTerminat && (obiect.gameObject.tag == "Player" || obiect.name == "ColliderDaune" || obiect.name == "_Jucator" ||
            obiect.name == "ColliderJucator" || obiect.tag == "_Suflet_"))
        {
            nivelTerminat = true;
            GetComponent<AudioSource>().PlayOneShot(sunetFelicitari, .9f);

            StartCoroutine(TrageManivelaVlady());
            cameraP.GetComponent<CameraJucator>().enabled = false;

            // Volume is set relative to volum each time, not lowered cumulatively: with volum 1 it
            // becomes 0.8 here, 0.85 after 0.3 s and 0.9 when the end GUI appears. Each step is
            // skipped when volum is 0.
            if (SufletJoc.copie.volum != 0)
            {
                SufletJoc.copie.GetComponent<AudioSource>().volume = SufletJoc.copie.volum - .2f;
            }

            // The page blocks add up: with 2 pages the first two blocks run, setting star_1 and
            // star_2 but not star_3. With 0 or fewer pages the level is locked and marked not
            // completed. Stars are only ever set to true here.
            if (SufletJoc.copie.paginiCurente <= 0)
            {
                MadLevelProfile.SetLevelLocked(MadLevel.currentLevelName, true);
                MadLevelProfile.SetLevelCompleted(MadLevel.currentLevelName, false);
            }

            if (SufletJoc.copie.paginiCurente >= 1)
            {
                MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", true);
                MadLevelProfile.SetLevelLocked(MadLevel.currentLevelName, false);
                MadLevelProfile.SetLevelCompleted(MadLevel.currentLevelName, true);
            }

            if (SufletJoc.copie.paginiCurente >= 2)
            {
                MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", true);
                MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_2", true);
                MadLevelProfile.SetLevelLocked(MadLevel.currentLevelName, false);
                MadLevelProfile.SetLevelCompleted(MadLevel.currentLevelName, true);
            }

            if (SufletJoc.copie.paginiCurente >= 3)
            {
                MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", true);
                MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_2", true);
                MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_3", true);
                MadLevelProfile.SetLevelLocked(MadLevel.currentLevelName, false);
                MadLevelProfile.SetLevelCompleted(MadLevel.currentLevelName, true);
            }

            // These are added, not assigned, once per level exit.
            PlayerPrefs.SetInt("UsturoiTotal", PlayerPrefs.GetInt("UsturoiTotal", 0) + SufletJoc.copie.UsturoiCurent);
            PlayerPrefs.SetInt("PaginiTotal", PlayerPrefs.GetInt("PaginiTotal", 0) + SufletJoc.copie.paginiCurente);
            PlayerPrefs.SetInt("InamiciTotal", PlayerPrefs.GetInt("InamiciTotal", 0) + SufletJoc.copie.InamiciCurent);
            PlayerPrefs.SetInt("PunctajTotal", PlayerPrefs.GetInt("PunctajTotal", 0) + SufletJoc.copie.PunctajCurent);
            PlayerPrefs.SetFloat("TimpJocTotal",
                PlayerPrefs.GetFloat("TimpJocTotal", 0) + SufletJoc.copie.CeasCurent);
        }
    }

    IEnumerator TrageManivelaVlady()

    {
        yield return new WaitForSeconds(.3f);
        // The Complete handler runs when this non-looping animation ends and replaces it on track
        // 1 with a looping mood animation.
        _Vlady.state.SetAnimation(1, animatieArataSpreStanga, false).Complete += ComportamentVladyinFunctieDeRezultate;

        _Vlady.timeScale = 1f;
        _Vlady.loop = false;

        // Started after the 0.3 s wait, so the end GUI appears about 3.3 s after the trigger.
        StartCoroutine(SchimbaGuiri());

        if (SufletJoc.copie.volum != 0)
        {
            SufletJoc.copie.GetComponent<AudioSource>().volume = SufletJoc.copie.volum - .15f;
        }
    }

    void ComportamentVladyinFunctieDeRezultate(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        // The checks run in order, and later matches overwrite earlier ones: below 1000 gives
        // animatieSuparat, 1000 to 4999 gives animatieNeutru, and 5000 or more gives
        // animatieFericit. A score of 3500 passes the 1000 and 3000 checks and ends on
        // animatieNeutru.
        if (SufletJoc.copie.PunctajCurent < 1000)
        {
            _Vlady.state.SetAnimation(1, animatieSuparat, true);
        }

        if (SufletJoc.copie.PunctajCurent >= 1000)
        {
            _Vlady.state.SetAnimation(1, animatieNeutru, true);
        }

        if (SufletJoc.copie.PunctajCurent >= 3000)
        {
            _Vlady.state.SetAnimation(1, animatieNeutru, true);
        }

        if (SufletJoc.copie.PunctajCurent >= 5000)
        {
            _Vlady.state.SetAnimation(1, animatieFericit, true);
        }
    }

    IEnumerator SchimbaGuiri()
    {
        // Both waits use scaled time. The play and control GUIs are hidden 2 s in, and the end GUI
        // appears 1 s after that.
        yield return new WaitForSeconds(2f);
        _guiJucator.gameObject.SetActive(false);
        _guiControl.gameObject.SetActive(false);

        yield return new WaitForSeconds(1f);

        _guiFinal.gameObject.SetActive(true);
        SoundPalette.PlaySound("GUI/snd_slide");

        if (SufletJoc.copie.volum != 0)
        {
            SufletJoc.copie.GetComponent<AudioSource>().volume = SufletJoc.copie.volum - .1f;
        }
    }

    public void ShareVideo()
    {
        Everyplay.ShowSharingModal();
    }

    void OnTriggerExit2D(Collider2D obiect)
    {
        // Only the Player tag counts on exit, unlike the wider set of names accepted on entry; the
        // player's vitezaX is set to 0.
        if (obiect.gameObject.tag == "Player")
        {
            Jucator.GetComponent<GunmanInput>().vitezaX = 0f;
        }
    }

    /// <summary>
    /// Each check writes its unlock string only while the current level is that named level and the
    /// profile still marks it locked.
    /// </summary>
    void DeblocheazaPersonaje()
    {
        if (MadLevelProfile.IsLevelLocked("The Castle 6") && MadLevel.currentLevelName == "The Castle 6")
        {
            PlayerPrefs.SetString("InamicMoroi", "MoroiDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Dungeon 12") && MadLevel.currentLevelName == "The Dungeon 12")
        {
            PlayerPrefs.SetString("InamicOgre", "OgreDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Cave 18") && MadLevel.currentLevelName == "The Cave 18")
        {
            PlayerPrefs.SetString("InamicOak", "OakDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Black Forest 24") && MadLevel.currentLevelName == "The Black Forest 24")
        {
            PlayerPrefs.SetString("InamicStrigoi", "StrigoiDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Bloody Lake 30") && MadLevel.currentLevelName == "The Bloody Lake 30")
        {
            PlayerPrefs.SetString("InamicScarecrow", "ScarecrowDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Cornfield 36") && MadLevel.currentLevelName == "The Cornfield 36")
        {
            PlayerPrefs.SetString("InamicVarcolac", "VarcolacDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Village 42") && MadLevel.currentLevelName == "The Village 42")
        {
            PlayerPrefs.SetString("InamicSolomonari", "SolomonarDeblocat");
        }

        if (MadLevelProfile.IsLevelLocked("The Graveyard 48") && MadLevel.currentLevelName == "The Graveyard 48")
        {
            PlayerPrefs.SetString("InamicDemon", "DemonDeblocat");
        }
    }
}
