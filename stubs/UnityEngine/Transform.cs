// Stand-in for Unity's Transform: local position/rotation/scale under a parent chain, world values computed from it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		internal Transform parentTr;
		internal List<Transform> children = new List<Transform>();

		internal void Replace(Transform old)
		{
			localPos = old.localPos; localRot = old.localRot; localScl = old.localScl;
			parentTr = old.parentTr; children = old.children;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(old)] = this;
			foreach (Transform c in children) c.parentTr = this;
			old.destroyed = true;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		/// <summary>
		/// This stub multiplies scales axis by axis and ignores rotations in the parent chain;
		/// Unity derives lossyScale from the world matrix, so rotated parents with uneven scale
		/// give other values.
		/// </summary>
		public Vector3 lossyScale { get { return parentTr == null ? localScl : Vector3.Scale(parentTr.lossyScale, localScl); } }
		public Vector3 position
		{
			get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
			set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTr == null ? localRot : parentTr.rotation * localRot; }
			set { localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 t) { position += TransformDirection(t); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr) return;
			Vector3 pos = position, scl = lossyScale;
			Quaternion rot = rotation;
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3(ps.x == 0 ? 0 : scl.x / ps.x, ps.y == 0 ? 0 : scl.y / ps.y, ps.z == 0 ? 0 : scl.z / ps.z);
			}
			Host.Sync(gameObject);
		}
		public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
