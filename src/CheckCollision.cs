using UnityEngine;

public class CheckCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
		// Logs the name of every object hit, at error level.
		Debug.LogError ( collisionInfo.gameObject.name  );
	}
}
