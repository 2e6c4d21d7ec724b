/*
 * Reads lifetime counters from PlayerPrefs, shows rank and wealth titles, and unlocks Google Play
 * achievements through GooglePlayManager. VerificaSiOferaRealizari loads the counters into fields,
 * and three seconds later OferaRealizare passes each count to a per-category method that maps it
 * to one achievement id by band. VerificaSiSchimbaRank and VerificaSiSchimbaStatusEconomic each
 * reread one counter, choose a title key into rank or avere, and start a coroutine. After one
 * second that coroutine writes the localized title from SufletJoc.copie and unlocks the matching
 * achievement. The fields persist between calls, so a later call can reuse an earlier choice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Holds no achievement state of its own beyond the last loaded counters and title keys; Google
/// Play keeps the unlocked state.
/// </summary>
public class RealizariJucator : MonoBehaviour {

    /// <summary>
    /// Written from SufletJoc.copie rank strings: at once when fewer than 10 rounds are recorded,
    /// otherwise by SchimbaRank after its delay.
    /// </summary>
    public Text titluRank;
    /// <summary>
    /// Written from SufletJoc.copie wealth strings: at once for totals below 1000, otherwise by
    /// SchimbaRankEco after its delay.
    /// </summary>
    public Text titluEconomic;

    /// <summary>
    /// Key handed to SchimbaRank; it must equal one of that switch's case strings, and it keeps its
    /// last value when no band matches.
    /// </summary>
    string rank;
    /// <summary>
    /// Key handed to SchimbaRankEco; same rules as rank, with the three wealth case strings.
    /// </summary>
    string avere;
    
    /// <summary>
    /// Read from the UsturoiTotal key, both by VerificaSiOferaRealizari and by
    /// VerificaSiSchimbaStatusEconomic.
    /// </summary>
    int tu;
    /// <summary>
    /// Read from the TotalJucat key, both by VerificaSiOferaRealizari and by VerificaSiSchimbaRank.
    /// </summary>
    int tj;
    int tCatapulta;
    int tArbaleta;
    int tPistol;
    /// <summary>
    /// The kill counts below are filled only by VerificaSiOferaRealizari, so OferaRealizare always
    /// works on the values from its most recent call.
    /// </summary>
    int tVampiri;
    int tMoroi;
    int tOgre;
    int tOak;
    int tStrigoi;
    int tSperietoare;
    int tVarcolac;
    int tSolomonar;
    int tDemon;
    int tCapcana;

    //Valorile reprezinta limitele pentru care se verifica realizarile
    private int[] valoriRealizari = new int[] {500, 1000, 1500, 2500, 3000, 5000};

    //Aici se salveaza numele realizarilor din rundele jucate;
    public string[] realizariRundeJucate = new string[] {"achievement_tourist",
                                                             "achievement_survivior",
                                                             "achievement_fighter",
                                                             "achievement_veteran",
                                                             "achievement_slayer" };
    //Aici se salveaza numele realizarilor din usturoi colectat;
    public string[] realizariUsturoiColectat = new string[] {"achievement_modest_picker",
                                                                 "achievement_dedicated_worker",
                                                                 "achievement_garlic_gourmet"};

    //aici se salveaza numele realizarilor din numarul de vampiri eliminati;
    public string[] realizariVampiriEliminati = new string[] {"achievement_vampire_500",
                                                                    "achievement_vampire_2500",
                                                                    "achievement_vampire_5000"};
    //aici se salveaza numele realizarilor din numarul de moroi eliminati;
    public string[] realizariMoroiEliminati = new string[] {"achievement_moroi_500",
                                                                 "achievement_moroi_2500",
                                                                 "achievement_moroi_5000"};
    //aici se salveaza numele realizarilor din numarul de ogre eliminati;
    public string[] realizariOgreEliminati = new string[] {"achievement_ogre_500",
                                                                "achievement_ogre_2500",
                                                                "achievement_ogre_5000"};
    //aici se salveaza numele realizarilor din numarul de haunted oak eliminati;
    public string[] realizariOakEliminati = new string[] {"achievement_haunted_oak_500",
                                                               "achievement_haunted_oak_2500",
                                                               "achievement_haunted_oak_5000"};
    //aici se salveaza numele realizarilor din numarul de strigoi eliminati;
    public string[] realizariStrigoiEliminati = new string[] {"achievement_strigoi_500",
                                                                   "achievement_strigoi_2500",
                                                                   "achievement_strigoi_5000"};
    //aici se salveaza numele realizarilor din numarul de sperietori eliminati;
    public string[] realizariSperietoriEliminate = new string[] {"achievement_fearful_scarecrow_500",
                                                                       "achievement_fearful_scarecrow_2500",
                                                                       "achievement_fearful_scarecrow_5000"};
    //aici se salveaza numele realizarilor din numarul de varcolaci eliminati;
    public string[] realizariVarcolaciEliminati = new string[] {"achievement_warewolf_500",
                                                                                "achievement_warewolf_2500",
                                                                                "achievement_warewolf_5000"};
    //aici se salveaza numele realizarilor din numarul de solomonari eliminati;
    public string[] realizariSolomonariEliminati = new string[] {"achievement_solomonar_500",
                                                                        "achievement_solomonar_2500",
                                                                        "achievement_solomonar_5000"};
    //aici se salveaza numele realizarilor din numarul de demoni eliminati;
    public string[] realizariDemoniEliminati = new string[] {"achievement_demon_500",
                                                                    "achievement_demon_2500",
                                                                    "achievement_demon_5000"};
    /// <summary>
    /// Loads all counters, then defers the unlocks by three seconds; Invoke runs in scaled time, so
    /// nothing fires while Time.timeScale is 0, and the string must match the method name
    /// OferaRealizare exactly.
    /// </summary>
    public void VerificaSiOferaRealizari()
    {
        //Preluam din PlayerPrefs valorile 
        tu = PlayerPrefs.GetInt("UsturoiTotal");
        // Keys differ from the field names, for example tMoroi comes from the schelet key; a
        // missing key reads as 0, which passes no threshold.
        tj = PlayerPrefs.GetInt("TotalJucat");
        tVampiri = PlayerPrefs.GetInt("vampir");
        tMoroi = PlayerPrefs.GetInt("schelet");
        tOgre = PlayerPrefs.GetInt("golum");
        tOak = PlayerPrefs.GetInt("paduret");
        tStrigoi = PlayerPrefs.GetInt("zombi");
        tSperietoare = PlayerPrefs.GetInt("sperietoare");
        tVarcolac = PlayerPrefs.GetInt("varcolac");
        tSolomonar = PlayerPrefs.GetInt("fantoma");
        tDemon = PlayerPrefs.GetInt("draclia");
        tCatapulta = PlayerPrefs.GetInt("catapulta");
        tArbaleta = PlayerPrefs.GetInt("arbaleta");
        tPistol = PlayerPrefs.GetInt("pistol");
        tCapcana = PlayerPrefs.GetInt("subCapcana");
        // Only the fields are shared with OferaRealizare, so a second call inside the three
        // seconds overwrites them before the first Invoke runs.
        Invoke("OferaRealizare", 3f);
    }

    /// <summary>
    /// Picks a rank key from the rounds-played total and always starts SchimbaRank with it.
    /// </summary>
    public void VerificaSiSchimbaRank()
    {
        // Rereads the key instead of trusting the field, so this works even if
        // VerificaSiOferaRealizari never ran.
        tj = PlayerPrefs.GetInt("TotalJucat");
   
        // From 10 rounds up every count matches one branch; below 10 rank keeps its previous
        // value, or null on first call.
        if (tj >=10 && tj <=100)
        {
            // Ranges are inclusive and meet without gaps: 10 to 100, 101 to 199, 200 to 299, 300
            // to 499, then 500 up; 150 rounds fails this test and lands on Survivor.
            rank = "Tourist";
        }
        else
        if (tj >= 101 && tj <= 199)
        {
            rank = "Survivor";
        }
        else
        if (tj >= 200 && tj <= 299)
        {
            rank = "Fighter";
        }
        else
        if (tj >= 300 && tj <= 499)
        {
            rank = "Veteran";
        }
        else
        if (tj >= 500)
        {
            rank = "Slayer";
        }
        else
        if (tj < 10 )
        {
            // Only this branch writes the label directly, with no delay and no achievement unlock.
            titluRank.text = SufletJoc.copie.RANK_TURIST;
        }
        // Runs for every count; with rank still null, the coroutine's switch matches no case and
        // only waits.
        StartCoroutine(SchimbaRank(rank));
    }
    /// <summary>
    /// Same pattern as the rank method, driven by the garlic total and SchimbaRankEco.
    /// </summary>
    public void VerificaSiSchimbaStatusEconomic()
    {
        tu = PlayerPrefs.GetInt("UsturoiTotal");
       
        // Example: a total of 4200 skips this band and matches 3000 to 5999, so DedicatedWorker is
        // chosen.
        if (tu >=1000 && tu <= 2999)
        {
            avere = "ModestPicker";
        }
        else
        if (tu >=3000 && tu <= 5999)
        {
            avere = "DedicatedWorker";
        }
        else
        if (tu >= 6000)
        {
            avere = "GarlicGourmet";
        }
        else
        if (tu < 1500)
        {
            // Totals of 1000 and up are caught above, so this branch runs only for totals below
            // 1000.
            titluEconomic.text = SufletJoc.copie.RANK_MODEST;
        }
        // With avere still null on a first call, SchimbaRankEco matches no case after its wait.
        StartCoroutine(SchimbaRankEco(avere));
    }

    /// <summary>
    /// Runs through Invoke; each threshold a count meets adds one more call to that category's
    /// method, and the method itself picks the achievement by its own bands.
    /// </summary>
    private void OferaRealizare()
    {
        // Example with the demon count below 500: 3000 vampire kills pass 500, 1000, 1500, 2500
        // and 3000, so OferaRealizariVampiriEliminati runs five times, each time unlocking
        // realizariVampiriEliminati[1].
        for (int i = 0; i < valoriRealizari.Length;i++)
        {
            //Realizari Rundele Jucate
            if (tj >= valoriRealizari[i])
            {
                // The full count is passed, not the threshold, so repeated calls send the same id
                // again.
                OferaRealizariRundeJucate(tj);//<-- transmitem numarul de runde jucate
            }

            //Realizari Usturoi Colectat
            if (tu >= valoriRealizari[i])
            {
                OferaRealizariUsturoiColectat(tu);//<-- transmitem numarul de usturoi colectat
            }

            //Realizari Vampiri Eliminati
            if (tVampiri >= valoriRealizari[i])
            {
                // Every kill-count check has the same shape; a count below 500 never reaches its
                // method.
                OferaRealizariVampiriEliminati(tVampiri);
            }

            //Realizari Moroi Eliminati
            if (tMoroi >= valoriRealizari[i])
            {
                OferaRealizariMoroiEliminati(tMoroi);
            }

            //Realizari Ogre Eliminati
            if (tOgre >= valoriRealizari[i])
            {
                OferaRealizariOgreEliminati(tOgre);
            }

            //Realizari Haunted Oak Eliminati
           if (tOak >= valoriRealizari[i])
            {
                OferaRealizariOakEliminati(tOak);
            }

            //Realizari Strigoi Eliminati
            if (tStrigoi >= valoriRealizari[i] )
            {
                OferaRealizariStrigoiEliminati(tStrigoi);
            }

            //Realizari Sperietoare Eliminate
            if (tSperietoare >= valoriRealizari[i])
            {
                OferaRealizariSperietoriEliminate(tSperietoare);
            }
            //Realizarii Varcolaci Eliminati
            if (tVarcolac >= valoriRealizari[i])
            {
                OferaRealizariVarcolaciEliminati(tVarcolac);
            }

            //Realizarii Solomonari Eliminati
            if (tSolomonar >= valoriRealizari[i])
            {
                OferaRealizariSolomonariEliminati(tSolomonar);
            }

            //Realizarii Demoni Eliminati
            if (tDemon >= valoriRealizari[i])
            {
                OferaRealizariDemoniEliminati(tDemon);
                return;
            }
        }
    }

    /// <summary>
    /// The bands are disjoint, so one call unlocks at most one of the five ids: 2700 rounds unlocks
    /// only realizariRundeJucate[3], and counts under 500 unlock nothing.
    /// </summary>
    private void OferaRealizariRundeJucate(int _valRundeJucate)
    {
        // Bands end just below the next threshold: 500 to 999, 1000 to 1499, 1500 to 2499 and
        // 2500 to 2999.
        if (_valRundeJucate >= 500 && _valRundeJucate <= 999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariRundeJucate[0]);
        }

        if (_valRundeJucate >= 1000 && _valRundeJucate <= 1499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariRundeJucate[1]);
        }

        if (_valRundeJucate >= 1500 && _valRundeJucate <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariRundeJucate[2]);
        }
        if (_valRundeJucate >= 2500 && _valRundeJucate <= 2999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariRundeJucate[3]);
        }
       // This top band is open-ended, so any total of 3000 or more unlocks the last id.
       if (_valRundeJucate >= 3000 )
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariRundeJucate[4]);
        }
    }

    /// <summary>
    /// Three disjoint bands, 500 to 1499, 1500 to 4999 and 5000 up; for example 1200 unlocks only
    /// realizariUsturoiColectat[0].
    /// </summary>
    private void OferaRealizariUsturoiColectat(int _valUsturoiColectat)
    {
        if (_valUsturoiColectat >= 500 && _valUsturoiColectat <= 1499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariUsturoiColectat[0]);
        }

        if (_valUsturoiColectat >= 1500 && _valUsturoiColectat <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariUsturoiColectat[1]);
        }

        if (_valUsturoiColectat >= 5000)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariUsturoiColectat[2]);
        }
    }

    /// <summary>
    /// Bands are inclusive here, and in every kill-count method below: 500 to 2499, 2500 to 4999,
    /// and 5000 up.
    /// </summary>
    private void OferaRealizariVampiriEliminati(int _valVampiriEliminati)
    {
        if (_valVampiriEliminati >= 500 && _valVampiriEliminati <= 2499)
        {
            // Count and id are joined with no separator, so 600 kills log as
            // 600achievement_vampire_500.
            Debug.Log("AM OFERIT REALIZAREA: " + _valVampiriEliminati + realizariVampiriEliminati[0]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariVampiriEliminati[0]);
         }

        if (_valVampiriEliminati >= 2500 && _valVampiriEliminati <= 4999)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valVampiriEliminati + realizariVampiriEliminati[1]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariVampiriEliminati[1]);
        }

        if (_valVampiriEliminati >= 5000)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valVampiriEliminati + realizariVampiriEliminati[2]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariVampiriEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands and logging as the vampire method, indexing realizariMoroiEliminati.
    /// </summary>
    private void OferaRealizariMoroiEliminati(int _valMoroiEliminati)
    {
        if (_valMoroiEliminati >= 500 && _valMoroiEliminati <= 2499)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valMoroiEliminati + realizariMoroiEliminati[0]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariMoroiEliminati[0]);
        }

        if (_valMoroiEliminati >= 2500 && _valMoroiEliminati <= 4999)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valMoroiEliminati + realizariMoroiEliminati[1]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariMoroiEliminati[1]);
        }

        if (_valMoroiEliminati >= 5000)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valMoroiEliminati + realizariMoroiEliminati[2]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariMoroiEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method; only the top band logs.
    /// </summary>
    private void OferaRealizariOgreEliminati(int _valOgreEliminati)
    {
        if (_valOgreEliminati >= 500 && _valOgreEliminati <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariOgreEliminati[0]);
        }

        if (_valOgreEliminati >= 2500 && _valOgreEliminati <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariOgreEliminati[1]);
        }

        if (_valOgreEliminati >= 5000)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valOgreEliminati + realizariOgreEliminati[2]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariOgreEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method; only the top band logs.
    /// </summary>
    private void OferaRealizariOakEliminati(int _valOakEliminati)
    {
        if (_valOakEliminati >= 500 && _valOakEliminati <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariOakEliminati[0]);
        }

        if (_valOakEliminati >= 2500 && _valOakEliminati <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariOakEliminati[1]);
        }

        if (_valOakEliminati >= 5000)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valOakEliminati + realizariOakEliminati[2]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariOakEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method; only the top band logs.
    /// </summary>
    private void OferaRealizariStrigoiEliminati(int _valStrigoiEliminati)
    {
        if (_valStrigoiEliminati >= 500 && _valStrigoiEliminati <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariStrigoiEliminati[0]);
        }

        if (_valStrigoiEliminati >= 2500 && _valStrigoiEliminati <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariStrigoiEliminati[1]);
        }

        if (_valStrigoiEliminati >= 5000)
        {
            Debug.Log("AM OFERIT REALIZAREA: " + _valStrigoiEliminati + realizariStrigoiEliminati[2]);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariStrigoiEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method, with no logging.
    /// </summary>
    private void OferaRealizariSperietoriEliminate(int _valSperietoriEliminate)
    {
        if (_valSperietoriEliminate >= 500 && _valSperietoriEliminate <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariSperietoriEliminate[0]);
        }

        if (_valSperietoriEliminate >= 2500 && _valSperietoriEliminate <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariSperietoriEliminate[1]);
        }

        if (_valSperietoriEliminate >= 5000)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariSperietoriEliminate[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method, indexing realizariVarcolaciEliminati, with no logging.
    /// </summary>
    private void OferaRealizariVarcolaciEliminati(int _valVarcolaciEliminate)
    {
        if (_valVarcolaciEliminate >= 500 && _valVarcolaciEliminate <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariVarcolaciEliminati[0]);
        }

        if (_valVarcolaciEliminate >= 2500 && _valVarcolaciEliminate <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariVarcolaciEliminati[1]);
        }

        if (_valVarcolaciEliminate >= 5000)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariVarcolaciEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method, indexing realizariSolomonariEliminati, with no logging.
    /// </summary>
    private void OferaRealizariSolomonariEliminati(int _valSolomonariEliminate)
    {
        if (_valSolomonariEliminate >= 500 && _valSolomonariEliminate <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariSolomonariEliminati[0]);
        }

        if (_valSolomonariEliminate >= 2500 && _valSolomonariEliminate <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariSolomonariEliminati[1]);
        }

        if (_valSolomonariEliminate >= 5000)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariSolomonariEliminati[2]);
        }
    }

    /// <summary>
    /// Same bands as the vampire method, indexing realizariDemoniEliminati, with no logging.
    /// </summary>
    private void OferaRealizariDemoniEliminati(int _valDemoniEliminate)
    {
        if (_valDemoniEliminate >= 500 && _valDemoniEliminate <= 2499)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariDemoniEliminati[0]);
        }

        if (_valDemoniEliminate >= 2500 && _valDemoniEliminate <= 4999)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariDemoniEliminati[1]);
        }

        if (_valDemoniEliminate >= 5000)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariDemoniEliminati[2]);
        }
    }

   

    /// <summary>
    /// Maps a rank key to a localized title and the matching rounds achievement; the ids here are
    /// literals, so editing realizariRundeJucate does not change them.
    /// </summary>
    IEnumerator SchimbaRank(string tipRank)
    {
        // Scaled time, so the wait stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(1f);
        // Keys must be spelled exactly as VerificaSiSchimbaRank writes them; a null or unknown key
        // falls through and changes nothing.
        switch (tipRank)
        {
            case "Tourist":
                titluRank.text = SufletJoc.copie.RANK_TURIST;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_tourist");
                break;
            case "Survivor":
                // Example: 150 rounds gives Survivor, so the label shows RANK_SUPRAVETUITOR and
                // achievement_survivior is unlocked.
                titluRank.text = SufletJoc.copie.RANK_SUPRAVETUITOR;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_survivior");
                break;
            case "Fighter":
                titluRank.text = SufletJoc.copie.RANK_LUPTATOR;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_fighter");
                break;
            case "Veteran":
                titluRank.text = SufletJoc.copie.RANK_VETERAN;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_veteran");
                break;
            case "Slayer":
                titluRank.text = SufletJoc.copie.RANK_SLAYER;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_slayer");
                break;
        }
    }

    /// <summary>
    /// Wealth titles unlock the garlic-collected achievements, realizariUsturoiColectat 0 to 2.
    /// </summary>
    IEnumerator SchimbaRankEco(string tipRankEco)
    {
        // Same one-second scaled-time delay as SchimbaRank before the label changes.
        yield return new WaitForSeconds(1f);
        Debug.Log("RANK BOGATII IN : " + tipRankEco);
        // Only the three keys VerificaSiSchimbaStatusEconomic can write are handled; null falls
        // through without touching the label.
        switch (tipRankEco)
        {
            case "ModestPicker":
                titluEconomic.text = SufletJoc.copie.RANK_MODEST;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariUsturoiColectat[0]);
                break;
            case "DedicatedWorker":
                // Example: a total of 4200 gives DedicatedWorker, so RANK_DEDICAT is shown and
                // realizariUsturoiColectat[1] is unlocked.
                titluEconomic.text = SufletJoc.copie.RANK_DEDICAT;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariUsturoiColectat[1]);
                break;
            case "GarlicGourmet":
                titluEconomic.text = SufletJoc.copie.RANK_GURMAND;
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(realizariUsturoiColectat[2]);
                break;
        }
    }

}
