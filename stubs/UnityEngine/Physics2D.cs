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
		public int value { get { return mask; } set { mask = value; } }

		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.mask = intVal; return m; }
	}

	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		internal bool Live { get { return !destroyed && enabled && gameObject != null && gameObject.activeInHierarchy; } }

		internal Vector2 Center { get { return (Vector2)transform.position + offset; } }

		/// Does a circle (world centre, radius) touch this collider?
		internal virtual bool OverlapsCircle(Vector2 point, float radius) { return Vector2.Distance(point, Center) <= radius; }

		public bool OverlapPoint(Vector2 point) { return OverlapsCircle(point, 0f); }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override bool OverlapsCircle(Vector2 point, float r)
		{
			Vector3 s = transform.lossyScale;
			float scaled = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			return Vector2.Distance(point, Center) <= scaled + r;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public float edgeRadius;

		internal override bool OverlapsCircle(Vector2 point, float r)
		{
			Vector3 s = transform.lossyScale;
			float hx = Math.Abs(size.x * s.x) / 2f, hy = Math.Abs(size.y * s.y) / 2f;
			Vector2 c = Center;
			float dx = Math.Max(Math.Abs(point.x - c.x) - hx, 0f), dy = Math.Max(Math.Abs(point.y - c.y) - hy, 0f);
			return dx * dx + dy * dy <= r * r;
		}
	}


	/// <summary>Rigidbody state only: velocity, forces added to velocity, MovePosition sets the position.</summary>
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		public float drag, angularDrag = 0.05f;
		public bool freezeRotation;
		public bool simulated = true;
		RigidbodyType2D type;

		public bool isKinematic
		{
			get { return type == RigidbodyType2D.Kinematic; }
			set { type = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		public RigidbodyType2D bodyType { get { return type; } set { type = value; } }

		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0, 0, value); } }

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			float m = Math.Max(mass, 1e-4f);
			velocity += mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
		}

		public void AddTorque(float torque) { angularVelocity += torque / Math.Max(mass, 1e-4f); }
		public void MovePosition(Vector2 p) { position = p; }
		public void MoveRotation(float angle) { rotation = angle; }
	}

	/// <summary>What OnCollisionEnter2D receives; a host builds one from the other collider.</summary>
	public class Collision2D
	{
		public Collision2D() { }

		/// The contact as seen by the receiver: <paramref name="other"/> is what it hit.
		public Collision2D(Collider2D other) { collider = other; }

		public Collider2D collider { get; set; }
		public Collider2D otherCollider { get; set; }
		public Rigidbody2D rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector2 relativeVelocity { get; set; }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

		internal static void Reset() { gravity = new Vector2(0f, -9.81f); }

		public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircle(point, radius, DefaultRaycastLayers); }

		/// The first active, enabled collider on a masked layer that touches the circle.
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in OverlapCircleAll(point, radius, layerMask)) return c;
			return null;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return OverlapCircleAll(point, radius, DefaultRaycastLayers); }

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
