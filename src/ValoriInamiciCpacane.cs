/*
 * Fills a stats table of UI texts from saved counters and the number of unlocked levels, then
 * colours each entry yellow when nonzero and red when zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValoriInamiciCpacane : MonoBehaviour
{
    /// <summary>
    /// Needs at least fourteen entries: thirteen saved counters followed by the unlocked-level
    /// count at index 13.
    /// </summary>
    public Text[] dateTabel;
    public Dropdown dropBox;
    public GameObject panouInamici;

    int infoNivele;

    void Awake()
    {
        // Computed in Awake so it is ready before Start writes it into the table.
        infoNivele = new MadLevelManager.MadLevelQuery().ForAll().OfLevelType(MadLevelManager.MadLevel.Type.Level).ForGroup("The Castle").CountUnlocked(MadLevelManager.MadLevelQuery.Scope.Levels);
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for keys never saved, so unrecorded counters show as zero.
        dateTabel[0].text = PlayerPrefs.GetInt("vampir").ToString();
        dateTabel[1].text = PlayerPrefs.GetInt("schelet").ToString();
        dateTabel[2].text = PlayerPrefs.GetInt("golum").ToString();
        dateTabel[3].text = PlayerPrefs.GetInt("paduret").ToString();
        dateTabel[4].text = PlayerPrefs.GetInt("zombi").ToString();
        dateTabel[5].text = PlayerPrefs.GetInt("sperietoare").ToString();
        dateTabel[6].text = PlayerPrefs.GetInt("varcolac").ToString();
        dateTabel[7].text = PlayerPrefs.GetInt("fantoma").ToString();
        dateTabel[8].text = PlayerPrefs.GetInt("draclia").ToString();
        dateTabel[9].text = PlayerPrefs.GetInt("catapulta").ToString();
        dateTabel[10].text = PlayerPrefs.GetInt("arbaleta").ToString();
        dateTabel[11].text = PlayerPrefs.GetInt("pistol").ToString();
        dateTabel[12].text = PlayerPrefs.GetInt("subCapcana").ToString();
        dateTabel[13].text = infoNivele.ToString();

        foreach (Text numar in dateTabel)
        {
            // The comparison works on the displayed text, so only an exact "0" turns red.
            if (numar.text != "0")
            {
                numar.color = Color.yellow;
            }
            else if (numar.text == "0")
            {
                numar.color = Color.red;
            }
        }
    }

    public void ScimbaLista(string lista)
    {
        switch (lista)
        {
            case "inamici":
                break;

            case "nivele":
                break;

            case "achizitii":
                break;
        }
    }
}
