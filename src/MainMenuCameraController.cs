using UnityEngine;

public class MainMenuCameraController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The camera starts moving 3 s after the scene starts.
		Invoke("animate",3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void animate(){
		GetComponent<TranslateObject> ().enabled = true;
	}
}
