using UnityEngine;
using System.Collections;

/// <summary>
/// Ground hand: when the player enters, it plays the emerge animation, then loops the attack after
/// 0.5 seconds.
/// </summary>
public class Inamic_ManaPamant : MonoBehaviour {
	
	[Header("Animatii")]
	[SpineAnimation] public string animIdle;
	[SpineAnimation] public string animAtac;
	[SpineAnimation] public string animIesire;
	
	private SkeletonAnimation ska;
	
	void Awake () 
	{
		ska = GetComponent<SkeletonAnimation> ();
	}
	
	void OnTriggerEnter2D(Collider2D o)
	{
		if(o.gameObject.tag == "Player")
		{
			ska.AnimationName = animIesire;
			StartCoroutine(AnimeazaMana());
		}	
	}
	
	IEnumerator AnimeazaMana()
	{
		yield return new WaitForSeconds(0.5f);
		// Set before the name, which plays the animation with it, so the grab loops.
		ska.loop = true;
		ska.AnimationName = animAtac;
		// Resets bones so the attack does not start from the last pose of the emerge animation.
		ska.skeleton.SetToSetupPose();
	}
}
