/*
 * At start, gives the main camera shorter cull distances for layers 8, 9, 10 and 13.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float[] distance = new float[32];
		distance[8] = 140.0f;
		distance[9] = 220.0f;
		distance[10] = 220.0f;
		distance[13] = 60.0f;

		// Layers left at zero use the camera's far clip plane.
		Camera.main.layerCullDistances = distance;
	}
}
