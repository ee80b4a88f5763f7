/*
 * Gives each subclass one instance that survives scene loads, found in the scene or created on
 * first access.
 */
using UnityEngine;
/// <summary>
/// Singeltone base
/// </summary>

public class SingeltonBase<T> : MonoBehaviour where T : Component
{
	private static T _instance;
	
	public static T Instance {

		get {
			
			if (_instance == null) {
				// Falls back to a scene search, then to a new hidden object that is neither saved
				// nor shown.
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
		// The first copy to wake claims the slot; any later copy destroys its whole GameObject.
		Object.DontDestroyOnLoad (gameObject);
		if (_instance == null) {
			_instance = this as T;
			
		} else if (_instance != this) {
			
			Destroy (this.gameObject);
		}
		
	}
}
