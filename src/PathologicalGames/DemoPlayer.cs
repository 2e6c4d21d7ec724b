/*
 * Tracks player life from Targetable hits, applying each hit's Life and Damage events, and on
 * reaching zero spawns an explosion and deactivates the player.
 */
using UnityEngine;

namespace PathologicalGames
{
	[RequireComponent(typeof(Targetable))]
	public class DemoPlayer : MonoBehaviour
	{
		public int life = 100;
		public ParticleSystem explosion;

		protected bool isDead;


		protected void Awake()
		{
			Targetable targetable = this.GetComponent<Targetable>();
			// Registered in Awake, so hits are received from the moment the object exists.
			targetable.AddOnHitDelegate(this.OnHit);
		}


		protected void OnHit(EventInfoList infoList, Target target)
		{
			// Prevents further hits from changing life or spawning another explosion once dead.
			if (this.isDead) return;

			foreach (EventInfo info in infoList)
			{
				switch (info.name)
				{
					// Events are summed in order: with life 100, a Damage 30 and Life 10 leave 80;
					// other event names are ignored.
					case "Life" : 	this.life += (int)info.value; break;
					case "Damage" :	this.life -= (int)info.value; break;
				}
			}

			if (this.life <= 0)
			{
				this.isDead = true;
				Instantiate(this.explosion.gameObject, this.transform.position, this.transform.rotation);
				this.gameObject.SetActive(false);
			}
		}


		protected void OnGUI()
		{
			GUI.Label(new Rect(10, 10, 100, 20), "LIFE: " + this.life);
		}
	}
}
