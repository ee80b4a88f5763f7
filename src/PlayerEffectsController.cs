/*
 * Looks up three named child particle systems on Start and stops them. Other scripts then call
 * play and stop methods to toggle the wind, running and water effects.
 */
using UnityEngine;

public class PlayerEffectsController : MonoBehaviour {

	ParticleSystem windEffect;
	ParticleSystem runningEffect;
	ParticleSystem waterEffect;

	[HideInInspector]
	public bool isOnWater;



	// Use this for initialization
	void Start () {
		// Each of WindEffect, RunningEffect and WaterEffect must exist as a direct child;
		// otherwise FindChild returns null and the GetComponent call that follows throws.
		windEffect = transform.FindChild ("WindEffect").GetComponent<ParticleSystem> ();
		runningEffect = transform.FindChild ("RunningEffect").GetComponent<ParticleSystem> ();
		waterEffect = transform.FindChild ("WaterEffect").GetComponent<ParticleSystem> ();

		windEffect.Stop ();
		runningEffect.Stop ();
		waterEffect.Stop ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void playWindEffect() {
		windEffect.Play ();
		windEffect.enableEmission = true;
	}
	public void stopWindEffect(){
		// Only turns emission off and leaves the system playing, so particles already emitted can
		// finish. playWindEffect turns emission back on.
		windEffect.enableEmission = false;
	}

	public void playRunEffect() {
		runningEffect.Play ();
	}
	public void stopRunEffect() {
		runningEffect.Stop ();
		runningEffect.enableEmission = false;
	}
	/// <summary>
	/// Re-enables emission, which stopRunEffect turned off. After a stop, playRunEffect alone
	/// restarts the system without emitting.
	/// </summary>
	public void EnableRunEffect() {
		runningEffect.Play ();
		runningEffect.enableEmission = true;
	}
	public void playWaterEffect() {
		waterEffect.Play ();
	}
	public void stopWaterEffect() {
		waterEffect.Stop ();
	}

}
