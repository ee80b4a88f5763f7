/*
 * Draws a minimap overlay with immediate-mode GUI: a background texture, the player and
 * field-of-view markers, and one blip per tracked object. Start caches the player transform,
 * screen-derived sizes and the target list. LateUpdate rescans that list only while a timed search
 * started by StartSearch runs. DrawBlip turns each object's world offset from the player into a
 * rotated, zoomed screen offset, using shared scratch fields. Pause moves the radar off screen and
 * Resume restores it.
 */
using UnityEngine;
public class Radar : MonoBehaviour {
	public Texture blipPlayer;
	public Texture blipFOV;
	public Texture[] allBlips;
	Texture blipTargets;
	public Texture radarBG;
	public Transform centerObject;
	public float radarZoom;
	GameObject[] targets;
	bool isSearchOn;
	string targetTagFilter;
	public float radarXAdjustRatio;
	public float radarYAdjustRatio;
	float radarX;
	float radarY;
	float radarUpdatedX;
	float radarUpdatedY;
	float screenWidth;
	float screenHeight;
	int originalBGLength;
	int originalBGHeight;
	float radarBGSize;
	float radarBlipPos;
	float radarBlipSize;
	float radarUpdatedBlipSize;
	float playerBlipPos;
	float playerBlipSize;
	float playerUpdatedBlipSize;
	float playerFOVBlipPosX;
	float playerFOVBlipPosY;
	float playerFOVBlipSize;
	public float radarMaxDistance;
	float radarBoundaryDistance;
	Vector3 centerPos;
	Vector3 extPos;
	float dist;
	float dx;
	float dz;
	float deltay;
	float bX;
	float bY;
	float bXBoundary;
	float bYBoundary;
	bool searchFlag;
	private void Start()
	{
		centerObject = GameObject.FindWithTag ("Player").transform;
		radarBGSize = 3f;
		radarBlipSize = 45f;
		playerBlipSize = 9f;
		originalBGLength = 180;
		originalBGHeight = 183;
		playerBlipPos = 2.2f;
		radarBlipPos = 2.22f;
		playerFOVBlipPosX = 3f;
		playerFOVBlipPosY = 35f;
		playerFOVBlipSize = 20f;
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// Objects farther than radarMaxDistance but nearer than this are pinned to the radar edge;
		// for example, max 50 gives a limit of 500.
		radarBoundaryDistance = radarMaxDistance * 10f;

		// The radar is anchored in from the right edge; with a width of 1920 and a ratio of 4,
		// radarX = 1920 - 480 = 1440.
		radarX = Screen.width - (Screen.width / radarXAdjustRatio);
		radarY =  Screen.height / radarYAdjustRatio; 
		radarUpdatedX =  Screen.width / radarBGSize;
		radarUpdatedY = Screen.height / radarBGSize; 
		radarUpdatedBlipSize = Screen.width / radarBlipSize;
		// The divisor is 45 - 9 = 36, so the player marker is larger than a target blip: 1920/36 ≈
		// 53 px versus 1920/45 ≈ 43 px.
		playerUpdatedBlipSize = Screen.width / (radarBlipSize - playerBlipSize);

		if(Variables.currentLevelType.Equals(Variables.LevelType.Humans))
		{
			blipTargets = allBlips[0];
			targetTagFilter = "HumanAI";
		}

		isSearchOn = false;
		SearchObjects(targetTagFilter);
	}
	void OnGUI()
	{
		GUI.DrawTexture (new Rect (radarX, radarY, screenWidth / radarBGSize, screenHeight / radarBGSize), radarBG,ScaleMode.ScaleToFit);
		DrawBlip (centerObject.gameObject, blipPlayer);
		DrawBlip (centerObject.gameObject, blipFOV);
		DrawBlipsForTargets ();
	}
	private void LateUpdate()
	{
		if (isSearchOn) {
			SearchObjects (targetTagFilter);
		}
	}
	public void StartSearch(float searchTime)
	{
		isSearchOn = true;
		// StopSearch is called by name, so renaming it would leave the search running forever.
		Invoke ("StopSearch", searchTime);
	}
	void StopSearch()
	{
		isSearchOn = false;
	}
	void SearchObjects(string tagName)
	{
		// Only Humans levels have a target tag; other levels show no target blips.
		targets = tagName == null ? new GameObject[0] : GameObject.FindGameObjectsWithTag (tagName);
	}
	void DrawBlipsForTargets()
	{
		if (Variables.currentLevelType == Variables.LevelType.Humans) {
			for (int i = 0; i < targets.Length; i++) {
				// In Humans levels, targets 60 units or more from the player are skipped before
				// DrawBlip's own range checks.
				if (targets [i] && Vector3.Distance (targets [i].transform.position, centerObject.transform.position) < 60f) {
					DrawBlip (targets [i], blipTargets);
				}
			}
		} else {
			for (int i = 0; i < targets.Length; i++) {
				if (targets [i]) {
					DrawBlip (targets [i], blipTargets);
				}
			}
		}
	}
	void DrawBlip(GameObject go,Texture aTexture)
	{
		centerPos = centerObject.position;
		// For a null object, extPos keeps the position from the previous call.
		if (go != null) {
			extPos = go.transform.position;
		}
		dist = Vector3.Distance (centerPos, extPos);
		dx = centerPos.x - extPos.x;
		dz = centerPos.z - extPos.z;
		// Subtracting the player's yaw makes the radar rotate with its heading. For a target
		// straight ahead at yaw 0, atan2(0, -d) = 180, so deltay = -90, bX = 0 and bY = -dist,
		// which is upward because GUI y grows downward.
		deltay = Mathf.Atan2 (dx, dz) * 180 / Mathf.PI - 270 - centerObject.eulerAngles.y;

		bX = dist * Mathf.Cos (deltay * Mathf.PI / 180);
		bY = dist * Mathf.Sin (deltay * Mathf.PI / 180);

		bXBoundary = radarMaxDistance * Mathf.Cos (deltay * Mathf.PI / 180);
		bYBoundary = radarMaxDistance * Mathf.Sin (deltay * Mathf.PI / 180);

		// The offset is scaled by zoom and by the background's drawn height relative to its
		// 183-pixel source height.
		bX = bX * radarZoom * (radarUpdatedY / originalBGHeight);
		bY = bY * radarZoom * (radarUpdatedY / originalBGHeight);

		bXBoundary = bXBoundary * radarZoom * (radarUpdatedY / originalBGHeight);
		bYBoundary = bYBoundary * radarZoom * (radarUpdatedY / originalBGHeight);
		// The player and field-of-view textures are recognised by equality. For the player object
		// dist is 0, so they sit at their fixed anchors.
		if (dist <= radarMaxDistance) {
			if (!aTexture.Equals (blipFOV) && !aTexture.Equals (blipPlayer)) {
				GUI.DrawTexture (new Rect (radarX + (radarUpdatedX / radarBlipPos) + bX, radarY + (radarUpdatedY / radarBlipPos) + bY, radarUpdatedBlipSize, radarUpdatedBlipSize), aTexture);
			}
			if (aTexture.Equals (blipFOV)) {
				GUI.DrawTexture (new Rect (radarX + (radarUpdatedX / playerFOVBlipPosX) + bX, radarY + (radarUpdatedY / playerFOVBlipPosY) + bY, screenWidth / (playerFOVBlipSize - (playerBlipSize * 1.2f)), Screen.width / (playerFOVBlipSize - (playerBlipSize * 1.2f))), aTexture);
			}
			if (aTexture.Equals (blipPlayer)) {
				GUI.DrawTexture (new Rect (radarX + (radarUpdatedX / playerBlipPos) + bX, radarY + (radarUpdatedY / playerBlipPos) + bY, playerUpdatedBlipSize, playerUpdatedBlipSize), aTexture);
			}
		} else if(dist > radarMaxDistance && dist < radarBoundaryDistance && !aTexture.Equals (blipFOV) && !aTexture.Equals (blipPlayer))
		{
			GUI.DrawTexture (new Rect (radarX + (radarUpdatedX / radarBlipPos) + bXBoundary, radarY + (radarUpdatedY / radarBlipPos) + bYBoundary, radarUpdatedBlipSize, radarUpdatedBlipSize), aTexture);
		}
	}
	public void Pause()
	{
		// The radar is drawn far off screen instead of being skipped; Resume recomputes the normal
		// anchor.
		radarX = -1220f;
		radarY = -1220f;
	}
	public void Resume()
	{
		radarX = Screen.width - (Screen.width / radarXAdjustRatio);
		radarY =  Screen.height / radarYAdjustRatio; 
		
	}
	
}
