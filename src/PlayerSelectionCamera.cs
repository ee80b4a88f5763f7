/*
 * Glides the camera between fixed viewpoints with iTween. MoveBack and MoveNext step the index and
 * rebuild the argument table, and LateUpdate reissues MoveTo every frame with whichever table is
 * current. The starting index is UserPrefs.currentPlayer.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
public class PlayerSelectionCamera:MonoBehaviour {
public Transform [] targets;
public Transform [] positions;//=============move to transform position
Hashtable ht=new Hashtable();
int currentPosition;
void Start (){
currentPosition=UserPrefs.currentPlayer;
ht.Add("time",10);
ht.Add("looktime",4);
// The first move has no look target and lasts 10 seconds.
ht.Add("position",positions[currentPosition]);
}
void Update (){}
void LateUpdate (){
iTween.MoveTo(gameObject,ht);
}
public void MoveBack(){
// Clamped at 0, so stepping back from the first viewpoint stays there.
currentPosition--;
if(currentPosition<0)
currentPosition=0;
ht=new Hashtable();
ht.Add("time",5);
ht.Add("looktarget",targets[currentPosition].position);
ht.Add("looktime",5);
ht.Add("position",positions[currentPosition]);
}
public void MoveNext(){
currentPosition++;
// Clamped at 2, so positions and targets need at least three entries.
if(currentPosition>=2)
currentPosition=2;
ht=new Hashtable();
ht.Add("time",5);
ht.Add("looktarget",targets[currentPosition].position);
ht.Add("looktime",5);
ht.Add("position",positions[currentPosition]);
}
}
