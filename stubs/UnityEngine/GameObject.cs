// Stand-in for Unity's GameObject: name, tag, active state, components, finding by name and tag, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool asset, asleep, kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Host.Register(this);
			tr = new Transform();
			tr.gameObject = this;
			components.Add(tr);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.Sync(this);
		}
		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type type)
		{
			if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null)
			{
				Debug.LogWarning("Can't add component '" + type.Name + "' to " + name + " because such a component is already added to the game object!");
				return null;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is Transform)
			{
				((Transform)c).Replace(tr);
				components[0] = c;
				tr = (Transform)c;
			}
			else components.Add(c);
			if (c is MonoBehaviour) Host.Sync((MonoBehaviour)c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}
		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T) found.Add((T)(object)c);
			foreach (Transform child in go.tr.children) Collect(child.gameObject, includeInactive, found);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored: a missing receiver is never reported, whereas Unity
			// logs an error under RequireReceiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c.IsAlive) Host.Send((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// The name is compared whole, so a path with slashes finds nothing here, whereas
			// Unity's Find walks such a path through the hierarchy.
			foreach (GameObject go in Host.Live) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag string is accepted and an unmatched one gives null, whereas Unity throws for
			// a tag not defined in its tag manager.
			foreach (GameObject go in Host.Live) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			if (tag == null) throw new System.ArgumentNullException("tag");
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.Live) if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}
}
