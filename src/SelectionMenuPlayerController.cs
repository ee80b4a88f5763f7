/*
 * Holds an inspector-assigned fire-breath particle system for the selection-menu player.
 */
using UnityEngine;

public class SelectionMenuPlayerController : MonoBehaviour {
	
	//Runtime Content Objects
	public ParticleSystem fireBreath;

	void Start () {
		
	}

	public void throwFireBreath(){
	}
	
	public void throwFireBall(){
	}
	
	public void FireBall(){
	}
	
}
