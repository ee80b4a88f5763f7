using UnityEngine;

/// <summary>
/// Game data: level targets, prices, descriptions, quests and the points each hit is worth.
/// </summary>
public class Constants
{
	/// <summary>
	/// Points needed to finish each level, [episode - 1, level].
	/// </summary>
	public static int[,] targetsPerLevel = new int[3, 18] {
		{ 30, 40, 50, 60, 80, 90, 100, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 },
		{ 45, 60, 75, 90, 120, 135, 150, 150, 165, 180, 195, 210, 225, 240, 255, 270, 285, 300 },
		{ 60, 80, 100, 120, 160, 180, 200, 200, 220, 240, 260, 280, 300, 320, 340, 360, 380, 400 }
	};

	/// <summary>
	/// Seconds allowed to drive on the car and tractor levels.
	/// </summary>
	public static float driveTime = 40f;

	public static int[] PLAYER_PRICES = { 0, 1500, 3000, 5000 };

	/// <summary>
	/// One line a level, matching the level type GameManager.setMissionType gives it.
	/// </summary>
	public static string[] LEVEL_DESCRIPTION = {
		"Knock down the people walking in the town.",
		"Smash the cars driving on the roads.",
		"Grab the jetpack and fly over the town.",
		"Wreck the fuel pumps at the gas station.",
		"Ram the train off its tracks.",
		"Ride the rocket and blast the town.",
		"Drive the jeep and crash into everything before time runs out.",
		"Launch yourself from the catapult.",
		"Take the tractor out and smash things before time runs out.",
		"Put on the blast jacket and blow things up.",
		"Scare the crowd and knock down more people.",
		"Smash the parked cars.",
		"Fly the jetpack again and land on your targets.",
		"Stop the traffic: smash the moving cars.",
		"Take the rocket for another blast.",
		"Drive the jeep and wreck the town before time runs out.",
		"Break the water tanks.",
		"Final flight: fly the jetpack and cause chaos."
	};

	/// <summary>
	/// Free-mode quests, one a row: description, target name (as QuestSystem.CheckQuest is called),
	/// count, reward.
	/// </summary>
	public static string[,] questCounter = {
		{ "Knock down 10 people", "Human", "10", "500" },
		{ "Smash 5 cars", "Car", "5", "500" },
		{ "Break 5 fences", "Fence", "5", "300" },
		{ "Topple 5 traffic poles", "TrafficPoles", "5", "300" },
		{ "Knock over 5 hydrants", "Hydrant", "5", "300" },
		{ "Wreck 3 fuel pumps", "GasStation", "3", "400" },
		{ "Score 3 goals", "Goal", "3", "400" },
		{ "Wreck the train", "Train", "1", "600" },
		{ "Fly from the catapult 2 times", "Catapult", "2", "400" },
		{ "Finish a jetpack flight", "Jetpack", "1", "500" }
	};

	public static int LEVEL_COMPLETE_REWARD = 100;
	public static int AdsCounter = 0;

	/// <summary>
	/// Points a hit is worth: XP in free mode, level progress in career mode.
	/// </summary>
	public class Rewards
	{
		public static int humans = 10;
		public static int fence = 5;
		public static int container = 5;
		public static int simplePole = 5;
		public static int trafficPole = 5;
		public static int bolwingPin = 2;
		public static int smallProps = 5;
		public static int goals = 10;
		public static int fuel_machine = 20;
		public static int jhoola = 10;
		public static int waterTanker = 15;
		public static int movingVehicle = 20;
		public static int staticVehicle = 15;
		public static int train = 50;
		public static int catapult = 20;
		public static int jetpack = 30;
		public static int rocket = 30;
		public static int missile = 30;
		public static int trampoline = 10;
	}
}
