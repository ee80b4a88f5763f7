/*
 * Sets up random level layouts from a prefab pool. Awake caches the prefab count and calls Restart
 * when the static LevelRestart flag on AutoLevelsDataSave is set. LevelIstTime picks a random
 * prefab index, then gives each target a position and rotation, drawing each axis between the
 * matching Min and Max vectors.
 */
using UnityEngine;

public class AutoGenratingLevels : MonoBehaviour {

	public GameObject[] Objects;

	public Vector3 MaxPosition;
	public Vector3 MinPosition;

	public Vector3 MaxRotation;
	public Vector3 MinRotation;

	private int Length;
	private int RandomNumber;
	//.........DataSave............//
	private Vector3[] TargetPosition;
	private Quaternion[] TargetRotation;

	void Awake()
	{
		Length = Objects.Length;

		if(AutoLevelsDataSave.LevelRestart)
		{
			Restart ();
		}
	}

	void Restart()
	{
	}

	void LevelIstTime(int TargetNumbers)
	{
		// The int overload of Random.Range excludes the upper bound, so the index runs from 0 to
		// Length - 1.
		RandomNumber = Random.Range (0, Length);
		for(int i =0; i < TargetNumbers; i++)
		{
			TargetPosition[i] = new Vector3(Random.Range(MinPosition.x, MaxPosition.x), Random.Range(MinPosition.y, MaxPosition.y), Random.Range(MinPosition.z, MaxPosition.z));
			TargetRotation[i] = Quaternion.Euler(Random.Range(MinRotation.x, MaxRotation.x), Random.Range(MinRotation.y, MaxRotation.y), Random.Range(MinRotation.z, MaxRotation.z));
		}
	}

	void SingleTypeTarget(int TargetNumbers)
	{
		for(int i = 0; i < TargetNumbers; i++)
		{
		}
	}
}
