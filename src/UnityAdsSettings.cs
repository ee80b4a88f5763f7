/*
 * A settings asset holding the ad game IDs for iOS and Android, a test mode switch and per-level
 * log switches; the constructor fills both IDs with placeholder constants until replaced.
 */
using UnityEngine;

/// <summary>
/// USED FOR UNITY ADS IMPLEMENTATION
/// </summary>

public class UnityAdsSettings : ScriptableObject {
	public const string defaultIosGameId = "YOUR_IOS_GAME_ID";
	public const string defaultAndroidGameId = "YOUR_ANDROID_GAME_ID";
	
	public string iosGameId;
	public string androidGameId;
	
	public bool enableTestMode = true;
	public bool showInfoLogs = false;
	public bool showDebugLogs = false;
	public bool showWarningLogs = true;
	public bool showErrorLogs = true;
	
	public UnityAdsSettings() {
		this.iosGameId = defaultIosGameId;
		this.androidGameId = defaultAndroidGameId;
	}
}
