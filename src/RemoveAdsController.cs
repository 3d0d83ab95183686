using UnityEngine;
using UnityEngine.UI;

public class RemoveAdsController : MonoBehaviour {
	public Image AdsImage;
	// Use this for initialization
	void Awake() {
		// Read once in Awake; a later change to isIgnoreAds does not update the image.
		if (UserPrefs.isIgnoreAds) {
			AdsImage.enabled = false;
		}
		else {
			AdsImage.enabled = true;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
