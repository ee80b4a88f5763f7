/*
 * Finds the object that the level preview camera should frame. On Awake it reads the position of
 * the child named PreviewPoint and gathers the colliders within five units of it. It then chooses
 * a tag from the current level type, and the first collider with that tag becomes previewTarget on
 * the LevelsPreview singleton.
 */
using UnityEngine;

public class LevelsDataListener : MonoBehaviour {

	private Vector3 previewPointPoistion;
	private Collider[] allColliders;

	// Use this for initialization
	void Awake () 
	{
		previewPointPoistion = transform.FindChild ("PreviewPoint").position;
		AssignPreviewPoint ();
	}

	void Start () 
	{

	}

	void AssignPreviewPoint()
	{
		// A target is found only if its collider overlaps this 5-unit sphere; otherwise
		// previewTarget is left as it was.
		allColliders = Physics.OverlapSphere (previewPointPoistion, 5f);
		switch (Variables.currentLevelType) 
		{
		case Variables.LevelType.Humans:
			SetPreviewObject("HumanAI");
			break;

		case Variables.LevelType.CarDrive:
			SetPreviewObject("Jeep");
			break;

		case Variables.LevelType.Catapult:
			SetPreviewObject("Catapult");
			break;

		case Variables.LevelType.GasStation:
			SetPreviewObject("Fuel_Machine");
			break;

		case Variables.LevelType.Jetpack:
			SetPreviewObject("JetpackBooster");
			break;

		case Variables.LevelType.Ladder:
			SetPreviewObject("Ladder");
			break;

		case Variables.LevelType.MovingCarDestroy:
			SetPreviewObject("MovingCar");
			break;

		// Props destruction and treadmill levels set no target here.
		case Variables.LevelType.PropsDestruction:
			
			break;

		case Variables.LevelType.Rocket:
			SetPreviewObject("RocketBooster");
			break;

		case Variables.LevelType.StaticCarDestroy:
			SetPreviewObject("Car");
			break;

		case Variables.LevelType.SucideJacket:
			SetPreviewObject("SucideBooster");
			break;

		case Variables.LevelType.TractorDrive:
			SetPreviewObject("Tractor");
			break;

		case Variables.LevelType.TrainWreck:
			SetPreviewObject("Train");
			break;

		case Variables.LevelType.Treadmill:

			break;

		case Variables.LevelType.WaterTarget:
			SetPreviewObject("WaterTank");
			break;
		}
	}

	void SetPreviewObject(string tag)
	{
		foreach(Collider col in allColliders)
		{
			if(col.CompareTag(tag))
			{
				SingeltonBase<LevelsPreview>.Instance.previewTarget = col.transform;
				// Stops at the first match, so when several colliders share the tag, the order
				// OverlapSphere returns decides the winner.
				break;
			}
		}
	}
}
