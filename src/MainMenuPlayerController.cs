using UnityEngine;

public class MainMenuPlayerController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("startWalk",3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void startWalk(){
		// Walk animation and movement start together, 3 s in.
		GetComponent<Animator> ().SetBool ("IsWalk", true);
		GetComponent<TranslateObject> ().enabled = true;
	}
}
