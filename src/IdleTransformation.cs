/*
 * Makes an object bob up and down by 5 units from the moment it awakes, alternating two iTween
 * moves through Invoke. Each move lasts 5 seconds, but the opposite move starts 2.9 seconds later
 * with its target taken from the position at that moment.
 */
using UnityEngine;

public class IdleTransformation : MonoBehaviour {


	Transform objectTransform;
	float verticalDisplacement;
	float displacementTime;
	bool isActive;

	// Use this for initialization
	void Awake () {
		objectTransform = transform;
		verticalDisplacement = 5f;
		displacementTime = 5f;
		isActive = false;
		moveDown ();
	}
	
	void moveDown(){
		iTween.MoveTo(this.gameObject,new Vector3(objectTransform.position.x,objectTransform.position.y - verticalDisplacement, objectTransform.position.z),displacementTime);
		Invoke("moveUP",2.9f);
	}

	void moveUP(){
		iTween.MoveTo(this.gameObject,new Vector3(objectTransform.position.x,objectTransform.position.y + verticalDisplacement, objectTransform.position.z),displacementTime);
		Invoke("moveDown",2.9f);
	}

	void OnTriggerEnter(Collider obj)
	{
	}

	void OnTriggerExit(Collider obj)
	{
	}
}
