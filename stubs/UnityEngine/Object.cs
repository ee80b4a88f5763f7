// Stand-in for Unity's Object: names, ids, Destroy, Instantiate, Find, and destroyed objects that equal null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { DontSave = 52, HideAndDontSave = 61 }
	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public HideFlags hideFlags;

		internal bool IsAlive { get { return !destroyed; } }
		internal Object CloneRaw() { return (Object)MemberwiseClone(); }

		public string name
		{
			get { Component c = this as Component; return (object)c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if ((object)c != null) c.gameObject.name = value; else objectName = value; }
		}
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj) Host.ScheduleDestroy(obj, t);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			// This stub marks child objects too; Unity's DontDestroyOnLoad works only on root
			// GameObjects or on components of root GameObjects.
			if (go) go.kept = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindObjectsOfType(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.Live)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
	}
}
