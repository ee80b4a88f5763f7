// Stand-in for Unity's Component, Behaviour, MonoBehaviour and ScriptableObject: script base classes driven by Host.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		// Called on each component copy after Instantiate; components holding mutable collections copy them here.
		protected internal virtual void OnCloned(Object original) { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour) Host.Sync((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this); }
		public void Invoke(string methodName, float time) { Host.AddTimer(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddTimer(this, methodName, time, repeatRate); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Unlike Unity's CreateInstance, no Awake or OnEnable message reaches the new instance
		/// here.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}
}
