using UnityEngine;
/// <summary>
/// Keeps the rain emitter over the player at its own height, 3 units ahead on the world z axis.
/// </summary>
public class RainPositionController : MonoBehaviour {
	GameObject player;
	Vector3 rain_position;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
	}
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (player.transform.position.x, transform.position.y, player.transform.position.z + 3);
	}
}
