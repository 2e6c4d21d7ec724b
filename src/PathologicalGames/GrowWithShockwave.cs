/*
 * Scales and fades a shockwave mesh to match the growing range of an AreaTargetTracker, squashing
 * it vertically and making it more transparent as it expands.
 */
using UnityEngine;

namespace PathologicalGames
{
	[RequireComponent(typeof(EventTrigger))]
	public class GrowWithShockwave : MonoBehaviour
	{
		public EventTrigger eventTrigger;


		private void Update()
		{
			// eventTrigger must be assigned and must actually be an AreaTargetTracker for this
			// cast.
			Vector3 scale = ((AreaTargetTracker)this.eventTrigger).range * 2.1F;
			scale.y = scale.y * 0.2F;
			this.transform.localScale = scale;

			Color color = this.GetComponent<Renderer>().material.GetColor("_TintColor");
			// Alpha falls from 0.7 to 0 as range.x nears endRange.x; range 5 of 10 gives 0.35.
			color.a = Mathf.Lerp(0.7F, 0, ((AreaTargetTracker)this.eventTrigger).range.x / this.eventTrigger.endRange.x);
			this.GetComponent<Renderer>().material.SetColor("_TintColor", color);
		}
	}
}
