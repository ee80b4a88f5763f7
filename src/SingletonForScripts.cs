/*
 * Uses the same lazy lookup as SingeltonBase, but instances stay tied to their scene and
 * duplicates are not removed.
 */
using UnityEngine;
/// <summary>
/// Singeltone base
/// </summary>

public class SingletonForScripts<T> : MonoBehaviour where T : Component
{
    private static T _instance;
	
	public static T Instance {
		
		get {
			
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(T)) as T;
				
				if (_instance == null) {
					
					_instance = new GameObject { hideFlags = HideFlags.HideAndDontSave }.AddComponent (typeof(T)) as T;
					
				}
			}

			return _instance;
		}
	}
	
	public virtual void Awake ()
	{
		// Only the first Awake sets the slot. Once that object is destroyed, the slot compares
		// equal to null, and the getter searches again.
		if (_instance == null) {
			_instance = this as T;
			
		}
		
	}
}
