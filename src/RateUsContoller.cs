/*
 * Handles a star-rating button. The clicked button's name picks how many stars to fill, then after
 * 0.5 s RateUs logs the event, opens the store page and closes the popup. If the level-complete
 * screen came before the popup, it returns to that state.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class RateUsContoller : MonoBehaviour
{

	GameObject filledStarsPanel;
	GameObject emptyStarsPanel;

	void Start()
	{
		filledStarsPanel = GameObject.Find ("FilledStars");
		emptyStarsPanel = GameObject.Find ("EmptyStars");
	}
	void Update()
	{
    }
	public void BtnOnClick()
	{
		string temp=this.name;
		// The last character of the button name is the star count. For a name ending in "4",
		// Image1 to Image4 are shown. A non-digit gives -1, so neither loop runs.
		int starNumber = (int)char.GetNumericValue (temp [temp.Length - 1]);
		for (int i = 1; i <=starNumber; i++) 
		{
			string child = "Image" + i.ToString ();
			filledStarsPanel.transform.FindChild (child).gameObject.SetActive(true);

		}
		for (int i = 1; i <=starNumber; i++) 
		{
			string child = "Image" + i.ToString ();
			emptyStarsPanel.transform.FindChild (child).gameObject.SetActive(false);

		}
		Invoke ("RateUs",0.5f);
		Variables.neverRateUs = true;
	}

	void RateUs()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");
		// The Amazon build opens the Amazon store link. Every other build opens the market link.
		if (UserPrefs.isAmazonBuild) 
		{
			Application.OpenURL("amzn://apps/android?p=com.brilaro.dolphin.racing");
		} 
		else 
		{
			Application.OpenURL("market://details?id=com.brilaro.dolphin.racing");
		}
		// Marks the user as having rated before the popup tagged RateUs is destroyed.
		UserPrefs.isRatesUS = true;
		Destroy (GameObject.FindWithTag ("RateUs"));
		if (SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameManager.GameState.LEVELCOMPLETE)
		{
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
	}

	void sendRateUsCall ()
	{	
		Debug.Log ("sendRateUsCall");

		Application.OpenURL("market://details?id=com.brilaro.dolphin.racing");
	}

}
