/*
 * Runs the level-complete panel. Awake shows the stars, collects every child Image and Text and
 * passes them to two CrossFade calls, and Start logs the completion, sets
 * Variables.isLevelSuccessfull, raises the episode's unlock counter and saves. Each button handler
 * sets Time.timeScale back to 1 and shows an end-of-level ad, except onCloseBtnClick, which shows
 * no ad. The handlers then hand GameManager a new state before the next scene loads.
 * onNextBtnClick goes through NextLevel, which either moves to the next level or, after level
 * index 17, marks the next episode unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour
{


		private PlayerController player;
		private GameObject manager;
		private Image[] Images;
		private Text[] Text;
		public Button btnNext;
		public Button btn_Home;
		public Button btn_retry;
		public Text TimeText;
		public Text MaxSpeed;
		public Text LevelReward;
		public Text TotalCash;
		public Image MiddleStar;
		public Image LeftStar;
		public Image RightStar;
		
		void Awake()
		{
				// The stars are shown here, before the fade calls, so they are part of the panel
				// when its children are collected.
				SingeltonBase<StarsPerLevel>.Instance.ShowStars ();
				Images = GetComponentsInChildren<Image> ();
				Text = GetComponentsInChildren<Text> ();
				// The 0,0 call comes before the 1,1 call, so the last values asked of FadeInOut
				// for these children are the 1.0 ones.
				SingletonForScripts<FadeInOut>.Instance.CrossFade (Text, Images, 0.0f, 0.0f);
				SingletonForScripts<FadeInOut>.Instance.CrossFade (Text, Images, 1.0f, 1.0f);
				AMenu.mInstance.showRateCenter (2);
		}

		void Start () 
		{
				// The level number in the event name counts from 1, so currentLevel 4 is logged as
				// "GamePlay:LevelComplete5".
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("GamePlay:LevelComplete" + (UserPrefs.currentLevel + 1));
				manager = GameObject.FindWithTag ("Manager");
		
				Variables.isLevelSuccessfull = true;

				player = GameObject.FindWithTag ("Player").GetComponent<PlayerController> ();
		
				// The counter only grows when the player finishes the highest unlocked level. For
				// example, in episode 1 with currentLevel 4 and unlockLevelsArrays[0] equal to 5,
				// the counter becomes 6. Replaying an earlier level leaves it unchanged, and once
				// currentLevel reaches 17 it stops growing.
				if (UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] == UserPrefs.currentLevel + 1 && UserPrefs.currentLevel < 17) {
						UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] += 1;
				}
		
				UserPrefs.Save ();
		
				// On the final level there is no next level, so the Next button is hidden and
				// disabled, and Home and Retry are moved to fill the space.
				if (UserPrefs.currentLevel == 17) {
						btnNext.GetComponent<Image> ().enabled = false;
						btnNext.interactable = false;
						btn_Home.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (15.0f, -113.0f);
						btn_retry.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (15.0f, -12.0f);
				}
		
		}

		public void onHomeBtnClick ()
		{

				if (UserPrefs.isSound) {
						SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
				}
				Time.timeScale = 1.0f;
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
				// The first call plays the click sound with the MAINMENU state, and the second
				// sets the sound state back to NONE.
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
				Application.LoadLevel ("MenuScene");
		}

		public void onRetryBtnClick ()
		{

				if (UserPrefs.isSound) {
						SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
				}

				Instantiate (Resources.Load<GameObject> ("uGUIMenus/Loading"));
				Time.timeScale = 1.0f;
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
				SingeltonBase<GameManager>.Instance.setMissionType ();
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
				// The coroutine runs on this component, which is given a 1 second argument, after
				// the Loading prefab has been created.
				StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (1.0f));
		}

		public void onNextBtnClick ()
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
				Time.timeScale = 1.0f;

				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
				Instantiate (Resources.Load<GameObject> ("uGUIMenus/Loading"));

				NextLevel ();
		}

		public void onCloseBtnClick ()
		{
				if (UserPrefs.isSound) {
						SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
				}
				Time.timeScale = 1.0f;
		}

		private void NextLevel ()
		{
				// Level index 17 is the last; stepping past it marks the next episode's entry
				// in the episode unlock array (currentEpisode counts from 1) and restarts at level 0.
				if (UserPrefs.currentLevel + 1 >= 18) {
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

						// The episode bound is checked against the length of unlockLevelsArrays.
						// With 3 entries, episode 2 sets episodeUnlockArray[2] and loads the next
						// level. Episode 3 has no next episode, so it returns to MenuScene.
						// currentEpisode itself is left unchanged here.
						if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length) {
								UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode] = true;
								UserPrefs.currentLevel = 0;
								UserPrefs.Save ();
					
								SingeltonBase<GameManager>.Instance.setMissionType ();
								StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0.0f));
						} else {
								Application.LoadLevel ("MenuScene");
						}
						} else {
								if (UserPrefs.currentLevel < 17) {
									UserPrefs.currentLevel += 1;
								}
						

								SingeltonBase<GameManager>.Instance.setMissionType ();
								SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

								StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0.0f));
						}
				}

				/// <summary>
				/// Adds one to currentLevel while it is below 17. If MenuManager reports a vehicle
				/// menu, it opens the menu scene in vehicle selection; otherwise it loads the
				/// gameplay scene at once.
				/// </summary>
				void LevelOfNextEp ()
				{
					
					if (UserPrefs.currentLevel < 17) {
							UserPrefs.currentLevel += 1;
					}
					
					if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent) {
							SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
							Application.LoadLevel ("MenuScene");
					} else {
							SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

							StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0.0f));
					}
					
				}


				/// <summary>
				/// Acts only when currentLevel is 18 or more and a next episode exists. It unlocks
				/// that episode, sets the current episode's counter to 6 and the next episode's
				/// counter to 1, then saves.
				/// </summary>
				private void UnlockNextEpisode ()
				{
						if (UserPrefs.currentLevel >= 18) {
								Debug.Log ("Next Episode Unlocked");
								if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length) {
					
										UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode] = true;
										UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = 6;
										UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode] = 1;

										UserPrefs.Save ();
								}
						}
				}
		}
