using UnityEngine;

/// <summary>
/// The fields are static, so their values belong to the type and stay set across scene loads.
/// </summary>
public class AutoLevelsDataSave : MonoBehaviour {

	public static Vector3[] Positions = null;
	public static Quaternion[] rotations;
	public static int NumberOfTargets;
	public static int TargetIndex;
	public static bool LevelRestart;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
