using UnityEngine;

/// <summary>
/// Session state shared by menus and gameplay; nothing here is saved.
/// </summary>
public class Variables
{
	public enum LevelType
	{
		Humans,
		MovingCarDestroy,
		Jetpack,
		GasStation,
		TrainWreck,
		Rocket,
		CarDrive,
		Catapult,
		TractorDrive,
		SucideJacket,
		StaticCarDestroy,
		WaterTarget,
		Ladder,
		PropsDestruction,
		Treadmill
	}

	public enum ModeType
	{
		CAREERMODE,
		FREEMODE
	}

	public enum GameObjectType
	{
		nonMoveableObjects
	}

	public static LevelType currentLevelType;
	public static ModeType currentModeType;
	// Level progress in points; Constants.targetsPerLevel holds the goal.
	public static int currentMissionCount;
	public static int currentGift;
	public static int selectedTextureIndex;
	public static int rateCount;
	public static bool effectAnimationCompleted;
	public static bool freeModeEnabled;
	public static bool isPaused;
	public static bool isLevelComplete;
	public static bool isLevelFail;
	public static bool isLevelSuccessfull;

	// Which button asked for the rewarded video; its reward is given when the video finishes.
	public static bool isGiftBtnSource;
	public static bool isFreeModeBtnSource;
	public static bool isPlayerUnlockBtnSource;
	public static bool isFreeCoinsBtnSource;
	public static bool isLevelUnlockBtnFreeSource;
	public static bool isTextureUnlockBtnSource;
}
