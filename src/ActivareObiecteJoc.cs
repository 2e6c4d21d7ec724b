/*
 * Switches a trap's Spine animation or a particle effect on and off as TargetTracker detection of
 * this object starts and ends. OnEnable registers both detection callbacks on the Targetable
 * component. For traps, the tracker's name picks the effect: the one named _Jucator enables and
 * disables the animation and counts each loss in PlayerPrefs, while RAZA_SLOW_MOTION changes its
 * time scale.
 */
using PathologicalGames;
using UnityEngine;

public class ActivareObiecteJoc : MonoBehaviour
{
    public enum TipObiect
    {
        Capcana,
        Particule,
    }

    protected enum STATES
    {
        Dead,
        NotDetected,
        Detected,
        ActiveTarget,
    }

    public TipObiect tipObiect;
   
    SkeletonAnimation ska;

    void OnEnable()
    {
        if (tipObiect == TipObiect.Capcana)
        {
            // ska is fetched only for traps, and the Particule branches never touch it.
            ska = GetComponent<SkeletonAnimation>();
        }

        Targetable targetable = GetComponent<Targetable>();
        targetable.AddOnDetectedDelegate(ActivareObiecte);
        targetable.AddOnNotDetectedDelegate(DezactivareObiecte);
    }

    private void ActivareObiecte(TargetTracker sursa)
    {
        switch (tipObiect)
        {
            case TipObiect.Capcana:
                if (sursa.name == "_Jucator")
                {
                    ska.enabled = true;
                }

                if (sursa.name == "RAZA_SLOW_MOTION")
                {
                    ska.timeScale = 0.1f;
                }

                break;

            case TipObiect.Particule:
                GetComponent<ParticleSystem>().Play();
                break;
        }
    }

    private void DezactivareObiecte(TargetTracker sursa)
    {
        switch (tipObiect)
        {
            case TipObiect.Capcana:
                if (sursa.name == "_Jucator")
                {
                    // Each time the player tracker loses this trap, the stored counter grows by
                    // one, starting from 0 when the key is unset.
                    PlayerPrefs.SetInt("subCapcana", PlayerPrefs.GetInt("subCapcana", 0) + 1);
                    ska.enabled = false;
                }

                if (sursa.name == "RAZA_SLOW_MOTION")
                {
                    // Leaving the slow-motion ray sets 0.5 rather than restoring whatever scale
                    // the animation had before.
                    ska.timeScale = 0.5f;
                }
                break;

            case TipObiect.Particule:
                GetComponent<ParticleSystem>().Stop();
                break;

        }
        
    }
}
