/*
 * Fades in the loading screen's child images and texts only when the loaded scene index is 1 or 2.
 * It shows the ad image unless ads are switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	private Image[] Images;
	private Text[] Text;
	public Image AdsImage;

	void Awake(){

		if(Application.loadedLevel == 1 || Application.loadedLevel == 2)
		{
			Images = GetComponentsInChildren<Image> ();
			Text = GetComponentsInChildren<Text>();
			SingletonForScripts<FadeInOut>.Instance.CrossFade(Text, Images, 0, 0);
			SingletonForScripts<FadeInOut>.Instance.CrossFade(Text, Images, 1, 0.4f);
		}

		if(UserPrefs.isIgnoreAds)
		{
			AdsImage.enabled = false;
		}
		else
		{
			AdsImage.enabled = true;
		}
	}
}
