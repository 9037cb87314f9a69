// Stand-in for Unity's physics, plain: a Rigidbody's velocity and forces integrated each fixed step; Box, Sphere and
// Capsule colliders as simple volumes (boxes and capsules by their world bounds); overlaps send OnTriggerEnter/Stay/Exit
// and OnCollisionEnter/Exit, and a moving body is pushed out of a solid collider and bounces off it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
		public Vector3 size { get { return extents * 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public Vector3 ClosestPoint (Vector3 p) { return Vector3.Min (Vector3.Max (p, min), max); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		bool kinematic;

		// a body made kinematic stops: it moves only where it is put
		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; } }

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce (Vector3 force) { AddForce (force, ForceMode.Force); }

		/// <summary>
		/// Velocity changes at once, during the call. Unity applies the force in its next physics
		/// step.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			switch (mode) {
			case ForceMode.Force:
				velocity += force * Time.fixedDeltaTime / mass;
				break;
			case ForceMode.Acceleration:
				velocity += force * Time.fixedDeltaTime;
				break;
			case ForceMode.Impulse:
				velocity += force / mass;
				break;
			default:
				velocity += force;
				break;
			}
		}

		/// <summary>
		/// The torque is divided by mass, not by an inertia tensor as in Unity.
		/// </summary>
		public void AddTorque (Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime / mass; }

		public void Sleep () { velocity = angularVelocity = Vector3.zero; }
	}

	public class Collider : Component
	{
		public bool isTrigger, enabled = true;
		public Vector3 center;

		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody> (); } }

		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }

		public virtual Bounds bounds {
			get {
				Vector3 h = Vector3.Scale (HalfSize, transform.lossyScale), e = Vector3.zero;
				Quaternion r = transform.rotation;
				foreach (Vector3 axis in new[] { Vector3.right * h.x, Vector3.up * h.y, Vector3.forward * h.z }) {
					Vector3 w = r * axis;
					e += new Vector3 (Math.Abs (w.x), Math.Abs (w.y), Math.Abs (w.z));
				}
				return new Bounds (transform.TransformPoint (center), e * 2);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 HalfSize { get { return size / 2; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max (Math.Abs (s.x), Math.Max (Math.Abs (s.y), Math.Abs (s.z))); } }
		public override Bounds bounds { get { return new Bounds (transform.TransformPoint (center), Vector3.one * WorldRadius * 2); } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		public int direction = 1;

		internal override Vector3 HalfSize {
			get {
				Vector3 h = Vector3.one * radius;
				h [direction] = Math.Max (radius, height / 2);
				return h;
			}
		}
	}

	public class ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();

		internal static void Reset () { touching.Clear (); }

		static bool Live (Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		/// <summary>One fixed step: bodies move, solid contacts push apart, and the messages go out.</summary>
		internal static void Simulate ()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider> colliders = Engine.SceneObjects ().Where (g => g.activeInHierarchy)
				.SelectMany (g => g.components.OfType<Collider> ()).Where (Live).ToList ();
			foreach (Rigidbody body in colliders.Select (c => c.attachedRigidbody).Where (b => b && !b.isKinematic).Distinct ()) {
				if (body.useGravity)
					body.velocity += gravity * dt;
				body.velocity *= Math.Max (0, 1 - body.drag * dt);
				for (int axis = 0; axis < 3; axis++)
					if (((int)body.constraints & (2 << axis)) != 0)
						body.velocity [axis] = 0;
				// Angular velocity is only damped here and never rotates the transform, unlike
				// Unity. The FreezeRotation flags are never read.
				body.angularVelocity *= Math.Max (0, 1 - body.angularDrag * dt);
				body.transform.position += body.velocity * dt;
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((!ra && !rb) || ra == rb)
						continue;
					Vector3 push;
					if (Overlap (a, b, out push))
						now.Add (Tuple.Create (a, b));
					// Only a moving body against a static or kinematic one is pushed out. Two
					// non-kinematic bodies are left overlapping, where Unity separates them.
					if (!a.isTrigger && !b.isTrigger && push != Vector3.zero) {
						if (ra && !ra.isKinematic && (!rb || rb.isKinematic))
							Resolve (ra, push);
						else if (rb && !rb.isKinematic && (!ra || ra.isKinematic))
							Resolve (rb, -push);
					}
				}
			foreach (Tuple<Collider, Collider> pair in now)
				Send (pair, touching.Contains (pair) ? "Stay" : "Enter");
			foreach (Tuple<Collider, Collider> pair in touching.Where (p => !now.Contains (p)).ToList ())
				if (pair.Item1 && pair.Item2)
					Send (pair, "Exit");
			touching = now;
		}

		static void Resolve (Rigidbody body, Vector3 push)
		{
			body.transform.position += push;
			Vector3 n = push.normalized;
			float into = Vector3.Dot (body.velocity, n);
			// Bounces at half the incoming speed: with into at -4, velocity changes by n times 6,
			// leaving +2 along n. Unity's default material has no bounce.
			if (into < 0)
				body.velocity -= n * into * 1.5f;
		}

		static void Send (Tuple<Collider, Collider> pair, string phase)
		{
			Collider a = pair.Item1, b = pair.Item2;
			if (a.isTrigger || b.isTrigger) {
				if (phase == "Stay" && !(Live (a) && Live (b)))
					return;
				a.gameObject.SendMessage ("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage ("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
			} else if (phase != "Stay") {
				Vector3 va = a.attachedRigidbody ? a.attachedRigidbody.velocity : Vector3.zero;
				Vector3 vb = b.attachedRigidbody ? b.attachedRigidbody.velocity : Vector3.zero;
				// The normal is left at zero, where Unity's contact carries the surface normal.
				ContactPoint[] at = { new ContactPoint { point = a.bounds.ClosestPoint (b.bounds.center) } };
				a.gameObject.SendMessage ("OnCollision" + phase, new Collision { collider = b, relativeVelocity = vb - va, contacts = at }, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage ("OnCollision" + phase, new Collision { collider = a, relativeVelocity = va - vb, contacts = at }, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>Whether two volumes overlap, and the shortest move of the first that parts them.</summary>
		static bool Overlap (Collider a, Collider b, out Vector3 push)
		{
			push = Vector3.zero;
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			Bounds ba = a.bounds, bb = b.bounds;
			if (sa != null && sb != null) {
				Vector3 d = ba.center - bb.center;
				float depth = sa.WorldRadius + sb.WorldRadius - d.magnitude;
				if (depth <= 0)
					return false;
				push = (d.sqrMagnitude < 1e-8f ? Vector3.up : d.normalized) * depth;
				return true;
			}
			if (sa != null || sb != null) {
				SphereCollider s = sa ?? sb;
				Bounds box = sa != null ? bb : ba;
				Vector3 c = s.bounds.center, p = box.ClosestPoint (c), d = c - p;
				float r = s.WorldRadius;
				if (d.sqrMagnitude >= r * r)
					return false;
				if (d.sqrMagnitude > 1e-8f)
					push = d.normalized * (r - d.magnitude);
				else
					push = BoxPush (new Bounds (c, Vector3.one * r * 2), box);
				if (sb != null)
					push = -push;
				return true;
			}
			if (!(ba.min.x < bb.max.x && ba.max.x > bb.min.x && ba.min.y < bb.max.y && ba.max.y > bb.min.y && ba.min.z < bb.max.z && ba.max.z > bb.min.z))
				return false;
			push = BoxPush (ba, bb);
			return true;
		}

		static Vector3 BoxPush (Bounds a, Bounds b)
		{
			Vector3 best = Vector3.zero;
			float least = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float up = b.max [i] - a.min [i], down = a.max [i] - b.min [i];
				float depth = Math.Min (up, down);
				if (depth < least) {
					least = depth;
					best = Vector3.zero;
					best [i] = up < down ? up : -down;
				}
			}
			return best;
		}
	}
}
