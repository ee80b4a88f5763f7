using UnityEngine;

public class ScoreTextScript : MonoBehaviour {
	
	float startTime;
    public float fadeTime = 1.0f;
	// Use this for initialization
	void Start () {
	   startTime = Time.time;	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0, Time.deltaTime * 1.0f, 0);
		// Alpha falls linearly from 1 over fadeTime seconds. With 1.0, the text is half faded at
		// 0.5 s and destroyed at 1 s.
		float alpha = 1.0f - (Time.time - startTime)/fadeTime;
		GetComponent<TextMesh>().color = new Color( 1.0f, 1.0f, 1.0f, alpha );
		if( alpha <= 0 )
			Destroy( this.gameObject );
	}
}
