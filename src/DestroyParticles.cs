/*
 * Destroys its own game object time seconds after it starts.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour {

    public float time;

    void Start() {
        Destroy(gameObject, time);
    }
}
