// Stand-in for Unity's colliders: each one a world axis-aligned box (the bounds of its rotated, scaled shape).
using System;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) {
						return r;
					}
				}
				return null;
			}
		}

		internal abstract void GetBox(out Vector3 min, out Vector3 max);

		// A box of half size `half` around local point `center`, turned and scaled with the transform.
		protected void Box(Vector3 center, Vector3 half, out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Quaternion r = t.rotation;
			Vector3 c = t.position + r * Physics.Mul(center, s);
			Vector3 ax = Abs(r * new Vector3(half.x * s.x, 0, 0)), ay = Abs(r * new Vector3(0, half.y * s.y, 0)), az = Abs(r * new Vector3(0, 0, half.z * s.z));
			Vector3 e = ax + ay + az;
			min = c - e;
			max = c + e;
		}

		static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Box(center, size * 0.5f, out min, out max);
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 c = transform.position + transform.rotation * Physics.Mul(center, s);
			min = c - new Vector3(r, r, r);
			max = c + new Vector3(r, r, r);
		}
	}

	// Moves by Move only, kept out of solid colliders that have no Rigidbody.
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Box(center, new Vector3(radius, Math.Max(height * 0.5f, radius), radius), out min, out max);
		}

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			if (enabled) {
				Physics.PushOut(this, Physics.Colliders().FindAll(c => !c.isTrigger && c.attachedRigidbody == null && !(c is CharacterController)), null);
			}
		}
	}
}
