/*
 * Keeps the camera at a fixed height and depth, following the player's x with an offset. On start
 * it turns on the background effect that matches the current level group and turns the other three
 * off. ActiveazaGUI shows the assigned GUI object, or logs a warning when none is set.
 */
using UnityEngine;

public class CameraJucator : MonoBehaviour {
    Camera cameraP;
    public GameObject gui;
    public Transform jucator;

    [Header("EFECTE FUNDAL")]
    public GameObject efxPrestabilit;
    public GameObject efxPadure;
    public GameObject efxLac;
    public GameObject efxPorumb;
    public float compesatieX = 7f;

    void Awake (){
        cameraP = Camera.main;
    }

    void Start()
    {
        SeteazaEfectFundal();
    }

    void Update()
    {
        // Only x follows the player. With compesatieX 7 and the player at x 10, the camera sits at
        // (17, 4, -30) every frame.
        transform.position = new Vector3(jucator.position.x + compesatieX, 4, -30);
    }

    public void ActiveazaGUI()
    {
        if (gui != null)
        {
            gui.gameObject.SetActive(true);
        } else if (gui == null)
        {
            Debug.LogWarning("Ups, ai uitat sa atasezi, GUI-ul in SCRIPT");
            return;
        }
    }

    void SeteazaEfectFundal()
    {
        // The group name chooses one of four effects, and any other name selects efxPrestabilit.
        // Every branch touches all four effect objects, so each must be assigned. The others are
        // turned off only when at least one of them is active.
        if (MadLevelManager.MadLevel.currentGroupName == "The Black Forest")
        {
            efxPadure.SetActive(true);
            if (efxLac.activeInHierarchy || efxPorumb.activeInHierarchy || efxPrestabilit.activeInHierarchy)
            {
                efxPrestabilit.SetActive(false);
                efxLac.SetActive(false);
                efxPorumb.SetActive(false);
            }
        }
        else if (MadLevelManager.MadLevel.currentGroupName == "The Red Lake")
        {
            efxLac.SetActive(true);
            if (efxPadure.activeInHierarchy || efxPorumb.activeInHierarchy || efxPrestabilit.activeInHierarchy)
            {
                efxPrestabilit.SetActive(false);
                efxPadure.SetActive(false);
                efxPorumb.SetActive(false);
            }
        }
        else if (MadLevelManager.MadLevel.currentGroupName == "The Cornfield")
        {
            efxPorumb.SetActive(true);
            if (efxPadure.activeInHierarchy || efxLac.activeInHierarchy || efxPrestabilit.activeInHierarchy)
            {
                efxPrestabilit.SetActive(false);
                efxPadure.SetActive(false);
                efxLac.SetActive(false);
            }
        }
        else
        {
            efxPrestabilit.SetActive(true);
            if (efxPadure.activeInHierarchy || efxLac.activeInHierarchy || efxPorumb.activeInHierarchy)
            {
                efxPorumb.SetActive(false);
                efxPadure.SetActive(false);
                efxLac.SetActive(false);
            }
        }
    }
}
