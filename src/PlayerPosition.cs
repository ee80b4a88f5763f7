/*
 * Moves this object once, at Start, to the position and rotation of the "spawnpos" child under the
 * object tagged spawnPositions.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
public class PlayerPosition:MonoBehaviour {
Transform defaultSpawnPos;
void Start (){
defaultSpawnPos=GameObject.FindWithTag("spawnPositions").transform.FindChild("spawnpos");
setPlayerPosition();
}
void setPlayerPosition (){
transform.position=defaultSpawnPos.position;
transform.rotation=defaultSpawnPos.rotation;
}
}
