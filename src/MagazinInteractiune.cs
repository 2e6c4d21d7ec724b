/*
 * Drives the shop seller's Spine animations, the cash register receipt, and which shelf or pack is
 * shown. A purchase plays the register-press animation, switches to the purchase animation after
 * 1.5 s and returns to looping idle 2 s later. At the same time the receipt Animator flag is set
 * and then cleared after 3.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MagazinInteractiune : MonoBehaviour
{
    [Header("OBIECTE MAGAZIN")]
    public GameObject casaMarcat;
    public GameObject raftPuteri;
    public GameObject raftArme;
    public GameObject raftSkins;
    public GameObject raftUsturoi;
    public GameObject fundalSkinuri;

    [Header("PACHETE MAGAZIN")]
    public GameObject pachetTurist;
    public GameObject pachetExplorator;

    [Header("ANIMATII VANZATOARE")]
    [SpineAnimation]
    public string animIdle;
    [SpineAnimation]
    public string animCumparatura;
    [SpineAnimation]
    public string animApasaCasa;
    [SpineAnimation]
    public string animFericita;

    SkeletonAnimation ska;
    // Use this for initialization
    void Start()
    {
        ska = GetComponent<SkeletonAnimation>();
        StareInitialaVanzatoare();
    }

    public void Achizitionare()
    {
        // The pose is reset after the switch so no bone keeps a value from the previous animation.
        // The same applies to the other switches. A pending idle reset from a tap is cancelled
        // first, so it cannot cut the purchase short.
        CancelInvoke("StareInitialaVanzatoare");
        ska.AnimationName = animApasaCasa;
        ska.skeleton.SetToSetupPose();

        SoundPalette.PlaySound("MAGAZIN/snd_bon_casa");

        // Invoke calls by method name, so renaming AnimatieCumparatura, StareInitialaVanzatoare or
        // FuraBonulLaClient breaks these timers without a compile error.
        Invoke("AnimatieCumparatura", 1.5f);
        OferaBonulLaClient();
    }

    public void AnimatieCumparatura()
    {
        ska.skeleton.SetToSetupPose();
        ska.AnimationName = animCumparatura;

        // Idle resumes 3.5 s after the press in all, the same moment FuraBonulLaClient clears the
        // receipt.
        Invoke("StareInitialaVanzatoare", 2.00f);
    }

    public void AtingeVanzator()
    {
        ska.AnimationName = animFericita;

        SoundPalette.PlaySound("MAGAZIN/snd_woosh1");

        // The tap returns to idle after 2 s, unless a purchase cancels this pending reset first.
        Invoke("StareInitialaVanzatoare", 2.00f);
    }

    void StareInitialaVanzatoare()
    {
        ska.skeleton.SetToSetupPose();
        ska.AnimationName = animIdle;

        // Only the idle state sets loop here, so the other animations keep the current loop value.
        ska.loop = true;
    }


    void OferaBonulLaClient()
    {
        casaMarcat.GetComponent<Animator>().SetBool("BonOferit", true);
        Invoke("FuraBonulLaClient", 3.5f);
    }

    void FuraBonulLaClient()
    {
        casaMarcat.GetComponent<Animator>().SetBool("BonOferit", false);
    }

    public void UsturoiInsuficient()
    {
        StartCoroutine(DeschideRaftUsturoi());
    }

    IEnumerator DeschideRaftUsturoi()
    {
        // The wait uses scaled time. The other shelves and the skin background are hidden before
        // the garlic shelf is shown.
        yield return new WaitForSeconds(0.7f);
        raftPuteri.gameObject.SetActive(false);
        raftArme.gameObject.SetActive(false);
        raftSkins.gameObject.SetActive(false);
        fundalSkinuri.gameObject.SetActive(false);


        raftUsturoi.gameObject.SetActive(true);

    }

    public void AfiseazaPachet(string _numePachet)
    {
        // Unknown names do nothing, and this method never hides a pack once shown.
        switch (_numePachet)
        {
            case "turist":
                pachetTurist.SetActive(true);
                break;
            case "explorator":
                pachetExplorator.SetActive(true);
                break;
        }
    }
}
