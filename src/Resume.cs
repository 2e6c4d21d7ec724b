using UnityEngine;
using UnityEngine.UI;

public class Resume : MonoBehaviour
{
    //Referinta spre panoul meniul de pauza
    public GameObject meniuPauza;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Undoes the pause state: the menu is hidden, time scale goes back to 1 and global audio
    /// resumes.
    /// </summary>
    private void OnClick()
    {
        meniuPauza.SetActive(false);
        //Readucem scala timpului la 1
        Time.timeScale = 1;
        //Opream pauza la audio
        AudioListener.pause = false;
        Debug.Log("Pauza dezactivata!");

    }
}
