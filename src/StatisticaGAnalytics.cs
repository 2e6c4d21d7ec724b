using UnityEngine;

public class StatisticaGAnalytics : MonoBehaviour
{
    private string numeNivel;
    private string clientOperator;

    private void Start()
    {
        // The level name and carrier are captured once at Start; later changes are not seen.
        numeNivel = MadLevelManager.MadLevel.currentLevelName;
        clientOperator = SufletJoc.copie.operatrTel;
    }

    /// <summary>
    /// Ecranul accesat;
    /// </summary>
    /// <param name="ecran"></param>
    public void TrimiteEcranAccesat(string ecran)
    {
        // vom trimite ecranul accesat la Google Analytics
        AndroidGoogleAnalytics.Instance.SendView(ecran);
    }

    /// <summary>
    /// Timpul petrecut in nivel;
    /// </summary>
    public void TrimiteTimpPetrecutInNivel()
    {
        AndroidGoogleAnalytics.Instance.SendTiming(numeNivel, (long)Time.timeSinceLevelLoad);
    }

    /// <summary>
    /// Evenimentul Analytics
    /// </summary>
    /// <param name="eveniment"></param>
    public void EvenimentAnalytics(string eveniment)
    {
        // The eveniment argument is ignored; every call sends the same carrier, action and label.
        AndroidGoogleAnalytics.Instance.SendEvent(clientOperator, "achizitionat", "usturoi");
    }
}
