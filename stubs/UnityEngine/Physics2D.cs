// Stand-in for Unity 2D physics: colliders and rigidbodies keep state only (no simulation);
// Physics2D.OverlapCircle tests circles against the active colliders. Contact messages
// (OnTriggerEnter2D, OnCollisionEnter2D ...) are sent by the host with SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public struct LayerMask
	{
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.mask = intVal; return m; }
	}

	public enum RigidbodyType2D { Dynamic, Kinematic }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal bool Live { get { return !destroyed && enabled && gameObject != null && gameObject.activeInHierarchy; } }

		internal Vector2 Center { get { return (Vector2)transform.position + offset; } }

		/// Does a circle (world centre, radius) touch this collider?
		internal virtual bool OverlapsCircle(Vector2 point, float radius) { return Vector2.Distance(point, Center) <= radius; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override bool OverlapsCircle(Vector2 point, float r)
		{
			Vector3 s = transform.lossyScale;
			float hx = Math.Abs(size.x * s.x) / 2f, hy = Math.Abs(size.y * s.y) / 2f;
			Vector2 c = Center;
			float dx = Math.Max(Math.Abs(point.x - c.x) - hx, 0f), dy = Math.Max(Math.Abs(point.y - c.y) - hy, 0f);
			return dx * dx + dy * dy <= r * r;
		}
	}


	/// <summary>Rigidbody state only: velocity and whether it is kinematic.</summary>
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		RigidbodyType2D type;

		public bool isKinematic
		{
			get { return type == RigidbodyType2D.Kinematic; }
			set { type = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}
	}

	/// <summary>What OnCollisionEnter2D receives; a host builds one from the other collider.</summary>
	public class Collision2D
	{
		/// The contact as seen by the receiver: <paramref name="other"/> is what it hit.
		public Collision2D(Collider2D other) { collider = other; }

		public Collider2D collider { get; set; }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
	}

	public static class Physics2D
	{
		/// The first active, enabled collider on a masked layer that touches the circle.
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in OverlapCircleAll(point, radius, layerMask)) return c;
			return null;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in HostLoop.objects.ToArray())
			{
				if (go.destroyed || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
				foreach (Collider2D c in go.GetComponents<Collider2D>())
					if (c.Live && c.OverlapsCircle(point, radius)) list.Add(c);
			}
			return list.ToArray();
		}

	}
}
