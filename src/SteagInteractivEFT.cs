/*
 * Flutters a cloth flag with a random acceleration and plays a bat particle effect on each call,
 * also sending an analytics event.
 */
using UnityEngine;

public class SteagInteractivEFT : MonoBehaviour
{
    public Cloth materialInteractiv;
    public GameObject lilieci;

    public void FluturaSteag()
    {        
        materialInteractiv.randomAcceleration = new Vector3(Random.Range(.1f, .4f), Random.Range(.2f, .6f), Random.Range(2f, 4f));
        lilieci.GetComponent<ParticleSystem>().Play();
        AndroidGoogleAnalytics.Instance.SendEvent("MENIU", "INTERACTIUNE_STEAG", "STEAG FUTURAT");
        // Cancelling first restarts the 4.5 s stop timer, so repeated taps keep the bats flying.
        CancelInvoke("OpresteLiliecii");
        Invoke("OpresteLiliecii", 4.5f);
    }

    private void OpresteLiliecii()
    {
        lilieci.GetComponent<ParticleSystem>().Stop();
    }
}
