using UnityEngine;

/// <summary>
/// Plays the game's sounds. Lives on the object tagged SoundManager; the vehicle source is its child
/// VehicleSoundSource. Effects, run and vehicle sources follow UserPrefs.isSound, the music source
/// UserPrefs.isMusic.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	public AudioSource effectSource;
	public AudioSource musicSource;
	public AudioSource runSource;
	public AudioSource vehicleSource;

	public AudioClip buttonClickSound;
	public AudioClip hitSound;
	public AudioClip explosionSound;
	public AudioClip playerAttackSound;
	public AudioClip manHitSound;
	public AudioClip womanHitSound;
	public AudioClip missileSound;
	public AudioClip starsFillSound;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	public AudioClip goatMenuSound;
	public AudioClip runSound;
	public AudioClip swimSound;
	public AudioClip jeepSound;
	public AudioClip tractorSound;
	public AudioClip jetpackSound;
	public AudioClip sucideJacketSound;
	public AudioClip[] breakableSounds;

	void Start ()
	{
		UnMuteSound ();
		UnMuteMusic ();
		musicSource.Play ();
	}

	// The vehicle and run loops end with the scene; the goat's next drive, flight or run starts them again.
	void OnLevelWasLoaded (int level)
	{
		StopPlayingVehicleSource ();
		stopRunSound ();
	}

	/// <summary>
	/// Plays the clip of GameManager's current sound state; the mute states mute or unmute.
	/// </summary>
	public void PlaySound ()
	{
		switch (GameManager.Instance.GetSoundState ()) {
		case GameManager.SoundState.BUTTONCLICKSOUND:
			PlayEffect (buttonClickSound);
			break;
		case GameManager.SoundState.HITSOUND:
			PlayEffect (hitSound);
			break;
		case GameManager.SoundState.EXPLOSION:
			PlayEffect (explosionSound);
			break;
		case GameManager.SoundState.PLAYERATTACKSOUND:
			PlayEffect (playerAttackSound);
			break;
		case GameManager.SoundState.MANHITSOUND:
			PlayEffect (manHitSound);
			break;
		case GameManager.SoundState.WOMANHITSOUND:
			PlayEffect (womanHitSound);
			break;
		case GameManager.SoundState.MISSILE:
			PlayEffect (missileSound);
			break;
		case GameManager.SoundState.STARSFILLSOUND:
			PlayEffect (starsFillSound);
			break;
		case GameManager.SoundState.LEVELCOMPLETIONSOUND:
			PlayEffect (levelCompleteSound);
			break;
		case GameManager.SoundState.LEVELFAIL:
			PlayEffect (levelFailSound);
			break;
		case GameManager.SoundState.GOATMENU:
			PlayEffect (goatMenuSound);
			break;
		case GameManager.SoundState.MUTESOUND:
			MuteSound ();
			break;
		case GameManager.SoundState.UNMUTESOUND:
			UnMuteSound ();
			break;
		case GameManager.SoundState.MUTEMUSIC:
			MuteMusic ();
			break;
		case GameManager.SoundState.UNMUTEMUSIC:
			UnMuteMusic ();
			break;
		}
	}

	void PlayEffect (AudioClip clip)
	{
		if (UserPrefs.isSound) {
			effectSource.PlayOneShot (clip);
		}
	}

	public void playBreakableSound (int index)
	{
		PlayEffect (breakableSounds [index]);
	}

	// The run source loops the run clip on land and the swim clip in water.
	public void RunSound ()
	{
		if (runSource.clip != runSound) {
			runSource.clip = runSound;
		}
	}

	public void SwimSound ()
	{
		if (runSource.clip != swimSound) {
			runSource.clip = swimSound;
		}
	}

	public void playRunSound ()
	{
		if (!runSource.isPlaying) {
			runSource.Play ();
		}
	}

	public void stopRunSound ()
	{
		runSource.Stop ();
	}

	/// <summary>
	/// Loops the jeep, tractor, jetpack or suicide-jacket sound on the vehicle source.
	/// </summary>
	public void PlayVehicleAndBoosterSounds (GameManager.SoundState state)
	{
		switch (state) {
		case GameManager.SoundState.JEEP:
			vehicleSource.clip = jeepSound;
			break;
		case GameManager.SoundState.TRACTOR:
			vehicleSource.clip = tractorSound;
			break;
		case GameManager.SoundState.JETPACK:
			vehicleSource.clip = jetpackSound;
			break;
		case GameManager.SoundState.SUCIDEJACKET:
			vehicleSource.clip = sucideJacketSound;
			break;
		}
		vehicleSource.loop = true;
		vehicleSource.Play ();
	}

	public void StopPlayingVehicleSource ()
	{
		vehicleSource.Stop ();
	}

	public void MuteSound ()
	{
		effectSource.mute = true;
		runSource.mute = true;
		vehicleSource.mute = true;
	}

	public void UnMuteSound ()
	{
		effectSource.mute = !UserPrefs.isSound;
		runSource.mute = !UserPrefs.isSound;
		vehicleSource.mute = !UserPrefs.isSound;
	}

	public void MuteMusic ()
	{
		musicSource.mute = true;
	}

	/// <summary>
	/// Also undoes muteMusicExceptEffectSource, so the run and vehicle sources follow the sound
	/// setting again.
	/// </summary>
	public void UnMuteMusic ()
	{
		musicSource.mute = !UserPrefs.isMusic;
		runSource.mute = !UserPrefs.isSound;
		vehicleSource.mute = !UserPrefs.isSound;
	}

	/// <summary>
	/// Silences every source but the effect source, so the level-fail panel's effects still play.
	/// </summary>
	public void muteMusicExceptEffectSource ()
	{
		musicSource.mute = true;
		runSource.mute = true;
		vehicleSource.mute = true;
	}
}
