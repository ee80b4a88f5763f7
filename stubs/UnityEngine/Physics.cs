// Stand-in for Unity's Physics: colliders as world axis-aligned boxes, simple bodies, contact messages, raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// This stub has only Force and Impulse; Unity's ForceMode also has Acceleration and
	/// VelocityChange.
	/// </summary>
	public enum ForceMode { Force, Impulse }

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Touch = 1e-4f;
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		static Physics()
		{
			Host.Resetting += () => { ignored.Clear(); contacts.Clear(); };
		}

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) {
				ignored.Add((a, b));
				ignored.Add((b, a));
			} else {
				ignored.Remove((a, b));
				ignored.Remove((b, a));
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray, out hit, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 o = ray.origin, d = ray.direction.normalized;
			bool found = false;
			foreach (Collider c in Colliders()) {
				Vector3 min, max;
				c.GetBox(out min, out max);
				if (Inside(o, min, max)) {
					continue;
				}
				float t;
				if (!Slab(o, d, min, max, out t) || t > maxDistance || (found && t >= hit.distance)) {
					continue;
				}
				hit = new RaycastHit { point = o + d * t, distance = t, collider = c };
				found = true;
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Colliders()) {
				Vector3 min, max;
				c.GetBox(out min, out max);
				Vector3 p = Max(min, Min(max, position));
				if ((p - position).sqrMagnitude <= radius * radius) {
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		internal static void Step(float dt)
		{
			List<Collider> all = Colliders();
			Dictionary<Collider, Rigidbody> attached = new Dictionary<Collider, Rigidbody>();
			Dictionary<Rigidbody, List<Collider>> solid = new Dictionary<Rigidbody, List<Collider>>();
			List<Collider> statics = new List<Collider>();
			foreach (Collider c in all) {
				Rigidbody r = attached[c] = c.attachedRigidbody;
				if (!c.isTrigger && r != null) {
					if (!solid.ContainsKey(r)) {
						solid[r] = new List<Collider>();
					}
					solid[r].Add(c);
				} else if (!c.isTrigger && !(c is CharacterController)) {
					statics.Add(c);
				}
			}
			foreach (Rigidbody body in Components<Rigidbody>()) {
				if (body.isKinematic) {
					body.pending = Vector3.zero;
					continue;
				}
				Vector3 v = body.velocity;
				if (body.useGravity) {
					v += gravity * dt;
				}
				ConstantForce cf = body.GetComponent<ConstantForce>();
				if (cf != null && cf.enabled) {
					body.pending += cf.force / body.mass;
				}
				v += body.pending * dt;
				body.pending = Vector3.zero;
				v *= 1f / (1f + body.drag * dt);
				body.velocity = v;
				// Bodies only move in a straight line here: no angular motion or torque is
				// simulated, unlike Unity's Rigidbody, which turns on contact.
				body.transform.position += v * dt;
				List<Collider> own;
				if (solid.TryGetValue(body, out own)) {
					foreach (Collider c in own) {
						// Each body is pushed out of static colliders only, so two rigidbodies can
						// overlap and stay that way here, while Unity separates them.
						PushOut(c, statics, body);
					}
				}
			}
			foreach (CharacterJoint joint in Components<CharacterJoint>()) {
				joint.Step();
			}
			Contacts(all, attached);
		}

		internal static void PushOut(Collider c, List<Collider> statics, Rigidbody body)
		{
			foreach (Collider s in statics) {
				if (s == c || ignored.Contains((c, s))) {
					continue;
				}
				Vector3 amin, amax, bmin, bmax;
				c.GetBox(out amin, out amax);
				s.GetBox(out bmin, out bmax);
				if (!Overlap(amin, amax, bmin, bmax, 0)) {
					continue;
				}
				int axis = 0;
				float best = float.PositiveInfinity, move = 0;
				for (int i = 0; i < 3; i++) {
					float up = At(bmax, i) - At(amin, i), down = At(amax, i) - At(bmin, i);
					float m = up < down ? up : -down;
					if (Math.Abs(m) < best) {
						best = Math.Abs(m);
						move = m;
						axis = i;
					}
				}
				(body != null ? body.transform : c.transform).position += With(Vector3.zero, axis, move);
				if (body != null && At(body.velocity, axis) * move < 0) {
					body.velocity = With(body.velocity, axis, 0);
				}
			}
		}

		static void Contacts(List<Collider> all, Dictionary<Collider, Rigidbody> attached)
		{
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			int n = all.Count;
			Rigidbody[] body = new Rigidbody[n];
			Vector3[] min = new Vector3[n], max = new Vector3[n];
			for (int i = 0; i < n; i++) {
				body[i] = attached[all[i]];
				all[i].GetBox(out min[i], out max[i]);
			}
			for (int i = 0; i < n; i++) {
				Collider a = all[i];
				Rigidbody ra = body[i];
				bool da = ra != null || a is CharacterController;
				for (int j = i + 1; j < n; j++) {
					Collider b = all[j];
					Rigidbody rb = body[j];
					if (!da && rb == null && !(b is CharacterController) || ra != null && ra == rb || !Overlap(min[i], max[i], min[j], max[j], Touch) || ignored.Contains((a, b))) {
						continue;
					}
					// Solid pairs need a moving (non-kinematic) body; trigger pairs need any body or a CharacterController.
					bool trigger = a.isTrigger || b.isTrigger;
					if (trigger || ra != null && !ra.isKinematic || rb != null && !rb.isKinematic) {
						now[(a, b)] = trigger;
					}
				}
			}
			foreach (KeyValuePair<(Collider, Collider), bool> p in now) {
				Send(p.Key.Item1, p.Key.Item2, p.Value, Has(contacts, p.Key) ? "Stay" : "Enter");
			}
			foreach (KeyValuePair<(Collider, Collider), bool> p in contacts) {
				if (!Has(now, p.Key) && Takes(p.Key.Item1) && Takes(p.Key.Item2)) {
					Send(p.Key.Item1, p.Key.Item2, p.Value, "Exit");
				}
			}
			contacts = now;
		}

		static bool Has(Dictionary<(Collider, Collider), bool> set, (Collider, Collider) p)
		{
			return set.ContainsKey(p) || set.ContainsKey((p.Item2, p.Item1));
		}

		static void Send(Collider a, Collider b, bool trigger, string phase)
		{
			if (trigger) {
				Deliver(a, "OnTrigger" + phase, b);
				Deliver(b, "OnTrigger" + phase, a);
			} else {
				Deliver(a, "OnCollision" + phase, Info(a, b));
				Deliver(b, "OnCollision" + phase, Info(b, a));
			}
		}

		static void Deliver(Collider to, string message, object arg)
		{
			if (to == null) {
				return;
			}
			GameObject own = to.gameObject;
			own.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = to.attachedRigidbody;
			if (body != null && !ReferenceEquals(body.gameObject, own)) {
				body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			}
		}

		static Collision Info(Collider self, Collider other)
		{
			Vector3 amin, amax, bmin, bmax;
			self.GetBox(out amin, out amax);
			other.GetBox(out bmin, out bmax);
			Vector3 lo = Max(amin, bmin), hi = Min(amax, bmax);
			// This stub gives one contact at the centre of the two boxes' overlap; Unity reports
			// the points where the colliders' shapes actually touch.
			ContactPoint cp = new ContactPoint { point = (lo + hi) * 0.5f };
			return new Collision { collider = other, rigidbody = other.attachedRigidbody, contacts = new[] { cp } };
		}

		static bool Takes(Collider c)
		{
			return c != null && c.enabled && c.gameObject.activeInHierarchy;
		}

		internal static List<Collider> Colliders()
		{
			return Components<Collider>().FindAll(c => c.enabled);
		}

		internal static List<T> Components<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Host.Live) {
				if (go.activeInHierarchy) {
					list.AddRange(go.GetComponents<T>());
				}
			}
			return list;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}

		internal static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax, float slack)
		{
			return amin.x < bmax.x + slack && bmin.x < amax.x + slack && amin.y < bmax.y + slack && bmin.y < amax.y + slack
				&& amin.z < bmax.z + slack && bmin.z < amax.z + slack;
		}

		static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float near = 0, far = float.PositiveInfinity;
			t = 0;
			for (int i = 0; i < 3; i++) {
				float oi = At(o, i), di = At(d, i), lo = At(min, i), hi = At(max, i);
				if (Math.Abs(di) < 1e-9f) {
					if (oi < lo || oi > hi) {
						return false;
					}
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) {
					float s = t1; t1 = t2; t2 = s;
				}
				if (t1 > near) {
					near = t1;
				}
				far = Math.Min(far, t2);
				if (near > far) {
					return false;
				}
			}
			t = near;
			return true;
		}

		internal static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static Vector3 With(Vector3 v, int i, float x) { if (i == 0) v.x = x; else if (i == 1) v.y = x; else v.z = x; return v; }
		static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
		internal static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
	}
}
