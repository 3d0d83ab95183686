using UnityEngine;
using UnityEngine.UI;


/* This class fades in the loading screen and hides the begin button
 * */
public class Loading : MonoBehaviour
{
	private Image[] Images;
	private Text[] Text;

	private FadeInOut obj;

	public Image AdsImage;

	public GameObject loadingPanel;
	public GameObject beginBtn;

	private AsyncOperation loadingOperation;
	public AsyncOperation LoadingOperation {
		get {
			return loadingOperation;
		} set {
			loadingOperation = value;
		} 
	}
	void Awake ()
	{ 

		// The fade runs only in scenes with build index 1 or 2; elsewhere Images and Text stay
		// null.
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			Images = GetComponentsInChildren <Image> ();
			Text = GetComponentsInChildren <Text> ();
			// This needs an object tagged Referrer carrying FadeInOut, or it throws.
			obj = GameObject.FindWithTag ("Referrer").GetComponent <FadeInOut> ();
			obj.CrossFade (Text, Images, 0f, 0f);
			obj.CrossFade (Text, Images, 1, 0.01f);
		}
		//Main Menu Image
		if (UserPrefs.isIgnoreAds) {
			AdsImage.enabled = false;
		} else {
			AdsImage.enabled = true;
		}




		// The button is hidden on every load, whatever the level index.
		beginBtn.SetActive (false);

		//Changes back to original sounds
		SingeltonBase<SoundManager>.Instance.stopRunSound ();
		SingeltonBase<SoundManager>.Instance.stopWalkSound ();
		SingeltonBase<SoundManager>.Instance.stopFastRunSound ();
	}
	void Update ()
	{
		
	}

	//When the begin button is clicked
	public void onBeginBtnClick ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
	}


}
