/*
 * Logs each target that the sibling TargetTracker reports as not detected, registering the handler
 * while the component is enabled.
 */
using UnityEngine;
using PathologicalGames;

public class DemoAreaTargetTrackerOnNotDetected : MonoBehaviour
{
	protected TargetTracker tracker;


	protected void Awake()
	{
		// Cached once; a missing TargetTracker leaves this null and both registration steps skip.
		this.tracker = this.GetComponent<TargetTracker>();
	}


	protected void OnEnable()
	{
		if (this.tracker != null) this.tracker.AddOnNotDetectedDelegate(this.OnNotDetected);
	}


	protected void OnDisable()
	{
		// Paired with OnEnable so repeated enable cycles never leave duplicate delegates
		// registered.
		if (this.tracker != null) this.tracker.RemoveOnNotDetectedDelegate(this.OnNotDetected);
	}


	protected void OnNotDetected(TargetTracker source, Target target)
	{
		Debug.Log(string.Format("OnNotDetected triggered for tracker '{0}' by target '{1}'.", source, target));
	}
}
