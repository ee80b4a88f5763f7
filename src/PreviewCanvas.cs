/*
 * Shows a level preview panel. On Start it blocks the menu and gathers the child Images and Texts.
 * In career mode it types out the current level's description one character at a time; otherwise
 * it cross-fades at once. SkipButton logs the level start, re-enables the menu, plays a click
 * sound, requests an ad, fades, and then destroys the panel.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class PreviewCanvas : MonoBehaviour {
    private Image[] Images;

    private Text[] Text;
    private char[] characterArray;
    public Text descriptiontext;

    // Use this for initialization
    private void Start() {
        MenuManager.Avaliable = false;
        Images = GetComponentsInChildren<Image>();
        Text = GetComponentsInChildren<Text>();

        if (Variables.currentModeType.Equals(Variables.ModeType.CAREERMODE)) {
            // Invoke calls TypeDesciption by name after one second, so renaming that method stops
            // the typing without any compile error.
            Invoke("TypeDesciption", 1f);
        } else {
            SingletonForScripts<FadeInOut>.Instance.CrossFade(Text, Images, 0, 0);
        }
    }

    public void SkipButton() {
        // The event name uses currentLevel plus one, so level index 0 is logged as LevelStart1.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:LevelStart" + (UserPrefs.currentLevel + 1));
        MenuManager.Avaliable = true;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingeltonBase<AdsManager>.Instance.RequestForMopubAd();
        SingeltonBase<LevelsPreview>.Instance.FadeEffect();
        SingletonForScripts<FadeInOut>.Instance.CrossFade(Text, Images, 0f, .5f);
        Destroy(gameObject, .6f);
    }
    void TypeDesciption() {
        descriptiontext.text = string.Empty;
        characterArray = Constants.LEVEL_DESCRIPTION[UserPrefs.currentLevel].ToCharArray();
        StartCoroutine(TypeText());
    }
    IEnumerator TypeText() {
        // At 0.01 seconds per character, a 200-character description would take 2 seconds.
        // WaitForSeconds resumes at most once per frame, though, so at 60 frames per second it
        // takes nearer 3.3 seconds.
        for (int i = 0; i < characterArray.Length; i++) {
            yield return new WaitForSeconds(0.01f);
            descriptiontext.text += characterArray[i];
        }
    }
}
