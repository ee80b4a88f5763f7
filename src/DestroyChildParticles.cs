/*
 * Destroys the parent object once this object's particle system has finished playing.
 */
using UnityEngine;

public class DestroyChildParticles : MonoBehaviour {

	void LateUpdate () {
        if (!GetComponent<ParticleSystem>().IsAlive())
            Destroy(transform.parent.gameObject);
	}
}
