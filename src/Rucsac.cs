using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Backpack panel that freezes play while the player switches weapons and restores controls on
/// close.
/// </summary>
public class Rucsac : MonoBehaviour
{
    public GameObject panouRucsac;
    public Camera cameraControl;
    public GUI_JUCATOR _guiJucator;
    private int numarProiectile = 0;
    InControl.TouchManager butoaneControl;//<- referinta spre evenimentul de Touch al joc-ului
    private int durataBaraPuteri = 0;

    void OnEnable()
    {
        // The panel reference always points at this object, overriding any value set in the
        // inspector.
        panouRucsac = gameObject;
        if (cameraControl == null)
        {
            cameraControl = GameObject.Find("InControl").GetComponent<Camera>();
        }

        if (_guiJucator == null)
        {
            _guiJucator = GameObject.Find("_GUI_JUCATOR").GetComponent<GUI_JUCATOR>();
        }
        
        //Aici preluam arma pe care jucatorul o foloseste la moemntul respectiv;
        int armaActuala = PlayerPrefs.GetInt("armaActuala");
        // An int's string form is never empty, so this branch never runs; a missing key already
        // reads as 0.
        if (System.String.IsNullOrEmpty(armaActuala.ToString()))
        {
            armaActuala = 0;
        }
        
        //Preluam in _guiJucator scriptul in care se afla toate functiile de care am avea nevoie pentru a selecta si schimba armele
        _guiJucator.InteractiunePanouArme(armaActuala);
        // The touch manager is reached through the Pauza component on the player GUI, which must
        // exist before this runs.
        butoaneControl = _guiJucator.GetComponent<Pauza>().Incotrol.GetComponent<InControl.TouchManager>();
        durataBaraPuteri = _guiJucator.baraPuteri.valueCurrent;
    }

    public void DeschideRucsac()
    {
        //Opreste jocul pentru cat timp ruscsacul este deschis
        Time.timeScale = 0;
        SufletJoc.copie.PauzaMuzica();
        panouRucsac.gameObject.SetActive(true);//Activeaza obiectul _MENIURUCSAC in care avem evenimentele de schimbare a armelor
        cameraControl.enabled = false;//Dezactivam camera joc-ului
        butoaneControl.enabled = false;//Dezactivam evenimentul de Touch al jocului
        _guiJucator.baraPuteri.gameObject.SetActive(false);
        _guiJucator.GetComponent<Pauza>().esteJucatorulInGamePlay = false;
        _guiJucator.ActualizeazaTextNumarProiectile();
        _guiJucator.InteractiunePanouArme(PlayerPrefs.GetInt("armaActuala"));
    }

    public void InchideRucsac()
    {
            // The panel is hidden before input is restored, so no touch reaches gameplay while the
            // panel is still visible.
            DezactiveazaRucsac();
            butoaneControl.enabled = true;
            cameraControl.enabled = true;
            _guiJucator.baraPuteri.gameObject.SetActive(true);
            // Marks the player as back in gameplay so the pause logic treats play as active again.
            _guiJucator.GetComponent<Pauza>().esteJucatorulInGamePlay = true;
}

    private void DezactiveazaRucsac()
    {
        panouRucsac.gameObject.SetActive(false);
        _guiJucator.RevinoInJoc();
    }
}
