/*
 * Runs a full-screen fade overlay: hidden at start, FadeIn raises its alpha over half a second,
 * then FadeOut lowers it and Disable deactivates it.
 */
using UnityEngine;

public class FaddingMenu : MonoBehaviour {

	public GameObject FadingImage;


	void Start () {
		FadingImage.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		FadingImage.GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha (0, 0, true);
		FadingImage.SetActive(false);
		Variables.GamePlayPostImage = false;
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void FadeIn(){
		FadingImage.SetActive(true);
		FadingImage.GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha (0, 0, true);
		FadingImage.GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha (1, 0.5f, true);
		// At 1.6 seconds, the overlay stays opaque for about 1.1 seconds after the half-second
		// fade-in.
		Invoke ("FadeOut", 1.6f);
	
	}

	public void FadeOut(){
		FadingImage.GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha (0, 0.5f, true);
		Invoke("Disable", 0.6f);
	}


	void Disable(){
		FadingImage.SetActive(false);
	}
	
	
}
