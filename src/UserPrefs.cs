using UnityEngine;

/// <summary>
/// Saved progress and settings, kept through PreviewLabs.PlayerPrefs. Arrays are saved one key an
/// element (name followed by the index).
/// </summary>
public class UserPrefs
{
	public static bool isSound;
	public static bool isMusic;
	public static bool isIgnoreAds;
	public static bool isRatesUS;
	public static bool survivalModeUnlocked;
	public static int totalCoins;
	public static int totalScore;
	// Episodes count from 1, levels from 0.
	public static int currentEpisode;
	public static int currentLevel;
	public static int currentPlayer;
	public static int playerID;
	public static int currentStoreMenuScreen;
	// Best stars of each of the 18 levels.
	public static int[] LevelsStars;
	// Number of open levels in each episode.
	public static int[] unlockLevelsArrays;
	public static bool[] episodeUnlockArray;
	// Skins.
	public static bool[] playerTextures;
	// Players, one for each of Constants.PLAYER_PRICES.
	public static bool[] playerUnlockArray;
	// Completed quests, one for each row of Constants.questCounter.
	public static bool[] QuestCount;

	static UserPrefs ()
	{
		Defaults ();
	}

	/// <summary>
	/// First-launch values: sound and music on, episode 1 with its first level open, the first skin
	/// and the first player unlocked.
	/// </summary>
	static void Defaults ()
	{
		isSound = true;
		isMusic = true;
		isIgnoreAds = false;
		isRatesUS = false;
		survivalModeUnlocked = false;
		totalCoins = 0;
		totalScore = 0;
		currentEpisode = 1;
		currentLevel = 0;
		currentPlayer = 0;
		playerID = 0;
		currentStoreMenuScreen = 0;
		LevelsStars = new int[18];
		unlockLevelsArrays = new int[] { 1, 0, 0 };
		episodeUnlockArray = new bool[] { true, false, false };
		playerTextures = new bool[] { true, false, false, false, false, false };
		playerUnlockArray = new bool[] { true, false, false, false };
		QuestCount = new bool[Constants.questCounter.GetLength (0)];
	}

	public static void Save ()
	{
		// Nothing saved yet: this is the first launch, so start from the defaults.
		if (!PreviewLabs.PlayerPrefs.HasKey ("GameEnterIstTime")) {
			Defaults ();
		}
		PreviewLabs.PlayerPrefs.SetInt ("GameEnterIstTime", 1);
		SetBool ("isSound", isSound);
		SetBool ("isMusic", isMusic);
		SetBool ("isIgnoreAds", isIgnoreAds);
		SetBool ("isRatesUS", isRatesUS);
		SetBool ("survivalModeUnlocked", survivalModeUnlocked);
		PreviewLabs.PlayerPrefs.SetInt ("totalCoins", totalCoins);
		PreviewLabs.PlayerPrefs.SetInt ("totalScore", totalScore);
		PreviewLabs.PlayerPrefs.SetInt ("currentEpisode", currentEpisode);
		PreviewLabs.PlayerPrefs.SetInt ("currentLevel", currentLevel);
		PreviewLabs.PlayerPrefs.SetInt ("currentPlayer", currentPlayer);
		PreviewLabs.PlayerPrefs.SetInt ("playerID", playerID);
		for (int i = 0; i < LevelsStars.Length; i++) {
			PreviewLabs.PlayerPrefs.SetInt ("LevelsStars" + i, LevelsStars [i]);
		}
		for (int i = 0; i < unlockLevelsArrays.Length; i++) {
			PreviewLabs.PlayerPrefs.SetInt ("unlockLevelsArrays" + i, unlockLevelsArrays [i]);
		}
		SetBools ("episodeUnlockArray", episodeUnlockArray);
		SetBools ("playerTextures", playerTextures);
		SetBools ("playerUnlockArray", playerUnlockArray);
		SetBools ("QuestCount", QuestCount);
		PreviewLabs.PlayerPrefs.Flush ();
	}

	public static void Load ()
	{
		isSound = GetBool ("isSound");
		isMusic = GetBool ("isMusic");
		isIgnoreAds = GetBool ("isIgnoreAds");
		isRatesUS = GetBool ("isRatesUS");
		survivalModeUnlocked = GetBool ("survivalModeUnlocked");
		totalCoins = PreviewLabs.PlayerPrefs.GetInt ("totalCoins");
		totalScore = PreviewLabs.PlayerPrefs.GetInt ("totalScore");
		currentEpisode = PreviewLabs.PlayerPrefs.GetInt ("currentEpisode");
		currentLevel = PreviewLabs.PlayerPrefs.GetInt ("currentLevel");
		currentPlayer = PreviewLabs.PlayerPrefs.GetInt ("currentPlayer");
		playerID = PreviewLabs.PlayerPrefs.GetInt ("playerID");
		for (int i = 0; i < LevelsStars.Length; i++) {
			LevelsStars [i] = PreviewLabs.PlayerPrefs.GetInt ("LevelsStars" + i);
		}
		for (int i = 0; i < unlockLevelsArrays.Length; i++) {
			unlockLevelsArrays [i] = PreviewLabs.PlayerPrefs.GetInt ("unlockLevelsArrays" + i);
		}
		GetBools ("episodeUnlockArray", episodeUnlockArray);
		GetBools ("playerTextures", playerTextures);
		GetBools ("playerUnlockArray", playerUnlockArray);
		GetBools ("QuestCount", QuestCount);
	}

	static void SetBool (string key, bool value)
	{
		PreviewLabs.PlayerPrefs.SetInt (key, value ? 1 : 0);
	}

	static bool GetBool (string key)
	{
		return PreviewLabs.PlayerPrefs.GetInt (key) == 1;
	}

	static void SetBools (string key, bool[] values)
	{
		for (int i = 0; i < values.Length; i++) {
			SetBool (key + i, values [i]);
		}
	}

	static void GetBools (string key, bool[] values)
	{
		for (int i = 0; i < values.Length; i++) {
			values [i] = GetBool (key + i);
		}
	}
}
