using UnityEngine;

public class LevelCompleteFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Alpha grows by a share of itself, so it cannot start at zero; from 0.078 it reaches 1 in
		// roughly one second.
		GetComponent<CanvasGroup>().alpha=0.078f;	
	}
	
	// Update is called once per frame
	void Update () {
		if(GetComponent<CanvasGroup>().alpha<1f){
			GetComponent<CanvasGroup>().alpha+=GetComponent<CanvasGroup>().alpha*Time.deltaTime*2.5f;
		}
		else{
			// Destroys the object tagged LevelComplete, which need not be this object.
			Destroy(GameObject.FindWithTag("LevelComplete"));
		}
	}
}
