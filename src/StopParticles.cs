/*
 * Stops the attached particle system 3 seconds after Awake through a name-based Invoke.
 */
using UnityEngine;

public class StopParticles : MonoBehaviour {

	const float stopTime = 3f;
	
	private ParticleSystem successEffect;

	void Awake () {

		successEffect = GetComponent<ParticleSystem>();
		Invoke ("stopParticles", stopTime);
	}

	private void stopParticles () {
		successEffect.Stop();
	}
}
