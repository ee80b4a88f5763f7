/*
 * Switches shared scene materials, the light's shadows, the snow emitter and the skybox between a
 * grass look and a snow look, chosen once in Awake from UserPrefs.currentLevel. Levels 0, 1, 2, 6,
 * 7, 8, 12, 13 and 14 get the grass textures, soft shadows, no snow and the skybox the scene
 * started with. Every other level gets the snow textures, hard shadows, snow and skyBoxSnow.
 */
using UnityEngine;

public class SceneMaterialChanger : MonoBehaviour {

	public EllipsoidParticleEmitter snowEffect;

	//Materials
	public Texture ground_Grass;
	public Texture ground_Snow;
	public Material ground_material;
	public Texture tree_Grass;
	public Texture tree_Snow;
	public Material tree_material;
	public Texture track_Grass;
	public Texture track_Snow;
	public Material track_material;
	public Texture tree_scape_Grass;
	public Texture tree_scape_Snow;
	public Material tree_scape_material;
	public Texture Oli_Tree_Grass;
	public Texture Oli_Tree_Snow;
	public Material Oli_Tree_material;
	public Texture background_Grass;
	public Texture background_Snow;
	public Material background_material;
	public Light DirectionLight;

	public Material skyBoxSnow;
	Material skyBoxNormal;

	void Awake () {
		// Captured before any change so that the grass branch can put back the scene's own skybox.
		skyBoxNormal = RenderSettings.skybox;

		if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 2 || UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 7 || UserPrefs.currentLevel == 8 || UserPrefs.currentLevel == 12 || UserPrefs.currentLevel == 13 || UserPrefs.currentLevel == 14){
			// These are shared materials, so every object that uses them changes at once.
			ground_material.mainTexture = ground_Grass;
			tree_material.mainTexture = tree_Grass;
			track_material.mainTexture = track_Grass;
			tree_scape_material.mainTexture = tree_scape_Grass;
			Oli_Tree_material.mainTexture = Oli_Tree_Grass;
			background_material.mainTexture = background_Grass;
			DirectionLight.shadows = LightShadows.Soft;
			snowEffect.enabled = false;
			RenderSettings.skybox = skyBoxNormal;
		}else{
			ground_material.mainTexture = ground_Snow;
			tree_material.mainTexture = tree_Snow;
			track_material.mainTexture = track_Snow;
			tree_scape_material.mainTexture = tree_scape_Snow;
			Oli_Tree_material.mainTexture = Oli_Tree_Snow;
			background_material.mainTexture = background_Snow;
			DirectionLight.shadows = LightShadows.Hard;
			snowEffect.enabled = true;
			RenderSettings.skybox = skyBoxSnow;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
