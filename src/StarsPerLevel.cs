/*
 * Times a career level and turns the result into stars and coins. The clock resets when scene 1
 * loads and runs only while GameStarted and career mode are both true; LevelsPreview sets
 * GameStarted after the preview. ShowStars picks 1 to 3 stars from elapsed time against per-level
 * limits in career mode, or from the mission count in free mode. AssignStars then plays the star
 * animation and saves a better score, and RewardCoins adds coins and animates the result texts.
 */
using UnityEngine;
using System.Collections;

public class StarsPerLevel : SingeltonBase<StarsPerLevel>
{
	float levelTimeCount;
	LevelCompleteListener Complete;
	private float minTime;
	private float maxTime;

	[HideInInspector]
	public bool GameStarted;
	int RewardedCoins;
	// Use this for initialization
	void Start () 
	{
		GameStarted = false;
		levelTimeCount = 0;
		TimePerLevel ();
	}
	void OnLevelWasLoaded (int level)
	{
		// The object may be kept across loads, so each gameplay load starts the clock and the
		// limits afresh.
		if (level == 1) {
			Start ();
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if(GameStarted && SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			// Time is only counted in career mode, once play starts after the preview.
			levelTimeCount +=Time.deltaTime;
		}
	}

	public void ShowStars()
	{
		// An object tagged LevelComplete must exist, because the star animation and the reward
		// texts read its fields.
		Complete = GameObject.FindWithTag ("LevelComplete").GetComponent<LevelCompleteListener>();
		if(SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			// For level 1 (limits 40 and 80), 35 s gives three stars, 60 s two and 95 s one;
			// exactly 40 s falls in the two-star branch.
			if(levelTimeCount > maxTime)
			{
				// AssignStars must run before RewardCoins, because it sets the bonus that
				// RewardCoins adds.
				AssignStars(1);
				RewardCoins(1);
			}
			else if(levelTimeCount >= minTime && levelTimeCount <= maxTime)
			{
				AssignStars(2);
				RewardCoins(2);
			}
			else if(levelTimeCount <= minTime)
			{
				AssignStars(3);
				RewardCoins(3);
			}
		}
		else if(!SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			// Free mode grades by missions completed: 0 gives no stars and no bonus, 1 to 5 one
			// star, 6 to 10 two and more than 10 three.
			if(Variables.currentMissionCount == 0)
			{
				Constants.LEVEL_COMPLETE_REWARD = 0;
				RewardCoins(0);
			}
			else if(Variables.currentMissionCount > 0 && Variables.currentMissionCount <= 5)
			{
				AssignStars(1);
				RewardCoins(1);
			}
			else if(Variables.currentMissionCount > 5 && Variables.currentMissionCount <= 10)
			{
				AssignStars(2);
				RewardCoins(2);
			}
			else if(Variables.currentMissionCount > 10)
			{
				AssignStars(3);
				RewardCoins(3);
			}
		}
	}
	void AssignStars(int Stars)
	{
		// The level bonus is 100 per star.
		Constants.LEVEL_COMPLETE_REWARD = Stars * 100;
		StartCoroutine(StarsAnimations(Stars));
		if(SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			// The loop only locates currentLevel among 18 slots. Stars are only ever raised and
			// are saved only on improvement, and a level outside 0 to 17 saves nothing.
			for(int i =0;i < 18; i++)
			{
				if(i == UserPrefs.currentLevel)
				{
					if(UserPrefs.LevelsStars[i] < Stars)
					{
						UserPrefs.LevelsStars[i] = Stars;
						UserPrefs.Save();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Shows the right star after 1 s, the middle one 1.2 s later and the left one 1.2 s after
	/// that, with a fill sound for each. It stops once breakPointValue stars are shown.
	/// </summary>
	IEnumerator StarsAnimations(int breakPointValue)
	{
		yield return new WaitForSeconds(1f);
		Complete.RightStar.enabled = true;
		Complete.RightStar.GetComponent<Animator>().SetBool("Star", true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STARSFILLSOUND);
		if(breakPointValue == 1)
			yield break;

		yield return new WaitForSeconds(1.2f);
		Complete.MiddleStar.enabled = true;
		Complete.MiddleStar.GetComponent<Animator>().SetBool("Star", true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STARSFILLSOUND);

		if(breakPointValue == 1 || breakPointValue == 2)
			yield break;
		yield return new WaitForSeconds(1.2f);
		Complete.LeftStar.enabled = true;
		Complete.LeftStar.GetComponent<Animator>().SetBool("Star", true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STARSFILLSOUND);
	}

	void RewardCoins(int Stars)
	{
		// With two stars the bonus is 200, so 2*100 + 200 = 400 coins; three stars give 300 + 300
		// = 600.
		RewardedCoins = Stars * 100 + Constants.LEVEL_COMPLETE_REWARD;
		SingeltonBase<GameManager>.Instance.AddCoins (RewardedCoins);

		// Builds the prefix for the time line, for example "2 x 100 = " for two stars.
		string Expression = string.Empty + Stars + " x " + 100 + " = ";
		StartCoroutine (SingletonForScripts<Refrences>.Instance.CalculatingValues (Complete.TimeText, Stars*100, 0.001f, 2, Expression));
		StartCoroutine (SingletonForScripts<Refrences>.Instance.CalculatingValues (Complete.LevelReward, Constants.LEVEL_COMPLETE_REWARD, 0.001f, 4, string.Empty));
		StartCoroutine (SingletonForScripts<Refrences>.Instance.CalculatingValues (Complete.TotalCash, RewardedCoins, 0.001f, 4, string.Empty));
	}

	void TimePerLevel()
	{
		// Limits are set only in career mode and only for levels 0 to 17; any other level keeps
		// whatever minTime and maxTime already hold, 0 on a fresh object.
		if (SingletonForScripts<Refrences>.Instance.CareerMode) 
		{
			if(UserPrefs.currentLevel == 0)
			{
				minTime = 30;
				maxTime = 60;
			}
			else if(UserPrefs.currentLevel == 1)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 2)
			{
				minTime = 30;
				maxTime = 60;
			}
			else if(UserPrefs.currentLevel == 3)
			{
				minTime = 50;
				maxTime = 100;
			}
			else if(UserPrefs.currentLevel == 4)
			{
				minTime = 30;
				maxTime = 60;
			}
			else if(UserPrefs.currentLevel == 5)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 6)
			{
				minTime = 30;
				maxTime = 60;
			}
			else if(UserPrefs.currentLevel == 7)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 8)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 9)
			{
				minTime = 60;
				maxTime = 120;
			}
			else if(UserPrefs.currentLevel == 10)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 11)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 12)
			{
				minTime = 50;
				maxTime = 100;
			}
			else if(UserPrefs.currentLevel == 13)
			{
				minTime = 40;
				maxTime = 80;
			}
			else if(UserPrefs.currentLevel == 14)
			{
				minTime = 50;
				maxTime = 100;
			}
			else if(UserPrefs.currentLevel == 15)
			{
				minTime = 100;
				maxTime = 200;
			}
			else if(UserPrefs.currentLevel == 16)
			{
				minTime = 70;
				maxTime = 140;
			}
			else if(UserPrefs.currentLevel == 17)
			{
				minTime = 80;
				// Level 17 keeps a 140 s upper limit rather than twice its minimum.
				maxTime = 140;
			}
		}
	}
}
