/*
 * Drives a paged cinematic. One Image shows the sprite of elementePrezentare at index filaCurenta,
 * the left and right buttons move that index, and AfiseazaTextul swaps in the matching voice clip
 * and text object. The same index selects from sunetePagina, texteCinematics and efecteVisuale, so
 * each of those arrays needs at least one entry per page. FixedUpdate checks the index on every
 * physics step to replace the right button with Continue on the last page. Depending on
 * tipCinematic, the flow then opens a shop panel, hands off to an external trigger on skip, or
 * runs a character selection that is saved through SIS.DBManager before GATA_DE_JOC closes the
 * screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SistemPrezentare : MonoBehaviour
{
    // Aici sunt fisierele de cinematics 
    // Pentru Intro si Sfarsit sunt destul de multe

    [Header("FILE CINEMATICS")]
    public tipCinematic _tipCinematic;

    /// <summary>
    /// The only Image shown on screen; the Images in elementePrezentare are used just as a source
    /// of sprites.
    /// </summary>
    public Image imagineAfisata;

    public Image[] elementePrezentare;

    public Text[] texteCinematics;

    public AudioClip[] sunetePagina;

    public GameObject[] efecteVisuale;

    /// <summary>
    /// Zero-based page index shared by the sprite, sound, text and effect arrays.
    /// </summary>
    public int filaCurenta;

    [Header("BUTOANE SI SETARI")] 
    public Button butonStanga,
                    butonDreapta,
                    butonContinua;

    [Header("TUTORIAL MAGAZIN")]
    public GameObject panouMagazin;
    public GameObject ecranTutorial;

    [Header("TUTORIAL SELECTIE CARACTER")]
    public GameObject panouSelectieCaracter;
    public SelectiePersonaj _selectiePersonaj;
    public GameObject efectSelectie;
    public GameObject baiat,
                    fata;
    public GameObject[] butoaneSelectie;
    public Text titluEcranSelectie,
                    textPersonajAlesJack,
                    textPersonajAlesEmily;
    public Button butonGataDeJoc;
    /// <summary>
    /// When true, going past the last page opens character selection instead of ending on the
    /// Continue button.
    /// </summary>
    public bool contineCaracter;

    [Header("TUTORIAL CIMITIR")]
    public DeclansatorCinematic cinematicExtern;

    /// <summary>
    /// pagMin is never assigned and stays 0; pagMax is set in OnEnable to the last index of
    /// elementePrezentare.
    /// </summary>
    private int pagMin,
                pagMax;

    /// <summary>
    /// Chooses which branch AfiseazaTextul and SKIP_CINEMATICS take.
    /// </summary>
    [System.Serializable]public enum tipCinematic
    {
        intro, magazin, cimitir, final
    }

    #region METODE APELATE LA ACTIVAREA SCRIPTULUI 
    /// <summary>
    /// Runs on every enable. It shows the first sprite and the text, then computes pagMax; for
    /// example, 19 images give pagMax 18, the page on which the intro stops its audio.
    /// </summary>
    private void OnEnable()
    {
        imagineAfisata.gameObject.SetActive(true);
        butonDreapta.gameObject.SetActive(true);
        imagineAfisata.sprite = elementePrezentare[0].sprite;

        AfiseazaTextul();

        pagMax = elementePrezentare.Length - 1;

        butonStanga.gameObject.SetActive(false);
        butonContinua.gameObject.SetActive(false);

        // Three seconds after enabling, marks the shared game state as a tutorial; like all Invoke
        // calls, the target is found by name.
        Invoke("SeteazaCaSiTutorial", 3);
    }

    private void SeteazaCaSiTutorial()
    {
        SufletJoc.copie.acestaEsteUnTutorial = true;
    }
    #endregion

    #region METODE APELATE LA FIXED UPDATE
    /// <summary>
    /// Example with pagMax 18: when contineCaracter is false, reaching page 18 hides Right and
    /// shows Continue on every step. UrmatoareaImagine never pushes filaCurenta above pagMax, so
    /// the character panel is opened there directly rather than through the second branch.
    /// </summary>
    private void FixedUpdate()
    {
        /// <summary>
        /// Tutorialul pentru cinematics are butoane diferite pentru ultima pagina
        /// Daca e pagina cu numarul maxim se va afisa butonul Continua in loc de Dreapta
        /// Daca tutorialul are caracter, dupa ultima pagina se afiseaza ecranul de selectie caracter
        /// </summary>

        if (filaCurenta == pagMax && !contineCaracter)
        {
            butonDreapta.gameObject.SetActive(false);
            butonContinua.gameObject.SetActive(true);
        }
        else if (filaCurenta > pagMax && contineCaracter)
        {
            imagineAfisata.gameObject.SetActive(false);
            panouSelectieCaracter.gameObject.SetActive(true);
        }

        // On the first page, Left and Continue are hidden again on every step.
        if (filaCurenta == pagMin)
        {
            butonStanga.gameObject.SetActive(false);
            butonContinua.gameObject.SetActive(false);
        }
    }
    #endregion

    #region METODE APELATE LA PRESS DUPA CURSOR PE BUTOANE STANGA / DREPTA
    /// <summary>
    /// Gasim urmatoarea imagine apasand pe butonul dreapta
    /// </summary>
    public void UrmatoareaImagine()
    {
        // On the last page, without a character it re-shows the final sprite and stays put; with a
        // character it hides the image and opens selection. On any earlier page it advances by one
        // page.
        if (filaCurenta == pagMax && !contineCaracter)
        {
            filaCurenta = pagMax;
            imagineAfisata.sprite = elementePrezentare[pagMax].sprite;
        }
        else if (filaCurenta == pagMax && contineCaracter)
        {
            imagineAfisata.gameObject.SetActive(false);
            panouSelectieCaracter.gameObject.SetActive(true);
        }
        else if (filaCurenta < pagMax)
        {
            filaCurenta++;
            imagineAfisata.sprite = elementePrezentare[filaCurenta].sprite;
            butonStanga.gameObject.SetActive(true);
            butonContinua.gameObject.SetActive(false);
            AfiseazaTextul();
        }
    }

    /// <summary>
    /// Gasim imagina precedenta apasand pe butonul stanga
    /// </summary>
    public void PrecedentaImagine()
    {
        // At page 0 the index stays at 0, so pressing Left cannot go below the first page.
        if (filaCurenta == pagMin)
        {
            filaCurenta = 0;
            imagineAfisata.sprite = elementePrezentare[0].sprite;
        }
        else if (filaCurenta >= pagMin)
        {
            // For example, going from page 18 back to 17 shows Right again and hides the Continue
            // button that FixedUpdate had turned on at the last page.
            filaCurenta--;
            imagineAfisata.sprite = elementePrezentare[filaCurenta].sprite;
            butonDreapta.gameObject.SetActive(true);
            butonContinua.gameObject.SetActive(false);
            AfiseazaTextul();
        }
    }
    #endregion

    #region AFISEAZA TEXT CU VOICE-OVER DOAR PENTRU CINEMATICS
    /// <summary>
    /// Afisam textul corespunzator pagini
    /// </summary>
    public void AfiseazaTextul() 
    {
        // The clip is assigned on every page change; only the pages listed below skip playback.
        if (_tipCinematic == tipCinematic.intro)
        {
            // Implementez si sunetele la schimbarea paginii
            // Exista pagini in care nu vrem sa ne mai apara niciun voice-over
            // Pentru asta fac o verificare simpla
            GetComponent<AudioSource>().clip = sunetePagina[filaCurenta];

            // On pages 7, 13 and 14 the clip is assigned but Play is not called.
            if (filaCurenta == 7 || filaCurenta == 13 || filaCurenta == 14)
            {
            }
            else GetComponent<AudioSource>().Play();

            // Page 18 stops the AudioSource right after Play, so the final intro page is silent.
            if (filaCurenta == 18) // opreste voiceover-ul si muzica la ultima imagine                                                                         
            {
                GetComponent<AudioSource>().Stop();
            }

            // Setez de text

            for (int i = 0; i < texteCinematics.Length; i++)
            {
                // Hides every active text and then turns on the current page's text, so only
                // texteCinematics[filaCurenta] stays on.
                if (texteCinematics[i].gameObject.activeInHierarchy)
                {
                    texteCinematics[i].gameObject.SetActive(false);
                }

                texteCinematics[filaCurenta].gameObject.SetActive(true);
            }
        }

        if (_tipCinematic == tipCinematic.magazin)
        {
            GetComponent<AudioSource>().clip = sunetePagina[filaCurenta];

            // In the shop cinematic only page 1 is silent.
            if (filaCurenta == 1) // flag pentru oprirea sunetului la prima pagina
            {
            }
            else GetComponent<AudioSource>().Play();

            for (int i = 0; i < texteCinematics.Length; i++)
            {
                if (texteCinematics[i].gameObject.activeInHierarchy)
                {
                    texteCinematics[i].gameObject.SetActive(false);
                }

                texteCinematics[filaCurenta].gameObject.SetActive(true);
            }
        }

        if (_tipCinematic == tipCinematic.cimitir)
        {
            GetComponent<AudioSource>().clip = sunetePagina[filaCurenta];

            // In the cemetery cinematic, pages 1, 3 and 6 get no voice playback.
            if (filaCurenta == 1 || filaCurenta == 3 || filaCurenta == 6)
            {
            }
            else GetComponent<AudioSource>().Play();

            for (int i = 0; i < texteCinematics.Length; i++)
            {
                if (texteCinematics[i].gameObject.activeInHierarchy)
                {
                    texteCinematics[i].gameObject.SetActive(false);
                }

                texteCinematics[filaCurenta].gameObject.SetActive(true);
            }
        }

        // The ending cinematic plays a clip on every page with no exceptions.
        if (_tipCinematic == tipCinematic.final)
        {
            GetComponent<AudioSource>().clip = sunetePagina[filaCurenta];
            GetComponent<AudioSource>().Play();

            for (int i = 0; i < texteCinematics.Length; i++)
            {
                if (texteCinematics[i].gameObject.activeInHierarchy)
                {
                    texteCinematics[i].gameObject.SetActive(false);
                }

                texteCinematics[filaCurenta].gameObject.SetActive(true);
            }
        }


    }
    #endregion

    #region ACTIVEAZA FUM, GHOST, SANGE
    /// <summary>
    /// Uses the same hide-all-then-show-current pattern for the effect objects, skipping null
    /// entries during the hide step.
    /// </summary>
    public void ActiveazaEfecteVisuale()
    {
        for (int i = 0; i < efecteVisuale.Length; i++)
        {
            if (efecteVisuale[i] != null && efecteVisuale[i].gameObject.activeInHierarchy)
            {                
                    efecteVisuale[i].gameObject.SetActive(false);
            }

            // For example, with filaCurenta 2, effect 2 ends up active and every other non-null
            // effect ends up off.
            efecteVisuale[filaCurenta].gameObject.SetActive(true);
        }
    }
    #endregion

    #region METODE UTILITARE
    /// <summary>
    /// The shop type has no branch here, so skipping does nothing for it.
    /// </summary>
    public void SKIP_CINEMATICS()
    {
        if (_tipCinematic == tipCinematic.intro)
        {
            imagineAfisata.gameObject.SetActive(false);
            panouSelectieCaracter.gameObject.SetActive(true);
        }

        if (_tipCinematic == tipCinematic.cimitir)
        {
            // For the cemetery and ending types, control passes to cinematicExtern, which must be
            // assigned for those types.
            cinematicExtern.CinematicFinalizat();
        }

        if (_tipCinematic == tipCinematic.final) // la tutorialul de final
        {
            cinematicExtern.FINAL_DE_JOC();
        }
    }
    #endregion

    #region ECRAN MAGAZIN
    /// <summary>
    /// Hides all navigation and the page image so that only the shop panel is visible.
    /// </summary>
    public void AfisarePanouMagazin()
    {
        butonDreapta.gameObject.SetActive(false);
        butonStanga.gameObject.SetActive(false);
        butonDreapta.gameObject.SetActive(false);
        butonContinua.gameObject.SetActive(false);
        imagineAfisata.gameObject.SetActive(false);
        panouMagazin.gameObject.SetActive(true);
    }

    public void InchideMagazin() // ascunde panouMagazin si intra in joc
    {
        // Resets the page index and hides every text before resuming music and showing the
        // tutorial arrow and blocking screen from the TutorialJoc component on ecranTutorial.
        filaCurenta = 0;
        panouMagazin.gameObject.SetActive(false);
        butonContinua.gameObject.SetActive(false);
        butonStanga.gameObject.SetActive(false);
        butonDreapta.gameObject.SetActive(false);

        for (int i = 0; i < texteCinematics.Length; i++)
        {
            texteCinematics[i].gameObject.SetActive(false);
        }

        SufletJoc.copie.ReiaMuzica();

        ecranTutorial.GetComponent<TutorialEscapeFromTransylvania.TutorialJoc>().sageataArma.SetActive(true);
        ecranTutorial.GetComponent<TutorialEscapeFromTransylvania.TutorialJoc>().ecranBlocaj.SetActive(true);
    }
    #endregion

    #region SELECTIE CARACTER
    /// <summary>
    /// "baiat" selects "jack" and "fata" selects "emily" in SIS.DBManager, deselecting the other;
    /// any other string does nothing. Both figures and all selection buttons are hidden at once,
    /// and ActiveazaJucator brings the chosen one back.
    /// </summary>
    public void AlegeCaracterInceput(string _caracter)
    {
        switch (_caracter)
        {
            case "baiat":
                SIS.DBManager.SetToSelected("jack", true);
                SIS.DBManager.SetToDeselected("emily");
                StartCoroutine(ActiveazaJucator(_caracter));
                fata.SetActive(false);
                baiat.SetActive(false);

                for (int i = 0; i < butoaneSelectie.Length; i++)
                {
                    butoaneSelectie[i].SetActive(false);
                }

                break;

            case "fata":
                SIS.DBManager.SetToSelected("emily", true);
                SIS.DBManager.SetToDeselected("jack");
                StartCoroutine(ActiveazaJucator(_caracter));
                baiat.SetActive(false);
                fata.SetActive(false);

                for (int i = 0; i < butoaneSelectie.Length; i++)
                {
                    butoaneSelectie[i].SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Timeline: after 0.5 s it shows the chosen figure at a fixed position and swaps the title for
    /// that character's text; it toggles _selectiePersonaj back on 0.5 s later, then shows the
    /// ready button and effect 1 s after that, 2 s in total.
    /// </summary>
    private IEnumerator ActiveazaJucator(string _sex)
    {
        yield return new WaitForSeconds(.5f);
        if (_sex == "baiat")
        {
            baiat.SetActive(true);
            baiat.transform.localPosition = new Vector2(15, -343);
            titluEcranSelectie.gameObject.SetActive(false);
            textPersonajAlesJack.gameObject.SetActive(true);
            SufletJoc.copie.acestaEsteUnTutorial = true;
        }
        else if (_sex == "fata")
        {
            fata.SetActive(true);
            fata.transform.localPosition = new Vector2(05, -343);
            titluEcranSelectie.gameObject.SetActive(false);
            textPersonajAlesEmily.gameObject.SetActive(true);


            SufletJoc.copie.acestaEsteUnTutorial = true;
        }

        // Turning the object off first means the enable 0.5 s later happens even if it was already
        // active.
        if (_selectiePersonaj.gameObject.activeInHierarchy)
        {
            _selectiePersonaj.gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(.5f);
        _selectiePersonaj.gameObject.SetActive(true);

        yield return new WaitForSeconds(1f);
        butonGataDeJoc.gameObject.SetActive(true);
        efectSelectie.gameObject.SetActive(true);
    }

    /// <summary>
    /// Metoda se apeleaza atunci cand se apasa continua in ecranul de selectie caracter;
    /// </summary>
    public void GATA_DE_JOC()
    {
        // Disabling this object also halts its running coroutines and FixedUpdate; enabling it
        // again runs OnEnable.
        this.gameObject.SetActive(false);
    }
    #endregion
}
