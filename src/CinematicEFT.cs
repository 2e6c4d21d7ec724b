/*
 * Plays one Spine intro animation once on this object and then loads the scene named in numeNivel.
 */
using UnityEngine;
using Spine;

public class CinematicEFT : MonoBehaviour
{
    [SpineAnimation]
    public string animatieIntro;
    private SkeletonAnimation ska;

    // nivelul 1 care urmeaza dupa cinematic
    public string numeNivel;
    public object AnimatieFinalizata { get; private set; }


    #region CALCULE PRELIMINARE DATE DE iNTRARE

    void Start()
    {
        ska = GetComponent<SkeletonAnimation>();
        // Track 1 without looping, so Complete fires once, after the whole intro has played, and
        // only then does the scene change.
        ska.state.SetAnimation(1, animatieIntro, loop: false).Complete += IntroFinalizat;
    }

    void IntroFinalizat(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Application.LoadLevel(numeNivel);
        Debug.Log("INTRO FINALIZAT");
    }

    #endregion
}
