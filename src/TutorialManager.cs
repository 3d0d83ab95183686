/*
 * Runs the career-mode tutorials for levels 0 to 2; Awake turns the component off elsewhere.
 * Trigger zones freeze the player and show a jump (level 0) or dive or tilt (level 1) popup. After
 * a delay, disableTutorial stores the popup as currentTutorial and re-enables swiping. FixedUpdate
 * then closes the popup once the swip or Movement component reports the matching action, records
 * the step in Variables.TutorialTypeID, and frees the player. Level 2 instead runs a timed
 * easy-then-push sequence that saves completion.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : MonoBehaviour
{
	enum TutorialType
	{
		JUMP_TUTORIAL,
		DIVE_TUTORIAL,
		TILT_TUTORIAL,
		PUSH_TUTORIAL,
		EASY_TUTORIAL
	}

	GameObject jumpTutorial;
	GameObject diveTutorial;
	GameObject pushPopup;
	GameObject easyPopup;
	GameObject tilt;
	GameObject player;

	Animator playerAnim;
	ControlManager controlManager;
	Movement playerMovement;
	swip swipRef;
	/// <summary>
	/// Guards against starting the jump, dive or level 2 sequence more than once.
	/// </summary>
	bool isTutStarted;
	bool isDiveTutFinished;
	GameObject currentTutorial;

	void Awake ()
	{
		if (UserPrefs.currentLevel > 2 || !Variables.currentModeType.Equals (Variables.ModeType.CareerMode)) {
			enabled = false;
		}
	}


	// Use this for initialization
	void Start ()
	{
		controlManager = GameObject.FindWithTag ("Hud").GetComponent<ControlManager> ();
		player = GameObject.FindWithTag ("Player");
		playerAnim = player.GetComponent<Animator> ();
		swipRef = player.GetComponent <swip> ();
		playerMovement = player.GetComponent <Movement> ();
		jumpTutorial = controlManager.JumpTutorial;
		diveTutorial = controlManager.DiveTutorial;
		pushPopup = controlManager.PushButtonPopup;
		easyPopup = controlManager.EasyButtonPopup;
		isTutStarted = false;
		isDiveTutFinished = false;
	}

	void FixedUpdate ()
	{
		if (currentTutorial) {

			// The level 0 step ends on the first swipe, after which the player can move again.
			if (UserPrefs.currentLevel.Equals (0) && !Variables.TutorialTypeID[0] && swipRef.isFirstTimeSwiped) {
				currentTutorial.SetActive (false);
				Variables.TutorialTypeID [0] = true;
				Variables.canPlayerMove = true;
				playerAnim.enabled = true;
				
			}


			if (UserPrefs.currentLevel.Equals (1) && !Variables.TutorialTypeID[1]) {
				// A zone on an object named TiltTutorial waits for Movement's first tilt; other
				// zones wait for the first dive.
				if (gameObject.name.Equals ("TiltTutorial") && playerMovement.firstTimeTilt) {
					currentTutorial.SetActive (false);
					Variables.TutorialTypeID [1] = true;
					Variables.canPlayerMove = true;
					playerAnim.enabled = true;
					swipRef.isSwipAllow = true;
				} else if (swipRef.isFirstTimeDived && isTutStarted && !isDiveTutFinished) {
					// Closing the dive step does not set TutorialTypeID[1], so only the tilt step
					// marks level 1 done.
					isDiveTutFinished = true;
					currentTutorial.SetActive (false);
					Variables.canPlayerMove = true;
					playerAnim.enabled = true;
				}
			}
		}



		// The level 2 sequence starts once the player can move, with normal controls.
		// isTutStarted keeps it to a single start.
		if (UserPrefs.currentLevel.Equals (2) && Variables.canPlayerMove && !isTutStarted && !Variables.TutorialTypeID [2] 
					&& Variables.currentControl.Equals (Variables.ControlType.Normal)) {
			isTutStarted = true;
			StartCoroutine (levelThreeTutorial());
			
		}
	}

	void OnTriggerEnter (Collider obj)
	{
		if (obj.CompareTag ("Player") && !Variables.isTutorialFinished && UserPrefs.currentLevel < 2 && Variables.currentControl.Equals(Variables.ControlType.Normal)) {


			if (UserPrefs.currentLevel.Equals (0) && !isTutStarted && !Variables.TutorialTypeID [0]) {
				Variables.canPlayerMove = false;
				isTutStarted = true;
				jumpTutorial.SetActive (true);
				StartCoroutine (disableTutorial (TutorialType.JUMP_TUTORIAL, jumpTutorial));

			} else if (UserPrefs.currentLevel.Equals (1) && !Variables.TutorialTypeID[1]) {
				Variables.canPlayerMove = false;
				if (gameObject.name.Equals ("TiltTutorial")) {
					
					// Creates the popup only if no object tagged TiltTutorial exists, which avoids
					// duplicates. While that object exists, Movement allows steering even though
					// movement is frozen.
					if (!GameObject.FindWithTag ("TiltTutorial")) {
						tilt = Instantiate (Resources.Load ("uGUIMenus/TiltTutorial"))as GameObject;
						// Swiping stays off until the tilt step closes.
						swipRef.isSwipAllow = false;
						StartCoroutine (disableTutorial (TutorialType.TILT_TUTORIAL, tilt));
					}
					
				} else if (!isTutStarted) {
					isTutStarted = true;
					diveTutorial.SetActive (true);
					StartCoroutine (disableTutorial (TutorialType.DIVE_TUTORIAL, diveTutorial));
				}
			}
		}
	}

	IEnumerator levelThreeTutorial ()
	{
		// Timeline: the easy popup appears at 3 s and hides at 6 s. The push popup appears at 9 s
		// and closes at 13 s.
		yield return new WaitForSeconds (3f);
		easyPopupTutorial ();
		yield return new WaitForSeconds (6f);
		pushPopupTutorial ();

	}

	IEnumerator disableTutorial (TutorialType tutorialType, GameObject obj)
	{
		switch (tutorialType) {

		case TutorialType.JUMP_TUTORIAL:
			
			yield return new WaitForSeconds (1.0f);
			swipRef.isSwipAllow = true;
			// currentTutorial is set only after the delay, so FixedUpdate cannot close a popup
			// that has just appeared.
			currentTutorial = obj;
			break;

		case TutorialType.DIVE_TUTORIAL:

			yield return new WaitForSeconds (1.0f);
			swipRef.isSwipAllow = true;
			currentTutorial = obj;
			break;

		case TutorialType.TILT_TUTORIAL:
			
			yield return new WaitForSeconds (3f);
			currentTutorial = obj;
			break;

		case TutorialType.EASY_TUTORIAL:
		
			yield return new WaitForSeconds (3.0f);
			obj.SetActive (false);
			
			break;

		case TutorialType.PUSH_TUTORIAL:
			
			yield return new WaitForSeconds (4f);
			obj.SetActive (false);
			// The end of the push tutorial marks level 2 and all tutorials done and saves them.
			Variables.TutorialTypeID [2] = true;
			Variables.isTutorialFinished = true;
			UserPrefs.Save();
			Variables.canPlayerMove = true;
			GameObject.FindWithTag ("Player").GetComponent <Animator> ().enabled = true;
			break;
		}
	}


	public void pushPopupTutorial ()
	{
		// With the booster bought, the push step is skipped, and the tutorials are marked done
		// and saved here.
		if (!UserPrefs.isSpeedBoosterPurcahsed) {
			if(!Variables.TutorialTypeID [2]){
			controlManager.pushBtn.SetActive (true);
			}
			pushPopup.SetActive (true);
			StartCoroutine (disableTutorial (TutorialType.PUSH_TUTORIAL, pushPopup));
		} else {
			Variables.TutorialTypeID [2] = true;
			Variables.isTutorialFinished = true;
			UserPrefs.Save();
		}
	}

	public void easyPopupTutorial ()
	{
		if(!Variables.TutorialTypeID [2]){
		controlManager.easyBtn.SetActive (true);
		}
		easyPopup.SetActive (true);
		StartCoroutine (disableTutorial (TutorialType.EASY_TUTORIAL, easyPopup));
	}

}
