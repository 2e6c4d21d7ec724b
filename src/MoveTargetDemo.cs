/*
 * Moves the object back and forth along its local forward axis: it waits delay seconds, moves for
 * duration seconds, flips direction, and repeats.
 */
using UnityEngine;
using System.Collections;

public class MoveTargetDemo : MonoBehaviour
{
	private Transform xform;
	private bool moveForward = true;
	private float speed = 20F;
	private float duration = 0.6F;
	private float delay = 3F;
	
	
	private void Start()
	{
		this.xform = this.transform;
		StartCoroutine(this.MoveTarget());
	}
	
	
	private IEnumerator MoveTarget ()
	{
		yield return new WaitForSeconds(delay);

		float savedTime = Time.time;
		// At 20 units per second over 0.6 seconds each leg covers about 12 units, varying slightly
		// with frame timing.
		while ((Time.time - savedTime) < this.duration)
		{
			if (this.moveForward)
				this.xform.Translate(Vector3.forward * (Time.deltaTime * speed));
			else
				this.xform.Translate(Vector3.back * (Time.deltaTime * speed));
			
			yield return null;
		}
		
		this.moveForward = (this.moveForward) ? false : true;
		// Starting a new coroutine rather than looping gives each leg its own initial delay.
		StartCoroutine(this.MoveTarget());
	}
}
