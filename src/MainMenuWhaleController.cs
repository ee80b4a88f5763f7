using UnityEngine;

public class MainMenuWhaleController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit per second along local -Z, which also takes the object's rotation into
		// account.
		transform.Translate(-Vector3.forward * Time.deltaTime);
	}
}
