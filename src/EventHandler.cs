/*
 * Central UI and gameplay event hub: button handlers switch the player between on-foot control,
 * driving a car and temporary boosters (jetpack, missile, timed explosive jacket, joint-attached
 * ragdoll), while coroutines animate the XP bar, score counter, screen fades and countdowns. Awake
 * shows the loading image, and Start caches the player, camera and component references that most
 * later handlers dereference, so those handlers depend on Start having run. The boosterActive flag
 * is shared state: driving, boosters and attaching set it, and in free mode the gift timer in
 * Update will not present a gift while it is set. Entering and leaving a car each start a
 * one-second fade and defer the actual switch with Invoke until the screen is opaque.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;

public class EventHandler : SingeltonBase<EventHandler>
{
    /// <summary>
    /// Found by the "Player" tag in Start; the animator, controller, renderer and rigidbody fields
    /// below are all taken from it.
    /// </summary>
    GameObject player;
    public GameObject LoadingImage, fullBloodScreen, 
                      questCompletedPopup,  xpRewardPrefab,
                      throwButton, ferrisButton, carDriveButton,
                      carExitButton, AttachHumanButton, DeattachHumanButton, jetPackPickUpButton, 
                      rocketPickupButton, sucidePickupButton, FadingImage, timeToCompleteLevelUI, giftButton,
                      AttackButton,JumpButton,carPopup,targetCountPrefab,xpCountPrefab;
    /// <summary>
    /// Fill image of the XP bar, driven from 0 to 1 by XpBarFilling.
    /// </summary>
    public Image xpForegeound;
    public Text xpText,scoreText,timeToCompleteLevelText,destroyObjectText,sucideCountDown, TargetsLeftText;
    /// <summary>
    /// Every Image and Text under this object, gathered in Start; OnPauseClick fades all of them
    /// out together.
    /// </summary>
    [HideInInspector]
    public Image[] Images;
    [HideInInspector]
    public Text[] Text;
    Animator playerAnimator;
    PlayerController playerController;
    SkinnedMeshRenderer playerRenderer;
    Image[] LoadingImages;
    Text[] LoadingText;
    /// <summary>
    /// Must be assigned before the enter-car button is pressed; CarDrive, EnableCarControls and
    /// Update read it, and it is only cleared here, 0.2 seconds after exiting.
    /// </summary>
    [HideInInspector]
    public GameObject carToDrive;
    /// <summary>
    /// isXpBarAwarded stays true while XpBarFilling runs, so rewards arriving meanwhile add to the
    /// running amount instead of restarting the bar.
    /// </summary>
    bool isXpBarAwarded,attachObjectToggle,slowMotionCamEffect;
    /// <summary>
    /// Running XP total of the current reward; UpdateScore adds it to the saved score.
    /// </summary>
    int xpRewardAmount;
    public GameObject questPanel,propertiesPanel,propertiesPanelButton, questPanelButton;
    bool questPanelMoveIn,propertiesPanelMoveIn;
    Vector2 questPanelTargetValue,propertiesPanelTargetValue;
    /// <summary>
    /// Set true when the jetpack time runs out in JetPackReleased.
    /// </summary>
    [HideInInspector]
    public bool jetPackOver;
    public LineRenderer lineRenderer;

    // alert images
    public GameObject alertImagesParent;
    [HideInInspector]
    public GameObject[] alertImages;
    public GameObject jetPackGoat, Missile, sucideJacket;
    public SkinnedMeshRenderer GoatRenderer, jetpackGoatRenderer;
    Collider[] overlapSphereColliders;
    /// <summary>
    /// Set by driving and every booster; Update reads it for the car popup and PresentGift refuses
    /// to show a gift while it is true.
    /// </summary>
    [HideInInspector]
    public bool boosterActive;
    Transform mainCamera, slowMotionEffectPoint;
    SmoothFollow smoothFollow;

    //gift
    public GameObject giftMenu;
    public Image ImageForGiftsInGiftMenu;
    public Image[] propertiesPanelGiftImages;
    public Button[] propertiesPanelButtons;
    public Sprite[] giftSprites;
    [HideInInspector]
    public GoatFaceTrigger goatFaceTrigger;
    /// <summary>
    /// Seconds until the next gift offer in free mode: 10 after Start, then 90 after each offer.
    /// </summary>
    float GiftTimer;
    /// <summary>
    /// True while a gift button is showing; it stops the gift timer until ApplyGift clears it.
    /// </summary>
    bool giftPresented;
    int randomNumber;
    Rigidbody playerRigidbody;
    public Material[] GoatMaterial;
    [HideInInspector]
    public bool DrivingJeep, DrivingTractor;

    void Awake()
    {
        LoadingImage.SetActive(true); // this must happen before awake of level complete check is called
        LoadingImages = LoadingImage.GetComponentsInChildren<Image>();
        LoadingText = LoadingImage.GetComponentsInChildren<Text>();
        // alertImages is replaced by the array Refrences returns for alertImagesParent, and each
        // entry starts hidden.
        alertImages = SingletonForScripts<Refrences>.Instance.GetPoints(alertImagesParent, alertImages);
        foreach (GameObject alertImage in alertImages)
        {
            alertImage.SetActive(false);
        }        
    }
    
    void Start()
    {
        GiftTimer = 10;
        giftPresented = false;
        isXpBarAwarded = false;
        questPanelMoveIn = false;
        attachObjectToggle = false;
        slowMotionCamEffect = false;
        boosterActive = false;
        xpText.text = "0";
        destroyObjectText.text = string.Empty;
        sucideCountDown.text = string.Empty;
        timeToCompleteLevelText.text = string.Empty;
        timeToCompleteLevelUI.SetActive(false);
        scoreText.text = string.Empty + UserPrefs.totalScore;
        // Time.timeScale is global and outlives scene loads, so a pause or the slowed jacket
        // countdown from an earlier scene would otherwise carry over.
        Time.timeScale = 1;
        // In career mode driveTime is set to 40 only further down, so this first value may be the
        // previous one; CarDrive re-reads driveTime on every entry, so actual drives use 40.
        timer = Constants.driveTime;
        Images = GetComponentsInChildren<Image>();
        Text = GetComponentsInChildren<Text>();
        mainCamera = Camera.main.transform;
        player = GameObject.FindWithTag("Player");
        slowMotionEffectPoint = player.transform.FindChild("SlowMotionPoint");
        goatFaceTrigger = player.GetComponentInChildren<GoatFaceTrigger>();
        playerAnimator = player.GetComponent<Animator>();
        playerController = player.GetComponent<PlayerController>();
        playerRenderer = player.GetComponentInChildren<SkinnedMeshRenderer>();
        smoothFollow = Camera.main.GetComponent<SmoothFollow>();
        playerRigidbody = player.GetComponent<Rigidbody>();
        // Gives the scene one second behind the loading image before it fades out.
        Invoke("DisableLoadingImage", 1f);
        giftButton.SetActive(false);
        giftMenu.SetActive(false);
        questPanel.SetActive(false);
        propertiesPanel.SetActive(false);
        // Career mode hides the XP counter and the quest and properties buttons; free mode hides
        // the target counter and instead shows which goat skins are unlocked.
        if(SingletonForScripts<Refrences>.Instance.CareerMode)
        {
            Constants.driveTime = 40;
            targetCountPrefab.GetComponent<RectTransform>().anchoredPosition = new Vector2(543.1f, 347);
            xpCountPrefab.SetActive(false);
            TargetsLeftText.text = string.Empty;
            propertiesPanelButton.SetActive(false);
            questPanelButton.SetActive(false);
        }
        else
        {
            targetCountPrefab.SetActive(false);
            TargetsLeftText.gameObject.SetActive(false);
            UpdatePropertiesPanel();
        }
    }

    public void OnAttackButtonPress()
    {
        playerController.AttackFunction();
    }

    public void OnJumpButtonPress()
    {
        playerController.JumpFunction();
    }

    public void OnPauseClick()
    {
        // Fades every cached HUD image and text before time is frozen.
        SingletonForScripts<FadeInOut>.Instance.CrossFade(Text, Images, 0f, 0.5f);
        // Pausing through timeScale stops WaitForSeconds coroutines and Invokes; resuming
        // restores it to 1.
        Time.timeScale = 0f;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
        SingeltonBase<AdsManager>.Instance.DisplayAd();
        AMenu.mInstance.showRateCenter(7);
    }

    void ShowAd()
    {
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
    }

    void DisableLoadingImage()
    {
        SingletonForScripts<FadeInOut>.Instance.CrossFade(LoadingText, LoadingImages, 0f, 0.5f);
        // Destroy is delayed 0.6 seconds so the 0.5-second fade finishes first.
        Destroy(LoadingImage, 0.6f);
        Variables.effectAnimationCompleted = true;
    }

    void playerDeathEffectEnabled()
    {
        // The true argument ignores timeScale, so the blood overlay still reaches full opacity
        // over 2 seconds even if time has been slowed.
        fullBloodScreen.GetComponent<Image>().CrossFadeAlpha(1f, 2, true);
    }

    public void QuestCompletedOK()
    {
        // Undoes the pause the quest popup relies on and hands control back before the level-end
        // ad is shown.
        Time.timeScale = 1;
        playerController.isControl = true;
        questCompletedPopup.SetActive(false);
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        // Another ad is requested 10 scaled seconds later, so it waits as long as time stays
        // frozen.
        Invoke("InvokeAdRequest", 10f);
    }

    void InvokeAdRequest()
    {
        SingeltonBase<AdsManager>.Instance.RequestForMopubAd();
    }

    public void ThrowButton(bool value)
    {
        throwButton.SetActive(value);
    }

    public void FerrisButton(bool value)
    {
        ferrisButton.SetActive(value);
    }

    public void TargetLeftTextVariations()
    {
    }

    void EmptyTargetLeftText()
    {
        TargetsLeftText.text = string.Empty;
    }

    /// <summary>
    /// Career mode grants no XP here. Random.Range on ints excludes the maximum, so a reward of 100
    /// starts the bar with 100 to 199 XP; a call while the bar is still filling adds a further
    /// random amount to the same total.
    /// </summary>
    public void XpBarReward(int rewardAmount)
    {
        if (!SingletonForScripts<Refrences>.Instance.CareerMode)
        {
            if (!isXpBarAwarded)
            {
                xpRewardPrefab.SetActive(true);
                xpForegeound.fillAmount = 0;
                isXpBarAwarded = true;
                xpRewardAmount = Random.Range(rewardAmount, rewardAmount * 2);
                xpText.fontSize = 35;
                xpText.CrossFadeAlpha(1, 0, true);
                xpText.text = xpRewardAmount + " XP's";
                StartCoroutine(XpBarFilling());
            }
            else
            {
                xpRewardAmount += Random.Range(rewardAmount / 2, rewardAmount / 4);
                xpText.text = xpRewardAmount + " XP's";
            }
        }
    }

    /// <summary>
    /// Fills the bar in 0.01 steps with at least one frame each, so it takes at least 100 frames;
    /// Image.fillAmount clamps at 1, which ends the loop. The text then grows from size 35 to 61
    /// while fading over 1.5 seconds, and after one more second the total is committed through
    /// UpdateScore.
    /// </summary>
    IEnumerator XpBarFilling()
    {
        while (xpForegeound.fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);

            xpForegeound.fillAmount += 0.01f;
        }
        xpText.CrossFadeAlpha(0, 1.5f, true);
        while (xpText.fontSize <= 60)
        {
            yield return new WaitForSeconds(0.01f);

            xpText.fontSize += 1;
        }
        yield return new WaitForSeconds(1);
        isXpBarAwarded = false;
        xpRewardPrefab.SetActive(false);
        UpdateScore();
    }

    int targetScore;
    bool isUpdatingScore;

    public void UpdateScore()
    {
        // The flag keeps a single count-up coroutine alive; a second call only saves the new
        // total.
        if (!isUpdatingScore)
        {
            isUpdatingScore = true;
            targetScore = UserPrefs.totalScore + xpRewardAmount;
            StartCoroutine(ScoreUpdationCoroutine());
        }
        else
        {
            targetScore = UserPrefs.totalScore + xpRewardAmount;
            UserPrefs.totalScore = targetScore;
            UserPrefs.Save();
        }
    }

    IEnumerator ScoreUpdationCoroutine()
    {
        // The new total is saved before the count-up begins, so the stored score is correct even
        // if the scene ends mid-count. Example: a saved 500 plus 150 XP stores 650 at once while
        // the text ticks 501, 502, up to 650.
        int score = UserPrefs.totalScore;
        UserPrefs.totalScore = targetScore;
        UserPrefs.Save();
        // Counts up by one every 0.01 seconds, so a 300 XP reward takes about three seconds of
        // real ticks; a later UpdateScore saves and moves targetScore and this same loop keeps
        // counting to it.
        while (score < targetScore)
        {
            yield return new WaitForSeconds(0.01f);
            score += 1;
            scoreText.text = string.Empty + score;
        }

        isUpdatingScore = false;
    }

    public void carDriveButtonAvaliability(bool value)
    {
        carDriveButton.SetActive(value);
    }

    /// <summary>
    /// Control is removed at once; the fade reaches full black after one second, exactly when
    /// CarDrive runs, which hides the camera and player jump.
    /// </summary>
    public void CarDriveEnterCarButtonPress()
    {
        playerController.isControl = false;
        FadeInOutEffectForFadingImage();
        Invoke("CarDrive", 1);
        AMenu.mInstance.showRateCenter(5);
    }

    void CarDrive()
    {
        // Marks driving as an active booster, which blocks gift offers and enables the stopped-car
        // popup in Update.
        boosterActive = true;
        JumpButton.SetActive(false);
        AttackButton.SetActive(false);
        EnableCarControls(true);
        Camera.main.GetComponent<SmoothFollow>().enabled = false;
        Camera.main.GetComponent<VehicleCameraController>().enabled = true;
        Camera.main.GetComponent<VehicleCameraController>().target = carToDrive.transform;
        carDriveButton.SetActive(false);
        carExitButton.SetActive(true);
        // Making the body kinematic and turning off its collider stops the player from pushing
        // against the car it is now parented to.
        playerRigidbody.isKinematic = true;
        player.GetComponent<BoxCollider>().enabled = false;
        player.transform.parent = carToDrive.transform;
        // The countdown restarts on every entry, so leaving and re-entering a car resets the full
        // drive time.
        timer = Constants.driveTime;
        if (SingletonForScripts<Refrences>.Instance.CareerMode)
        {
            if (Variables.currentLevelType.Equals(Variables.LevelType.TractorDrive) || Variables.currentLevelType.Equals(Variables.LevelType.CarDrive))
            {
                timeToCompleteLevelUI.SetActive(true);
            } 
        }
        // The vehicle type is chosen only by whether the name contains "Jeep"; any other car is
        // treated as a tractor, with its own sound and seat offset.
        if (carToDrive.name.Contains("Jeep"))
        {
            SingeltonBase<SoundManager>.Instance.PlayVehicleAndBoosterSounds(GameManager.SoundState.JEEP);
            DrivingJeep = true;
            player.transform.localPosition = new Vector3(0.09000015f, 1.03f, -1.399994f);
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.PlayVehicleAndBoosterSounds(GameManager.SoundState.TRACTOR);
            DrivingTractor = true;
            player.transform.localPosition = new Vector3(0, 1.84f, -0.465f);
        }
        player.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// The driving flags are cleared before the fade, so the drive countdown and car popup stop at
    /// once while CarExit waits one second for the opaque screen.
    /// </summary>
    public void CarDriveExitCarButtonPress()
    {
        DrivingJeep = DrivingTractor = false;
        playerController.isControl = true;
        SingeltonBase<EventHandler>.Instance.FadeInOutEffectForFadingImage();
        Invoke("CarExit", 1);
    }

    void CarExit()
    {
        JumpButton.SetActive(true);
        AttackButton.SetActive(true);
        SingeltonBase<SoundManager>.Instance.StopPlayingVehicleSource();
        EnableCarControls(false);
        Camera.main.GetComponent<SmoothFollow>().enabled = true;
        Camera.main.GetComponent<VehicleCameraController>().enabled = false;
        carExitButton.SetActive(false);
        player.transform.parent = null;
        // After unparenting, this moves the player five units back along world Z.
        player.transform.position += new Vector3(0, 0,-5f);
        playerRigidbody.isKinematic = false;
        player.GetComponent<BoxCollider>().enabled = true;
        boosterActive = false;
        // carToDrive stays set for 0.2 more seconds; EnableCarCollider then restores the car's
        // BoxCollider and clears it.
        Invoke("EnableCarCollider", 0.2f);     
    }

    void EnableCarCollider()
    {
        carToDrive.GetComponent<BoxCollider>().enabled = true;
        carToDrive = null;
    }

    /// <summary>
    /// Toggles whichever driving, audio and water-ground components the car has, leaving missing
    /// ones alone; carToDrive must not be null here.
    /// </summary>
    void EnableCarControls(bool value)
    {;
        if (carToDrive.GetComponent<UserCarController>())
        {
            carToDrive.GetComponent<UserCarController>().enabled = value;
        }
        if (carToDrive.GetComponent<CarController>())
        {
            carToDrive.GetComponent<CarController>().enabled = value;
        }
        if (carToDrive.GetComponent<CarAudioController>())
        {
            carToDrive.GetComponent<CarAudioController>().enabled = value;
        }
        if (carToDrive.GetComponent<CarWaterGroundSwitch>())
        {
            carToDrive.GetComponentInChildren<CarWaterGroundSwitch>().enabled = value;
        }
    }

    public void FadeInOutEffectForFadingImage()
    {
        FadingImage.SetActive(true);
        // A zero-length fade first snaps the image fully transparent, so the one-second fade to
        // opaque always starts from clear; both fades ignore timeScale.
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
        FadingImage.GetComponent<Image>().CrossFadeAlpha(1, 1, true);
        StartCoroutine(FadeOut());
    }

    /// <summary>
    /// Holds full black for the moment the deferred car switch runs, then fades back out; these
    /// waits use scaled time, unlike the fades themselves.
    /// </summary>
    IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(1);
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0, 1, true);
        // The image is disabled once the one-second fade out is over.
        yield return new WaitForSeconds(1);
        FadingImage.SetActive(false);
    }  

    public void QuestPanelTransitionButton()
    {
        // Each press flips the stored state and shows or hides the panel to match.
        questPanelMoveIn = !questPanelMoveIn;
        questPanel.SetActive(questPanelMoveIn);
    }

    public void PropertiesPanelTransitionButton()
    {
        propertiesPanelMoveIn = !propertiesPanelMoveIn;
        propertiesPanel.SetActive(propertiesPanelMoveIn);
    }
    [HideInInspector]
    public float timer;
	void Update() {
        if (slowMotionCamEffect){
            // Lerp and Slerp by 2 times deltaTime close a fixed share of the remaining gap each
            // frame; at 60 frames per second that is about 3.3 percent, so the camera eases in and
            // slows as it nears the point.
            mainCamera.position = Vector3.Lerp(mainCamera.position, slowMotionEffectPoint.position, Time.deltaTime * 2f);
            mainCamera.rotation = Quaternion.Slerp(mainCamera.rotation, slowMotionEffectPoint.rotation, Time.deltaTime * 2f);
        }
        if (SingletonForScripts<Refrences>.Instance.CareerMode)
        {
            // The drive time counts down while a drive level's car is driven in play; at zero the level fails.
            if (timeToCompleteLevelUI.activeSelf && (DrivingJeep || DrivingTractor) && GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
            {
                timer -= Time.deltaTime;
                timeToCompleteLevelText.text = string.Empty + Mathf.CeilToInt(timer);
                if (timer <= 0)
                {
                    timeToCompleteLevelUI.SetActive(false);
                    GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelFail();
                }
            }
        }
        else
        {
            if (!giftPresented)
            {
                GiftTimer -= Time.deltaTime;
                if (GiftTimer < 0)
                {
                    // The timer is reset before PresentGift, so an offer refused while a booster
                    // is active is simply retried 90 seconds later.
                    GiftTimer = 90;
                    PresentGift();
                }
            }
        }
		// The popup shows only when a car is assigned, a booster or drive is active, the player is
		// in a jeep or tractor, and the car's CarController reports a speed under 1; every other
		// case hides it.
		if (carToDrive) {
			if (carToDrive.GetComponent<CarController> ().CurrentSpeed < 1f && boosterActive) {
                if (DrivingJeep || DrivingTractor) {
                    carPopup.SetActive (true);
                } else
                    carPopup.SetActive (false);
			} else
				carPopup.SetActive (false);
		} else
			carPopup.SetActive (false);
    }

    void PresentGift()
    {
        if (!boosterActive)
        {
            giftPresented = true;
            giftButton.SetActive(true);
            SelectGift();
        }
        else
        {
            giftPresented = false;
        }
    }

    void SelectGift()
    {
        // Random.Range on ints gives 0 to 7. Gifts 0 to 2 are boosters and are always offered;
        // gifts 3 to 7 are skins with texture index currentGift minus 2, and AssignGift rerolls if
        // that skin is already unlocked, so rolling 4 while skin 2 is owned picks again.
        randomNumber = Random.Range(0, 8);
        switch (randomNumber)
        {
            case 0:
                Variables.currentGift = 0;
                break;
            case 1:
                Variables.currentGift = 1;
                break;
            case 2:
                Variables.currentGift = 2;
                break;
            case 3:
                Variables.currentGift = 3;
                AssignGift(1);
                break;
            case 4:
                Variables.currentGift = 4;
                AssignGift(2);
                break;
            case 5:
                Variables.currentGift = 5;
                AssignGift(3);
                break;
            case 6:
                Variables.currentGift = 6;
                AssignGift(4);
                break;
            case 7:
                Variables.currentGift = 7;
                AssignGift(5);
                break;
        }
    }

    void AssignGift(int index)
    {
        if (IsGiftAlreadyUnlocked(index))
            SelectGift();
    }

    public void GiftMenu()
    {
        giftMenu.SetActive(true);
        // giftSprites is indexed directly by the gift number 0 to 7, so it needs an entry for
        // each.
        ImageForGiftsInGiftMenu.sprite = giftSprites[Variables.currentGift];
    }

    bool IsGiftAlreadyUnlocked(int index)
    {
        // Returns the stored unlock flag for that skin index.
        if (UserPrefs.playerTextures[index])
            return true;
        else
            return false;
    }

    /// <summary>
    /// Closes the menu and marks the rewarded video as coming from the gift button before asking
    /// the ad manager to play it.
    /// </summary>
    public void WatchGiftAd()
    {
        giftMenu.SetActive(false);
        MenuManager.Avaliable = true;
        SingeltonBase<GameManager>.Instance.SetVideoAdVariables();
        Variables.isGiftBtnSource = true;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Rewarded Ad:Request");
        SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
    }

    public void ApplyGift()
    {
        giftButton.SetActive(false);
        giftPresented = false;
        // Boosters fire immediately; skin gifts apply material currentGift minus 2, save it as
        // unlocked and refresh the properties panel, so gift 5 unlocks skin 3.
        switch (Variables.currentGift)
        {
            case 0:
                JetPackButtonPress();
                break;
            case 1:
                MissileButtonPress();
                break;
            case 2:
                SucideJacketButtonPress();
                break;
            case 3:
                GoatTextures(1);
                UserPrefs.playerTextures[1] = true;
                UserPrefs.Save();
                UpdatePropertiesPanel();
                break;
            case 4:
                GoatTextures(2);
                UserPrefs.playerTextures[2] = true;
                UserPrefs.Save();
                UpdatePropertiesPanel();
                break;
            case 5:
                GoatTextures(3);
                UserPrefs.playerTextures[3] = true;
                UserPrefs.Save();
                UpdatePropertiesPanel();
                break;
            case 6:
                GoatTextures(4);
                UserPrefs.playerTextures[4] = true;
                UserPrefs.Save();
                UpdatePropertiesPanel();
                break;
            case 7:
                GoatTextures(5);
                UserPrefs.playerTextures[5] = true;
                UserPrefs.Save();
                UpdatePropertiesPanel();
                break;
        }
    }

    public void CloseGiftMenu()
    {
        giftMenu.SetActive(false);
    }

    public void GoatTextures(int index)
    {
        // Both the normal and jetpack renderers get the skin, so switching to the jetpack model
        // keeps the same look.
        playerRenderer.material = GoatMaterial[index];
        jetpackGoatRenderer.material = GoatMaterial[index];
    }

    void UpdatePropertiesPanel()
    {
        // propertiesPanelGiftImages and propertiesPanelButtons are indexed in step with
        // playerTextures and need at least as many entries. A locked skin shows its cover image
        // and a hidden, non-interactive button; an unlocked one shows the reverse.
        for (int i = 0; i < UserPrefs.playerTextures.Length; i++)
        {
            if (UserPrefs.playerTextures[i])
            {
                propertiesPanelGiftImages[i].enabled = false;
                propertiesPanelButtons[i].interactable = true;
                propertiesPanelButtons[i].GetComponent<Image>().enabled = true;
            }
            else
            {
                propertiesPanelGiftImages[i].enabled = true;
                propertiesPanelButtons[i].interactable = false;
                propertiesPanelButtons[i].GetComponent<Image>().enabled = false;
            }
        }
    }

    public void AttachObject()
    {
        boosterActive = true;
        // A new CharacterJoint is added on each call; DeattachObjectButtonPress breaks it rather
        // than removing it directly.
        player.AddComponent<CharacterJoint>();
        CharacterJointSetup(player.GetComponent<CharacterJoint>());
        Rigidbody ragdoll = CheckHumanInRange();
        if (ragdoll)
        {
            player.GetComponent<CharacterJoint>().connectedBody = ragdoll;
            AttachHumanButton.SetActive(false);
            DeattachHumanButton.SetActive(true);
        }
    }

    void CharacterJointSetup(CharacterJoint joint)
    {
        // SoftJointLimit is a struct and the joint properties return copies, so each limit is
        // read, changed and written back. Zero twist and swing limits lock the ragdoll's rotation
        // to the player, and projection pulls it back if it drifts.
        SoftJointLimit limit = new SoftJointLimit();
        limit = joint.lowTwistLimit;
        limit.limit = 0;
        joint.lowTwistLimit = limit;

        limit = joint.highTwistLimit;
        limit.limit = 0;
        joint.highTwistLimit = limit;

        limit = joint.swing1Limit;
        limit.limit = 0;
        joint.swing1Limit = limit;

        limit = joint.swing2Limit;
        limit.limit = 0;
        joint.swing2Limit = limit;

        joint.enableProjection = true;
    }

    Rigidbody CheckHumanInRange()
    {
        // Returns the first collider within 5 units tagged "Ragdoll" in whatever order
        // OverlapSphere reports, not necessarily the nearest one.
        overlapSphereColliders = Physics.OverlapSphere(player.transform.position, 5f);
        foreach (Collider col in overlapSphereColliders)
        {
            if (col.CompareTag("Ragdoll"))
            {
                return col.GetComponent<Rigidbody>();
            }
        }
        return null;
    }

    public void DeattachObjectButtonPress()
    {
        // A break force of zero makes the joint break on the next physics step, and Unity then
        // removes the broken joint from the player.
        player.GetComponent<CharacterJoint>().breakForce = 0;
        DeattachHumanButton.SetActive(false);
        boosterActive = false;
    }

    public void JetPackButtonPress()
    {
        // Swaps the visible goat model for the jetpack model and applies the currently selected
        // skin to it.
        SingeltonBase<EventHandler>.Instance.GoatRenderer.enabled = false;
        SingeltonBase<EventHandler>.Instance.jetPackGoat.SetActive(true);
        SingeltonBase<SoundManager>.Instance.PlayVehicleAndBoosterSounds(GameManager.SoundState.JETPACK);
        GoatTextures(Variables.selectedTextureIndex);
        // Hides the jetpack pickup the player is standing near.
        OverLapSphere("JetpackBooster");
        playerController.jetPack = true;
        playerController.jetpackOverForSound = true;
        boosterActive = true;
        jetPackPickUpButton.SetActive(false);
        playerAnimator.SetTrigger("Trampoline_Down");
        StartCoroutine(JetPackCountdown());
        // The 20-second countdown and the release Invoke both run on scaled time, so the display
        // and the actual end stay in step.
        Invoke("JetPackReleased", 20);
    }

    IEnumerator JetPackCountdown()
    {
        // Shows 20 down to 1, one per second, in the same text the explosive jacket uses, then
        // clears it.
        int wait = 20;
        while (wait > 0)
        {
            sucideCountDown.text = string.Empty + wait;
            yield return new WaitForSeconds(1);
            wait--;
        }
        sucideCountDown.text = string.Empty;
    }

    void JetPackReleased()
    {
        SingeltonBase<SoundManager>.Instance.StopPlayingVehicleSource();
        playerController.jetPack = false;
        jetPackGoat.SetActive(false);
        GoatRenderer.enabled = true;
        jetPackOver = true;
        boosterActive = false;
        playerAnimator.SetBool("LoopableRoolup", true);
    }

    public void MissileButtonPress()
    {
        JumpButton.SetActive(false);
        AttackButton.SetActive(false);
        playerController.isControl = false;
        SingeltonBase<SoundManager>.Instance.stopRunSound();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MISSILE);
        OverLapSphere("RocketBooster");
        Missile.SetActive(true);
        // Launches the player with an impulse of 50 along the missile's forward direction; jump
        // and attack buttons stay hidden and control stays off.
        playerRigidbody.AddForce(Missile.transform.forward * 50, ForceMode.Impulse);
        playerController.missile = true;
        rocketPickupButton.SetActive(false);
        playerAnimator.SetTrigger("Trampoline_Down");
        boosterActive = true;
    }

    public void SucideJacketButtonPress()
    {
        SingeltonBase<SoundManager>.Instance.PlayVehicleAndBoosterSounds(GameManager.SoundState.SUCIDEJACKET);
        sucideJacket.SetActive(true);
        boosterActive = true;
        OverLapSphere("SucideBooster");
        sucidePickupButton.SetActive(false);
        StartCoroutine(ExpoldeSucideJacket());
    }

    IEnumerator ExpoldeSucideJacket()
    {
        // Counts 10 down to 1. After "3" has been shown for a second, timeScale drops to 0.7, so
        // the remaining two game seconds take about 2.9 real seconds, a brief slow motion before
        // the blast.
        int wait = 10;
        do
        {
            sucideCountDown.text = wait.ToString();
            yield return new WaitForSeconds(1);
            if (wait == 3)
                Time.timeScale = 0.7f;
            wait--;
        } while (wait > 0);
        SingeltonBase<SoundManager>.Instance.StopPlayingVehicleSource();
        SingeltonBase<SoundManager>.Instance.StopPlayingVehicleSource();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.EXPLOSION);
        sucideCountDown.text = string.Empty;
        sucideJacket.SetActive(false);
        playerController.PlayerCollisionAnimation();
        // Hits cars and humans within 10 units, spawns the explosion at the player, and reports
        // level progress with the missile reward value.
        SucideJacketBlastEffect();
        Instantiate(SingletonForScripts<Refrences>.Instance.simple_Explosion, player.transform.position, Quaternion.identity);
        boosterActive = false;
        SingletonForScripts<Refrences>.Instance.LevelCompleteCheckUp(Constants.Rewards.missile);
        // Two scaled seconds at 0.7 last about 2.9 real seconds before normal speed returns.
        yield return new WaitForSeconds(2);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Deactivates only the first collider within 10 units that carries the given tag, which
    /// removes the pickup that was just used.
    /// </summary>
    void OverLapSphere(string tag)
    {
        Collider[] colliders;
        colliders = Physics.OverlapSphere(player.transform.position, 10f);
        foreach (Collider col in colliders)
        {
            if (col.CompareTag(tag))
            {
                col.gameObject.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// Passes each nearby collider to the same GoatFaceTrigger handlers used for direct car
    /// contact, moving or static by tag, and flips nearby humans through the HumanToggle on their
    /// parent.
    /// </summary>
    void SucideJacketBlastEffect()
    {
        Collider[] colliders;
        colliders = Physics.OverlapSphere(player.transform.position, 10f);
        foreach (Collider col in colliders)
        {
            if (col.CompareTag("MovingCar"))
            {
                goatFaceTrigger.MovingCarTriggerEnter(col);
            }
            else if (col.CompareTag("Car"))
            {
                goatFaceTrigger.StaticCarTriggerEnter(col);
            }
            else if (col.CompareTag("HumanAI"))
            {
                col.GetComponentInParent<HumanToggle>().Toggle();
            }
        }
    }
}
