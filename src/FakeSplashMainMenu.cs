/*
 * Shows this image on load, then after 0.3 seconds fades it out over one second and deactivates
 * the object.
 */
using UnityEngine;

public class FakeSplashMainMenu : MonoBehaviour {

	void Awake () {
			this.GetComponent<UnityEngine.UI.Image>().enabled = true;
			Invoke("FadeIt", 0.3f);
	}

	void FadeIt(){
		this.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha (0, 1f, true);
		Invoke ("DisbaleIt", 1.01f);
	}

	void DisbaleIt(){
		this.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
