/*
 * Builds the quest list from the Constants.questCounter table and tracks progress. Awake loads
 * each row with its saved completion flag, shows the completed sign for finished quests and writes
 * the texts into one UI group per quest. Outside career mode, CheckQuest counts down each
 * unfinished quest whose target contains the given name. The first quest to reach zero is saved as
 * done, grants its XP reward and opens a popup two seconds later that pauses the game.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class QuestSystem : SingletonForScripts<QuestSystem> 
{
	[System.Serializable]
	public class QuestData
	{
		public string questDescription;
		public string targetObject;
		public int targetCount;
		public int reward;
		public bool questCompleted;
	}

	/// <summary>
	/// Left at 0, so the table columns are 0 description, 1 target, 2 count and 3 reward.
	/// </summary>
	private int descriptionIndex;
	private int targetIndex = 1;
	private int countIndex = 2;
	private int rewardIndex = 3;
	private int length;
	private Text[] tempText;

	public List<QuestData> allQuests;
	public Transform questTextGroupAllQuests;
	public GameObject questCompletedPopup;
	private Transform[] questGroupEachQuests;


	void Awake()
	{
		// GetLength(0) is the row count, one per quest; UserPrefs.QuestCount and the UI groups
		// must have at least that many entries.
		length = Constants.questCounter.GetLength(0);
		questGroupEachQuests = SingletonForScripts<Refrences>.Instance.GetPoints (questTextGroupAllQuests, questGroupEachQuests);
		GetQuestData ();
		AssigningStringsToQuestTextFields ();
	}

	void GetQuestData()
	{
		for (int i = 0; i < length; i++) 
		{
			QuestData questData = new QuestData();
			questData.questDescription = Constants.questCounter[i, descriptionIndex];
			questData.targetObject = Constants.questCounter[i, targetIndex];
			// int.Parse throws if a count or reward cell is not a whole number.
			questData.targetCount = int.Parse (Constants.questCounter[i, countIndex]);
			questData.reward = int.Parse (Constants.questCounter[i, rewardIndex]);
			questData.questCompleted = UserPrefs.QuestCount[i];
			allQuests.Add(questData);

			CompletedQuestImages (UserPrefs.QuestCount[i], i);
		}
	}

	public void CheckQuest(string name)
	{
		if(!SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			for (int i = 0; i < allQuests.Count; i++) 
			{
				// This is a substring test: name only has to appear somewhere inside targetObject.
				if(allQuests[i].targetObject.Contains(name) && !allQuests[i].questCompleted)
				{
					allQuests[i].targetCount -=1;
					if(allQuests[i].targetCount <= 0)
					{
						allQuests[i].questCompleted = true;
						UserPrefs.QuestCount[i] = allQuests[i].questCompleted;
						QuestCompletedImage(i);
						SingeltonBase<EventHandler>.Instance.XpBarReward(allQuests[i].reward);
						Invoke("QuestCompletePopUp", 2f);
						UserPrefs.Save();
						SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:QuestCompleted"+(i+1));

						// Exits after the first quest completed by this call, so later matching
						// quests are not counted down this time.
						break;
					}
				}
			}
		}
	}

	void QuestCompletePopUp()
	{
		SingeltonBase<SoundManager>.Instance.stopRunSound();
		// A time scale of 0 freezes time-scaled gameplay while the popup is shown.
		Time.timeScale = 0;
		GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().isControl = false;
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().SetFloat ("JoystickFactor", 0f);
		questCompletedPopup.SetActive (true);
	}

	void AssigningStringsToQuestTextFields()
	{
		for (int i = 0; i < allQuests.Count; i++) 
		{
			tempText = questGroupEachQuests[i].GetComponentsInChildren<Text> ();
			// Each group needs at least three Text children, in the order description, count and
			// reward; the count shown is the value at load.
			tempText[0].text = allQuests[i].questDescription;
			tempText[1].text = allQuests[i].targetCount.ToString();
			tempText[2].text = allQuests[i].reward.ToString();
		}
	}

	void QuestCompletedImage(int index)
	{
		questGroupEachQuests[index].FindChild ("QuestCompletedImageSign").GetComponent<Image>().enabled = true;
	}

	void CompletedQuestImages(bool value, int index)
	{
		questGroupEachQuests[index].FindChild ("QuestCompletedImageSign").GetComponent<Image>().enabled = value;
	}
}
