using UnityEngine;

public class StableDoors : MonoBehaviour {

	public float Angle;
	[HideInInspector]
	public bool openDoor;

	private Transform Player;
	private float PlayerYAngle;

	// Use this for initialization
	void Start () {
	
		// The Player is looked up once, 1 s after start. The heading read at that moment is used
		// for every later swing.
		Invoke ("GetPlayer", 1f);
	}

	void GetPlayer()
	{
		Player =    GameObject.FindWithTag ("Player").transform;
		PlayerYAngle = Player.localEulerAngles.y;
	}
	// Update is called once per frame
	void Update () {
	
		if(openDoor)
		{
			// A heading of -50° to 50° (read as 310° to 360° and 0° to 50°) swings the door to
			// +Angle, and 100° to 200° swings it to -Angle. Any other heading leaves the door where
			// it is.
			if(PlayerYAngle >= 310 || PlayerYAngle <= 50)
			{
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, Angle, 0f), Time.deltaTime * 6f);
			}
			else if(PlayerYAngle >= 100 && PlayerYAngle <= 200)
			{
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, -Angle, 0f), Time.deltaTime * 6f);
			}
		}
	}
}
