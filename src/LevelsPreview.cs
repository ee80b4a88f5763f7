/*
 * Runs a camera preview of the level's key object before career play. One second after Start it
 * hides the HUD, turns off SmoothFollow and picks an offset, and LateUpdate then holds the camera
 * at that offset from previewTarget, facing it. FadeEffect fades the screen, then restores
 * SmoothFollow and the HUD and starts the star timer a second later.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class LevelsPreview : SingeltonBase<LevelsPreview>
{
	public GameObject previewCanvas;
	[HideInInspector]
	public bool isPreviewStarted;

	[HideInInspector]
	public Transform previewTarget;
	private Transform mainCamera;
	private SmoothFollow smoothFollow;
	private Vector3 distanceOffset;

	void Awake()
	{
		// In free mode the canvas is removed and the camera fields stay unset, which is why Start
		// also returns early.
		if(Variables.currentModeType == Variables.ModeType.FREEMODE)
		{
			Destroy (previewCanvas);
			return;
		}

		isPreviewStarted = false;
		mainCamera = Camera.main.transform;
		smoothFollow = mainCamera.GetComponent<SmoothFollow>();
	}

	void Start()
	{
		if(Variables.currentModeType == Variables.ModeType.FREEMODE)
		{
			return;
		}

		Invoke ("StartPreview", 1f);
	}

	void StartPreview () 
	{
		isPreviewStarted = true;
		SingletonForScripts<Refrences>.Instance.ShowHudAndControls (false, 0f);
		SetCameraAndTarget ();
	}

	void SetCameraAndTarget()
	{
		smoothFollow.enabled = false;

		// previewTarget is null when no tagged collider was found, and the default offset applies
		// then.
		if(previewTarget && previewTarget.CompareTag("WaterTank"))
		{
			// The water tank is framed from higher up and farther back (35 up, 40 back) than other
			// targets (5 up, 20 back).
			distanceOffset = new Vector3(0f, 35f, -40f);
		}
		else
		{
			distanceOffset = new Vector3(0f, 5f, -20f);
		}
	}

	void LateUpdate () 
	{
		if(!SingletonForScripts<Refrences>.Instance.CareerMode)
		{
			return;
		}

		// Without a target the camera stays where it is until the player skips the preview.
		if(isPreviewStarted && previewTarget)
		{
			mainCamera.transform.position = previewTarget.position + distanceOffset;
			mainCamera.transform.LookAt (previewTarget.position);
		}
	}

	public void FadeEffect()
	{
		SingeltonBase<EventHandler>.Instance.FadeInOutEffectForFadingImage ();
		Invoke ("SwitchToGamePlay", 1f);
	}

	void SwitchToGamePlay()
	{
		isPreviewStarted = false;
		// Starts the StarsPerLevel clock only now, so preview time is not counted.
		SingeltonBase<StarsPerLevel>.Instance.GameStarted = true;
		smoothFollow.enabled = true;
		SingletonForScripts<Refrences>.Instance.ShowHudAndControls (true, 1f);
	}
}
