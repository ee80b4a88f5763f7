using UnityEngine;

public class UnityAdsExample : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Ads are initialized when this component's object starts.
		UnityAdsHelper.Initialize();
	}
}
