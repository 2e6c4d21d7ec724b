/*
 * Switches the Spine skeleton on this object between four inspector-chosen animations and opens
 * the app's Google Play page for a review; ska is fetched in Awake, so the animation methods need
 * Awake to have run.
 */
using UnityEngine;
using Spine;

public class RecenzieGooglePlay : MonoBehaviour {
	
	[Header("ANIMATI VLADY")]
	[SpineAnimation]
	public string animSuparat;
	[SpineAnimation]
	public string animMultumit;
	[SpineAnimation]
	public string animFericit;
	[SpineAnimation]
	public string animMultumesc;

	private SkeletonAnimation ska;

	void Awake(){
		ska = GetComponent<SkeletonAnimation>();		
	}

	public void VladyFericit(){
		ska.AnimationName = animFericit;
	}

	public void VladySuparat(){
		ska.AnimationName = animSuparat;
	}
	
	public void VladyMultumit(){
		ska.AnimationName = animMultumit;
	}

	public void VladyMultumeste(){
		ska.AnimationName = animMultumesc;
	}
	
	public void RecenzieGoogle(){
		Application.OpenURL("market://details?id=com.devapp.eft");
	}
}
