// Stand-in for Unity's physics, kept plain: box and sphere colliders as world-aligned boxes, bodies
// that move by MovePosition or by their velocity (gravity, AddForce, constraints), and after each
// fixed step the trigger and collision messages (Enter, Stay, Exit) to both objects and to the
// object of an attached Rigidbody. Overlaps are not pushed apart.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		/// <summary>
		/// The move takes effect at once, unlike Unity, which carries out MovePosition during the
		/// next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		/// <summary>
		/// The rotation is set at once, unlike Unity, which carries out MoveRotation during the
		/// next physics step.
		/// </summary>
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }

		internal void Integrate(float dt)
		{
			if (isKinematic)
				return;
			if (useGravity)
				velocity += new Vector3(0, -9.81f, 0) * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

		internal virtual Vector3 LocalHalfSize { get { return Vector3.one * 0.5f; } }

		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(transform.lossyScale, LocalHalfSize);
			Quaternion r = transform.rotation;
			Vector3 ax = r * new Vector3(s.x, 0, 0), ay = r * new Vector3(0, s.y, 0), az = r * new Vector3(0, 0, s.z);
			Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			min = c - e;
			max = c + e;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalHalfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 LocalHalfSize { get { return Vector3.one * radius; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		struct Pair : IEquatable<Pair>
		{
			public Collider a, b;
			public bool trigger;

			public bool Equals(Pair o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b) && trigger == o.trigger; }
			public override int GetHashCode() { return a.GetHashCode() ^ b.GetHashCode() * 31 ^ (trigger ? 1 : 0); }
		}

		static HashSet<Pair> touching = new HashSet<Pair>();
		static readonly HashSet<Pair> ignored = new HashSet<Pair>();

		internal static void Reset()
		{
			touching.Clear();
			ignored.Clear();
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }

		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null)
				return;
			Pair p = new Pair { a = a, b = b }, q = new Pair { a = b, b = a };
			if (ignore)
			{
				ignored.Add(p);
				ignored.Add(q);
			}
			else
			{
				ignored.Remove(p);
				ignored.Remove(q);
			}
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Active())
			{
				Vector3 min, max;
				c.WorldBox(out min, out max);
				Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if (Vector3.Distance(nearest, position) <= radius)
					found.Add(c);
			}
			return found.ToArray();
		}

		static List<Collider> Active()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Host.AllSceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed)
							all.Add((Collider)c);
			return all;
		}

		internal static void Step()
		{
			foreach (GameObject go in Host.AllSceneObjects())
				if (go.activeInHierarchy)
				{
					Rigidbody body = go.GetComponent<Rigidbody>();
					if (body != null)
						body.Integrate(Time.fixedDeltaTime);
				}
			List<Collider> colliders = Active();
			int n = colliders.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				colliders[i].WorldBox(out mins[i], out maxs[i]);
				bodies[i] = colliders[i].attachedRigidbody;
			}
			HashSet<Pair> now = new HashSet<Pair>();
			List<Pair> order = new List<Pair>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (bodies[i] == null && bodies[j] == null || bodies[i] != null && bodies[i] == bodies[j])
						continue;
					if (ignored.Contains(new Pair { a = a, b = b }))
						continue;
					if (maxs[i].x < mins[j].x || mins[i].x > maxs[j].x || maxs[i].y < mins[j].y || mins[i].y > maxs[j].y
						|| maxs[i].z < mins[j].z || mins[i].z > maxs[j].z)
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && (bodies[i] == null || bodies[i].isKinematic) && (bodies[j] == null || bodies[j].isKinematic))
						continue;
					Pair p = new Pair { a = a, b = b, trigger = trigger };
					now.Add(p);
					order.Add(p);
				}
			foreach (Pair p in order)
				Deliver(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (Pair p in touching)
				if (!now.Contains(p) && p.a && p.b && p.a.enabled && p.b.enabled && p.a.gameObject.activeInHierarchy && p.b.gameObject.activeInHierarchy)
					Deliver(p, "Exit");
			touching = now;
		}

		static void Deliver(Pair p, string phase)
		{
			if (p.trigger)
			{
				Notify(p.a, "OnTrigger" + phase, p.b);
				Notify(p.b, "OnTrigger" + phase, p.a);
				return;
			}
			Vector3 amin, amax, bmin, bmax;
			p.a.WorldBox(out amin, out amax);
			p.b.WorldBox(out bmin, out bmax);
			// A collision always reports one contact point, at the centre of the two boxes'
			// overlap region, unlike Unity, which reports the actual contact points of the shapes.
			Vector3 point = (new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z))
				+ new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z))) * 0.5f;
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			Notify(p.a, "OnCollision" + phase, new Collision { gameObject = p.b.gameObject, collider = p.b, contacts = contacts });
			Notify(p.b, "OnCollision" + phase, new Collision { gameObject = p.a.gameObject, collider = p.a, contacts = contacts });
		}

		static void Notify(Collider self, string message, object other)
		{
			if (!self || !self.gameObject.activeInHierarchy)
				return;
			Host.Send(self.gameObject, message, other);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy)
				Host.Send(body.gameObject, message, other);
		}
	}
}
