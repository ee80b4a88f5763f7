/*
 * Spawns the level content at the world origin in Start. Free mode sets the current level to -1
 * and spawns the free-mode prefab. Career mode spawns the allLevelsData entry for the current
 * level plus the shared levels-mode prefab.
 */
using UnityEngine;

public class LevelsDevelopment : MonoBehaviour {

	public GameObject[] allLevelsData;
	public GameObject freeModeData;
	public GameObject levelsModeData;

	[HideInInspector]
	public GameObject currentLevelData;

	// Use this for initialization
	void Awake () {
	
	}
	void Start () {
	
		GetData ();

	}

	void Update () {
	
	}

	void GetData()
	{
		if(!SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			UserPrefs.currentLevel = -1;
			currentLevelData = Instantiate (freeModeData, Vector3.zero, Quaternion.identity);
		}
		else
		{
			// UserPrefs.currentLevel must be a valid index into allLevelsData here.
			currentLevelData = Instantiate (allLevelsData[UserPrefs.currentLevel], Vector3.zero, Quaternion.identity);
			Instantiate (levelsModeData, Vector3.zero, Quaternion.identity);
		}
	}
}
