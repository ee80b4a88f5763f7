/*
 * Runs the three-wolf selection scene. Clicking a wolf other than the one in front walks it to the
 * camera view point, while the previous wolf walks off past the camera, reappears at its respawn
 * point with smoke and returns to its slot. The choice is saved to UserPrefs.playerID, and stats
 * are pushed to the selection menu. The steps are chained through iTween oncomplete callbacks and
 * Invoke delays. The wolfInFront and isLocomotive flags block new clicks until both moves finish,
 * and backToMainMenu turns every pending callback into a no-op.
 */
using System.Collections;
using UnityEngine;

public class WolfSelectionScript : MonoBehaviour
{
	public GameObject camViewPos;   //assigned in Editor for performance
	public GameObject camPos;       //assigned in Editor for performance
	public GameObject[] RespawnPositions;   //assigned in Editor for performance
	public GameObject[] WolfPositions;      //assigned in Editor for performance
	public bool initialized = false;

	/// <summary>
	/// Index 0 to 2 matches Wolf_1 to Wolf_3, the same numbering as currWolf and
	/// UserPrefs.playerID.
	/// </summary>
	private GameObject[] Wolves;
	private int currWolf;
	private int prevWolf;
	private GameObject wolfObject;
	private Hashtable iTweenArgs;
	/// <summary>
	/// False while the chosen wolf walks to the view point; InFront sets it back.
	/// </summary>
	private bool wolfInFront = false;
	/// <summary>
	/// True from MoveOutOfFocus until NotLocomotive, once the previous wolf is back in its slot.
	/// </summary>
	private bool isLocomotive = false;
	private CanvasGroup unlockCG;
	private CanvasGroup lockCG;
	public bool backToMainMenu;
	private GameObject smokeEffect;

    public static WolfSelectionScript instance;

	void Awake()
	{ //Create Singleton Instance
		// Only the first instance is stored; later copies still run but are not reachable through
		// it.
		if(instance == null) {
			instance = this;
		}

		Wolves = new GameObject[3];
	}

	void Start()
	{
		backToMainMenu = false;
		smokeEffect = (GameObject)Resources.Load("Effects/WolfSelectionSmokeEffect");
		// The wolves are found here, so Init must be called after Start has run.
		Wolves[0] = GameObject.Find ("Wolf_1");
		Wolves [1] = GameObject.Find ("Wolf_2");
		Wolves [2] = GameObject.Find ("Wolf_3");
	}

    public void Init()
    {
		Wolves [0].transform.position = WolfPositions [0].transform.position;
		Wolves [1].transform.position = WolfPositions [1].transform.position;
		Wolves [2].transform.position = WolfPositions [2].transform.position;
		// Every wolf goes to its slot first, then the saved one is moved to the view point;
		// playerID must be 0 to 2.
		Wolves [UserPrefs.playerID].transform.position = camViewPos.transform.position;
		currWolf = UserPrefs.playerID;
		prevWolf = 0;
		wolfInFront = true;
    }

	void Update()
	{
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;

			if(Physics.Raycast(ray, out hitInfo)) {
				GameObject wolf = hitInfo.collider.gameObject;
				if(wolf.CompareTag("Player")) {
					if(wolfInFront == true) {
						// Clicks on the wolf already in front, or while the previous wolf is still
						// moving, do nothing.
						if(wolf.name.Equals(Wolves[currWolf].name) || isLocomotive)
							return;
						else {
							wolfObject = wolf;
							wolfInFront = false;
							// Must be set before MoveOutOfFocus, which animates Wolves[prevWolf].
							prevWolf = currWolf;
							MoveOutOfFocus();

							// A Player-tagged object with any other name leaves currWolf
							// unchanged.
							switch(wolfObject.name) {
							   case "Wolf_1":
								 currWolf = 0;
								 break;
							   case "Wolf_2":
								 currWolf = 1;
								 break;
							   case "Wolf_3":
								 currWolf = 2;
								 break;
							}

							UserPrefs.playerID = currWolf;
							UserPrefs.Save();
							
							GameObject PlayerSelectionMenu = GameObject.FindWithTag("PlayerSelectionMenu");
							if (PlayerSelectionMenu != null)
								PlayerSelectionMenu.GetComponent<PlayerSelectionListener>().SetStats(currWolf);

							// The chosen wolf walks to the view point over 4 seconds; InFront then
							// re-enables clicks.
							iTweenArgs = new Hashtable();
							iTweenArgs.Add("time", 4);
							iTweenArgs.Add("position", camViewPos.transform.position);
							iTweenArgs.Add("oncompletetarget", this.gameObject);
							iTweenArgs.Add("oncomplete", "InFront");
							iTween.MoveTo(wolfObject, iTweenArgs);

							Animator anim = wolfObject.GetComponent<Animator>();
							anim.SetBool("IsIdle", false);
							anim.SetBool("IsLocomotion", true);
							if(currWolf == 0)
								anim.SetFloat("Speed", 1);

							// The walk animation stops after 1.5 seconds, while the tween
							// continues to 4 seconds.
							Invoke("stopPlayer", 1.5f);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Acts on wolfObject, the wolf clicked most recently.
	/// </summary>
	void stopPlayer()
	{
		if(backToMainMenu)
			return;

		Animator anim = wolfObject.GetComponent<Animator>();
		anim.SetBool("IsIdle", true);
		anim.SetBool("IsLocomotion", false);
	}

	void stopPrevPlayer()
	{
		if(backToMainMenu)
			return;

		Animator anim = Wolves[prevWolf].GetComponent<Animator>();
		anim.SetBool("IsIdle", true);
		anim.SetBool("IsLocomotion", false);
	}

	void MoveOutOfFocus()
	{
		if(backToMainMenu)
			return;

		Animator anim = Wolves[prevWolf].GetComponent<Animator>();
		anim.SetBool("IsIdle", false);
		anim.SetBool("IsLocomotion", true);
		if(prevWolf == 0)
			anim.SetFloat("Speed", 1);

		iTweenArgs = new Hashtable();
		Vector3 exitPosition = Wolves[prevWolf].transform.position;
		// Keeps x and y, and sets z to 5 units less than the camera anchor's z.
		exitPosition.z = camPos.transform.position.z - 5.0f;

		iTweenArgs.Add("time", 2);
		iTweenArgs.Add("position", exitPosition);
		iTweenArgs.Add("oncomplete", "MoveToOriginalPosition");
		iTweenArgs.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(Wolves[prevWolf], iTweenArgs);
		// Timeline for a click at 0 seconds: the previous wolf exits until 2 s, is teleported and
		// returns until 4 s, goes idle at 3.5 s and clears this flag at 4 s.
		isLocomotive = true;
	}

	void MoveToOriginalPosition()
	{
		if(backToMainMenu)
			return;

		// The wolf jumps to its respawn point, then walks back to its slot over 2 seconds.
		Wolves[prevWolf].transform.position = RespawnPositions[prevWolf].transform.position;
		// Smoke appears 0.25, 0.15 or 0.2 seconds later depending on the wolf, so it spawns near
		// the start of the return walk.
		if(prevWolf == 0)
			Invoke("showSmoke", 0.25f);
		else if(prevWolf == 1)
			Invoke("showSmoke", 0.15f);
		else
			Invoke("showSmoke", 0.2f);

		iTweenArgs = new Hashtable();
		iTweenArgs.Add("time", 2);
		iTweenArgs.Add("position", WolfPositions[prevWolf].transform.position);
		iTweenArgs.Add("oncompletetarget", this.gameObject);
		iTweenArgs.Add("oncomplete", "NotLocomotive");
		iTween.MoveTo(Wolves[prevWolf], iTweenArgs);
		Invoke("stopPrevPlayer", 1.5f);
	}

	void showSmoke()
	{
		if(backToMainMenu)
			return;

		// Placed at the wolf's position when the delay ends, rather than at the respawn point
		// itself.
		Instantiate(smokeEffect, Wolves[prevWolf].transform.position, smokeEffect.transform.rotation);
	}

	void NotLocomotive()
	{
		if(backToMainMenu)
			return;
		
		isLocomotive = false;
	}

	void InFront()
	{
		if(backToMainMenu)
			return;
		
		wolfInFront = true;
	}
}
