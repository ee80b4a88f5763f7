/*
 * Three seconds after start, spawns the mission-objective popup from Resources.
 */
using UnityEngine;

public class MissionObjective : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("instantiateMissionObjective",3f);
	}

	void Update () {
	
	}

	void instantiateMissionObjective(){
		Instantiate(Resources.Load("uGUIMenus/MissionObjectivePopUp"));
	}
}
