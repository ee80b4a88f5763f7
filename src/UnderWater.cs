/*
 * Changes fog, skybox and a child bubble particle effect when this object's world y drops below
 * underwaterLevel. Start records the scene's fog and skybox settings so that LateUpdate can
 * restore them on surfacing. The restore runs only while the bubbles are not yet stopped, so it
 * happens once per surfacing rather than every frame.
 */
using UnityEngine;

public class UnderWater : MonoBehaviour {
	public int underwaterLevel;
	
	private ParticleSystem bubbles;
	private Transform cameraTransform;
	private bool defaultFog;
	private Color defaultFogColor;
	private float defaultFogDensity;
	private Material defaultSkybox;
	private Material noSkybox;	
	
	void Start () {
		bubbles = transform.GetChild(0).GetComponent<ParticleSystem>();
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
		defaultSkybox = RenderSettings.skybox;
		Camera.main.backgroundColor = new Color (0.1f, 0.3f, 0.4f, 0.7f);
		cameraTransform = transform;
	}

	void LateUpdate (){
		if (cameraTransform.position.y < underwaterLevel) {
			if (!bubbles.isPlaying) 
				bubbles.Play ();

			// Water-coloured fog and no skybox, so the camera clears to the background colour set
			// in Start.
			RenderSettings.fog = true;
			RenderSettings.fogColor = Camera.main.backgroundColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.skybox = noSkybox;
		} else if (!bubbles.isStopped) {
			bubbles.Stop ();
			RenderSettings.fog = defaultFog;
			RenderSettings.fogColor = defaultFogColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.skybox = defaultSkybox;
		}	
	}	
}
