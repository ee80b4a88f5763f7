/*
 * Drives the skin selection screen for the menu player. Unlocked skins are applied at once, while
 * picking a locked one opens a rewarded-video menu. AssignTextureAfterRewardedAd later applies
 * Variables.selectedTextureIndex and closes that menu. Meanwhile the camera circles the player,
 * and each skin button shows an ad icon while its skin is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerChoiceHandler : MonoBehaviour {
    
	public Image[] videoAdImages;
	public Button[] textureButtons;
	public Material[] allMaterials;
	[HideInInspector]
	public int tempIndex;
	public GameObject textureVideoAdMenu;

	Transform player;
	SkinnedMeshRenderer playerRenderer;
	Transform mainCamera;

	void Awake()
	{

		// Expects an object tagged MenuPlayers with a SkinnedMeshRenderer among its children, plus
		// a main camera.
		player = GameObject.FindWithTag("MenuPlayers").transform;
 		playerRenderer = player.GetComponentInChildren<SkinnedMeshRenderer>();
		mainCamera = Camera.main.transform;

		textureVideoAdMenu.SetActive(false);
		UpdateTextureButtons();
	
	}
    // Use this for initialization
    void Start () 
	{
		playerRenderer.material = allMaterials[Variables.selectedTextureIndex];
    }
	
	void FixedUpdate(){
		// Looking at the player and then stepping sideways in camera space each physics step moves
		// the camera around the player at about 0.5 units per second.
		mainCamera.LookAt (player.position);
		mainCamera.Translate (Vector3.right * 0.5f * Time.deltaTime);
	}
	
	public void UpdateTextureButtons(){
		// videoAdImages is indexed by UserPrefs.playerTextures, so the image array must be at
		// least as long.
		for(int i = 0; i < UserPrefs.playerTextures.Length; i++){
			if(UserPrefs.playerTextures[i] == true){
				videoAdImages[i].enabled = false;
			}
			else 
			{
				videoAdImages[i].enabled = true;
			}
		}
	}
	
	public void AssignTextureAfterRewardedAd(){
		textureVideoAdMenu.SetActive(false);
		playerRenderer.material = allMaterials[Variables.selectedTextureIndex];
	}
	
	public void Textures(int index)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		// Stored even when the skin is locked, so the requested index is still known while the ad
		// menu is open.
		tempIndex = index;
		if(UserPrefs.playerTextures[index] == true){
			Variables.selectedTextureIndex = index;
			playerRenderer.material = allMaterials[index];
		}
		else
		{
			textureVideoAdMenu.SetActive(true);
		}
	}

	public void VideoAddButton()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		MenuManager.Avaliable = true;
		SingeltonBase<GameManager>.Instance.SetVideoAdVariables ();
		Variables.isTextureUnlockBtnSource = true;
		// Logs an analytics design event before the rewarded video is requested.
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Rewarded Ad:Request");
		SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
	}

	public void CancalButton()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		textureVideoAdMenu.SetActive(false);
	}
}
