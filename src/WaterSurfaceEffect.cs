/*
 * Scrolls the renderer's main texture along v by waveSpeed units per second since startup.
 */
using UnityEngine;

public class WaterSurfaceEffect : MonoBehaviour {

	public float waveSpeed;
	
	private Renderer rend;
	private float offset;

	void Awake() {
		rend = GetComponent<Renderer>();
	}

	void LateUpdate(){

		offset = Time.time*waveSpeed;
		rend.material.mainTextureOffset = new Vector2 (0, offset);
	}
}
