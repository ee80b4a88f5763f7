/*
 * Places the player and applies the selected material at start. Awake fills the spawn points from
 * the parent through Refrences.GetPoints, and Start uses them after that. Career mode indexes them
 * by the current level, and any other mode picks one at random.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
public class PlayerSpawner:MonoBehaviour {
public Transform PlayerPoistionsPerLevelParent;Transform[] PlayerPoistionsPerLevel;
Transform player;SkinnedMeshRenderer playerRenderer;public Material[] allMaterials;
int randomNumber;void Awake (){
PlayerPoistionsPerLevel=Refrences.Instance.GetPoints(PlayerPoistionsPerLevelParent,PlayerPoistionsPerLevel);
}
void Start (){
playerSetup();
}
void playerSetup (){
player=GameObject.FindWithTag("Player").transform;
playerRenderer=player.GetComponentInChildren<SkinnedMeshRenderer>();
// The material index comes from Variables.selectedTextureIndex.
playerRenderer.material=allMaterials[Variables.selectedTextureIndex];
if(Refrences.Instance.CareerMode){
player.position=PlayerPoistionsPerLevel[UserPrefs.currentLevel].position;
player.rotation=PlayerPoistionsPerLevel[UserPrefs.currentLevel].rotation;
}
else{
// The int overload excludes 17, giving 0 to 16, so at least 17 points are needed.
randomNumber=UnityEngine.Random.Range(0,17);
player.position=PlayerPoistionsPerLevel[randomNumber].position;
player.rotation=PlayerPoistionsPerLevel[randomNumber].rotation;
}
}
}
