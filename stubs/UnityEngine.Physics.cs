// Stand-in for the Unity engine (UnityEngine): rigidbodies, box colliders, triggers and collisions.
// Plain physics: a body that is not kinematic moves by velocity, forces and gravity in 0.02 s steps, is
// swept against the static and kinematic colliders (axis-aligned world boxes), bounces off solids and
// sends OnCollisionEnter / OnTriggerEnter. Two moving bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0 }

	public sealed class Rigidbody : Component
	{
		internal Vector3 v, force;
		/// <summary>
		/// A body sleeps only after Sleep and wakes only when its velocity is set or a force is
		/// added; it never falls asleep by itself, unlike Unity, which puts bodies that slow down
		/// to sleep.
		/// </summary>
		internal bool sleeping;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		/// <summary>
		/// Constraints are only stored; the simulation never reads them, so no axis is frozen,
		/// unlike Unity, which locks the chosen axes.
		/// </summary>
		public RigidbodyConstraints constraints;
		public Vector3 velocity { get => v; set { v = value; sleeping = false; } }
		public void AddForce(Vector3 f) { force += f; sleeping = false; }
		public void Sleep() { sleeping = true; v = Vector3.zero; }
	}

	public class Collider : Component
	{
		public bool isTrigger, enabled = true;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent) { var b = t.go.GetComponent<Rigidbody>(); if (b != null) return b; }
				return null;
			}
		}
		/// <summary>
		/// A collider other than a BoxCollider is a single point at its position here.
		/// </summary>
		internal virtual void box(out Vector3 c, out Vector3 h) { c = transform.position; h = Vector3.zero; }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		// the world axis-aligned box around the (rotated, scaled) box
		internal override void box(out Vector3 c, out Vector3 h)
		{
			var t = transform;
			c = t.TransformPoint(center);
			var q = t.rotation;
			var e = Vector3.Scale(size, t.lossyScale) * 0.5f;
			// Unity tests the rotated box itself; here a rotated box collides as the larger
			// world-aligned box that holds it.
			Vector3 ax = q * new Vector3(e.x, 0, 0), ay = q * new Vector3(0, e.y, 0), az = q * new Vector3(0, 0, e.z);
			h = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
		}
	}

	public sealed class Collision
	{
		public Collider collider { get; }
		internal Rigidbody rigidbody { get; }
		public Vector3 relativeVelocity { get; }
		public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
		public Transform transform => gameObject.transform;
		internal Collision(Collider c, Rigidbody b, Vector3 rel) { collider = c; rigidbody = b; relativeVelocity = rel; }
	}

	internal static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>
		/// Each hit reflects the normal speed at half its size and keeps 98% of the sliding speed.
		/// A rebound under 0.5 is dropped to 0. Unity's default material does not bounce at all.
		/// </summary>
		const float skin = 0.001f, restitution = 0.5f, friction = 0.98f, rest = 0.5f;
		static HashSet<long> contacts = new HashSet<long>(), triggers = new HashSet<long>();

		internal static void reset() { contacts.Clear(); triggers.Clear(); }

		static long key(Collider a, Collider b) => a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id;
		static float at(Vector3 v, int k) => k == 0 ? v.x : k == 1 ? v.y : v.z;
		static Vector3 axis(int k, float s) => new Vector3(k == 0 ? s : 0, k == 1 ? s : 0, k == 2 ? s : 0);

		internal static void simulate(float dt)
		{
			var cols = new List<Collider>();
			var bodies = new List<Rigidbody>();
			foreach (var g in Cengine.objects)
				if (g.activeInHierarchy)
					foreach (var c in g.comps)
						if (c is Collider k && k.enabled) cols.Add(k);
						else if (c is Rigidbody b) bodies.Add(b);
			var owner = cols.ToDictionary(c => c, c => c.attachedRigidbody);
			var events = new List<Action>();
			var touched = new HashSet<long>();
			var inside = new HashSet<long>();
			foreach (var b in bodies)
			{
				var mine = cols.Where(c => owner[c] == b).ToList();
				var segs = new List<(Vector3 from, Vector3 to)>();
				if (!b.isKinematic && !b.sleeping)
					move(b, mine, cols.Where(c => !c.isTrigger && (owner[c] == null || owner[c].isKinematic) && owner[c] != b).ToList(), owner, dt, segs, events, touched);
				var end = b.transform.position;
				if (segs.Count == 0) segs.Add((end, end));
				// triggers: entered somewhere on the path, once per entry
				foreach (var c in mine)
				{
					c.box(out var cc, out var ch);
					var off = cc - end;
					foreach (var o in cols)
					{
						if (owner[o] == b || !c.isTrigger && !o.isTrigger) continue;
						o.box(out var oc, out var oh);
						long k = key(c, o);
						if (sweep(end + off, ch, Vector3.zero, oc, oh, out _, out _, out _)) inside.Add(k);
						if (!triggers.Contains(k) && segs.Any(s => sweep(s.from + off, ch, s.to - s.from, oc, oh, out _, out _, out _)))
						{
							triggers.Add(k);
							Collider a = c, z = o;
							events.Add(() => { tell(a, "OnTriggerEnter", z); tell(z, "OnTriggerEnter", a); });
						}
					}
				}
			}
			triggers = inside;
			// a contact ends when the two are apart
			contacts.RemoveWhere(k => !touched.Contains(k));
			foreach (var e in events) e();
		}

		static void move(Rigidbody b, List<Collider> mine, List<Collider> solids, Dictionary<Collider, Rigidbody> owner, float dt,
			List<(Vector3, Vector3)> segs, List<Action> events, HashSet<long> touched)
		{
			var v = b.v;
			if (b.useGravity) v += gravity * dt;
			v += b.force * (dt / b.mass);
			b.force = Vector3.zero;
			if (b.drag > 0) v *= Mathf.Clamp01(1 - b.drag * dt);
			float left = 1;
			for (int it = 0; it < 4 && left > 1e-4f; it++)
			{
				var p = b.transform.position;
				var d = v * (dt * left);
				float best = float.MaxValue, bestPen = 0;
				Vector3 n = default;
				Collider hc = null, ho = null;
				foreach (var c in mine)
				{
					if (c.isTrigger) continue;
					c.box(out var cc, out var ch);
					foreach (var o in solids)
					{
						o.box(out var oc, out var oh);
						if (sweep(cc, ch, d, oc, oh, out float t, out var nn, out float pen) && t < best) { best = t; n = nn; bestPen = pen; hc = c; ho = o; }
					}
				}
				if (hc == null) { b.transform.position = p + d; segs.Add((p, p + d)); break; }
				var q = p + d * best + n * (bestPen + skin);
				b.transform.position = q;
				segs.Add((p, q));
				long k = key(hc, ho);
				touched.Add(k);
				if (contacts.Add(k))
				{
					var ob = owner[ho];
					Collider a = hc, z = ho;
					var rel = v - (ob != null ? ob.v : Vector3.zero);
					events.Add(() => { tell(a, "OnCollisionEnter", new Collision(z, ob, rel)); tell(z, "OnCollisionEnter", new Collision(a, b, -rel)); });
				}
				float vn = Vector3.Dot(v, n);
				if (vn < 0)
				{
					var vt = (v - n * vn) * friction;
					vn *= -restitution;
					v = vt + n * (vn < rest ? 0 : vn);
				}
				left *= 1 - best;
			}
			b.v = v;
		}

		// Box a (centre ac, half size ah) moving by d against box b: the fraction t of d where they meet and
		// the face normal (from b to a); boxes that already overlap meet at t 0, pushed out by pen along n.
		static bool sweep(Vector3 ac, Vector3 ah, Vector3 d, Vector3 bc, Vector3 bh, out float t, out Vector3 n, out float pen)
		{
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			int ax = -1;
			float sign = 0;
			t = 0; n = default; pen = 0;
			for (int k = 0; k < 3; k++)
			{
				float lo = at(bc, k) - at(bh, k) - at(ah, k), hi = at(bc, k) + at(bh, k) + at(ah, k), p = at(ac, k), dk = at(d, k);
				if (Math.Abs(dk) < 1e-9f) { if (p <= lo || p >= hi) return false; continue; }
				float t1 = (lo - p) / dk, t2 = (hi - p) / dk;
				if (t1 > t2) (t1, t2) = (t2, t1);
				if (t1 > enter) { enter = t1; ax = k; sign = dk > 0 ? -1 : 1; }
				exit = Math.Min(exit, t2);
			}
			if (enter >= exit || exit <= 0 || enter > 1) return false;
			if (enter >= 0) { t = enter; n = axis(ax, sign); return true; }
			pen = float.MaxValue;
			for (int k = 0; k < 3; k++)
			{
				float diff = at(ac, k) - at(bc, k), o = at(ah, k) + at(bh, k) - Math.Abs(diff);
				if (o < pen) { pen = o; n = axis(k, diff < 0 ? -1 : 1); }
			}
			return true;
		}

		// a message to every script on the collider's object and on its body's object
		static void tell(Collider c, string msg, object arg)
		{
			if (c.destroyed) return;
			var body = c.attachedRigidbody;
			var gos = new List<GameObject> { c.gameObject };
			if (body != null && body.gameObject != c.gameObject) gos.Add(body.gameObject);
			foreach (var g in gos)
				foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray())
					if (m.awoken && !m.destroyed) Cengine.send(m, msg, arg);
		}
	}
}
