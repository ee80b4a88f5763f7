/*
 * Exposes a public call that starts the assigned running-dust particle effect.
 */
using UnityEngine;

public class MenuPlayerController : MonoBehaviour {
		
	//Runtime Content Objects
	public ParticleSystem runningEffect;

	void Start () {

	}
		
	void Update () {

	}

	public void playDustEffect(){
		runningEffect.Play ();
	}
}
