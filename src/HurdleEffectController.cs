/*
 * When the player collides with this object, spawns a spark effect at the object's position and
 * plays a breakable sound; each spark instance is destroyed after two seconds.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour {

	GameObject sparks;
	public GameObject Sparks;
	Rigidbody rig;

	// Use this for initialization
	void Start () {
		rig=GetComponent<Rigidbody>();
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.CompareTag("Player")){
			sparks=Instantiate(Sparks,transform.position,Quaternion.identity);
			Destroy(sparks,2f);
			SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
		}
	}
}
