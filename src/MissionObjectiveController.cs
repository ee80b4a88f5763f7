/*
 * Fills the mission popup with the prey count and unmutes music if sound is on. Five seconds later
 * it fades the popup's CanvasGroup to transparent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionObjectiveController : MonoBehaviour {
	
	public Text mission_objective_text;
	bool startFade;
	CanvasGroup canvasGroup;
	
	void Start () {
		if(UserPrefs.isSound){
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		
		// A count of 1 reads "1 prey"; any other count, including 0, gets "preys".
		if(Variables.currentMissionCount == 1){
			mission_objective_text.text = Variables.currentMissionCount.ToString () +" prey";	
		}
		else
		{
			mission_objective_text.text = Variables.currentMissionCount.ToString () +" preys";
		}
		canvasGroup = GetComponent<CanvasGroup>();
		Invoke("setStartFade", 5);
	}
	
	// Update is called once per frame
	void Update () {
		// The flag passes the Invoke callback's request to Update, which starts the fade once.
		if(startFade){
			startFade = false;
			StartCoroutine(FadeTo(0.0f, 6.0f));
		}
	}
	
	
	void setStartFade(){
		startFade = true;
	}
	
	IEnumerator FadeTo(float aValue, float aTime){
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime) {
			float a = canvasGroup.alpha;
			// Each step lerps from the current alpha, not the starting one, so the fade compounds.
			// t grows by deltaTime/6 per frame, and alpha nears zero after about one second at 60
			// fps.
			a = Mathf.Lerp(a, aValue, t);
			canvasGroup.alpha = a;
			yield return null;
		}
	}
}
