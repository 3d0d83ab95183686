/*
 * Referees each lap of an elimination race from a finish-line trigger, keeping the shared count in
 * the static Variables class. Start resets the lap rank and the win and fail flags, then caches
 * the player two seconds later. OnTriggerEnter counts each dolphin once per lap. A player crossing
 * first with two dolphins left starts WinCondition. The last dolphin across starts
 * deactivateDolphin, which either plays the player's defeat or removes the last AI. Update then
 * swings the main camera around the player for the end scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LapController : MonoBehaviour
{


	[HideInInspector]
	public int PositionCount;
	/// <summary>
	/// Shown while the finishing jump plays, then hidden once the win or loss camera takes over.
	/// </summary>
	public GameObject levelEndCamera;
	GameOverManager GameOverObj;
	Refrences RefObj;
	Vector3 FinsihLinePosition;
	FadeInOut obj;
	EventHandler handle;
	LevelsPreview previewObj;
	CaptureAndShowScreenshot capture;

	GameObject manager;
	GameObject player;

	Animator playerAnim;
	GameObject playerParticles;
	ControlManager controlManager;
	bool isPlayerRankUpdated;
	/// <summary>
	/// Set only during the surfacing stretch of diveAnim; while it is true, Update moves the player
	/// forward.
	/// </summary>
	bool levelFailTranslate;

	/// <summary>
	/// Holds the AI dolphin eliminated by the latest lap; deactivateDolphin destroys it.
	/// </summary>
	GameObject currentObj;
	Collider playerRef;
	Collider enemyObjRef; 

	void Start ()
	{
		manager = GameObject.FindWithTag ("Manager");
		GameOverObj = manager.GetComponent<GameOverManager> ();
		handle = GameObject.FindWithTag ("Hud").GetComponent <EventHandler> ();
		controlManager = GameObject.FindWithTag ("Hud").GetComponent<ControlManager> ();
		Variables.isLevelComplete = false;
		Variables.isLevelFail = false;
		levelFailTranslate = false;
		Variables.DolphinsLapRank = 0;
		// OnTriggerEnter and the coroutines below use playerAnim and player, so this call must
		// have run first.
		Invoke ("initializePlayer", 2f);

	}
	
	// Update is called once per frame
	void Update ()
	{
		// After a win or a loss, the camera faces the player and slides right each frame, so it
		// circles around the player.
		if (Variables.isLevelSuccessfull) {
			if (Camera.main && player) {
				Camera.main.transform.LookAt (player.transform);
				Camera.main.transform.Translate (Vector3.right * Time.deltaTime);
			}
		} else if (Variables.isLevelFail) {
			if (Camera.main && player) {
				Camera.main.transform.LookAt (player.transform);
				Camera.main.transform.Translate (Vector3.right * Time.deltaTime);
			}
		}
		if(levelFailTranslate && player){
			player.transform.Translate(Vector3.forward * Time.deltaTime);
		}


	}

	void initializePlayer ()
	{
		player = GameObject.FindWithTag ("Player");
		playerAnim = player.GetComponent <Animator> ();
		playerParticles = player.GetComponent <Movement>().dolphinParticles;
	}

	void OnTriggerEnter (Collider collide)
	{
		if (!Variables.isLevelComplete) {
			if (collide.CompareTag ("Player")) {
			}
			// Counts the player only while its Movement.playerRankUpdated flag is clear. The flag
			// is then set, so a second trigger contact in the same lap is ignored.
			if (collide.GetComponentInParent<Animator> () && collide.GetComponentInParent<Animator> ().gameObject.CompareTag ("Player")
				&& !collide.GetComponentInParent<Movement>().playerRankUpdated) {
				collide.GetComponentInParent<Movement>().playerRankUpdated=true;
				Variables.DolphinsLapRank++;
				Variables.playerRank = Variables.DolphinsLapRank - 1;
				// Example: two dolphins left and the player crosses first: the rank becomes 1, so
				// this is a win. Time is slowed to half speed for the jump.
				if (Variables.DolphinsLapRank.Equals (1) && Variables.totalLapDolphins.Equals (2)) {
					disableBoost();
					Time.timeScale = 0.5f;
					levelEndCamera.SetActive (true);
					playerAnim.SetTrigger ("jump");
					playerRef = collide;
					StartCoroutine (WinCondition (playerRef));
				} else if (Variables.DolphinsLapRank.Equals (Variables.totalLapDolphins)) {
					disableBoost();
					Time.timeScale = 0.5f;
					levelEndCamera.SetActive (true);
					playerAnim.SetTrigger ("jump");
					Variables.totalLapDolphins--;
					playerRef = collide;
					StartCoroutine (deactivateDolphin (playerRef));
				} else {
				}
			}
			if (collide.CompareTag ("AINPC")) {
			}
			// AI dolphins stop being counted once a win is under way.
			if (collide.GetComponentInParent<Animator> () && collide.GetComponentInParent<Animator> ().gameObject.CompareTag ("AINPC") && !Variables.isLevelSuccessfull 
				&& !collide.GetComponentInParent<AINPC>().isLapRankUpdated) {
				collide.GetComponentInParent<AINPC>().isLapRankUpdated=true;
                collide.GetComponentInParent<Animator>().SetTrigger("jump");
				Variables.DolphinsLapRank++;

				// Example: with four dolphins, the fourth AI to cross makes rank equal total. The
				// total drops to 3, and the AI's bar image is hidden.
				if (Variables.DolphinsLapRank.Equals (Variables.totalLapDolphins)) {
					if (collide.GetComponentInParent<AINPCMap> ().bar.transform.GetChild (0).transform.GetChild (0).GetComponent<Image> ()) {
						collide.GetComponentInParent<AINPCMap> ().bar.transform.GetChild (0).transform.GetChild (0).GetComponent<Image> ().enabled = false;
					}
                    Variables.totalLapDolphins--;
                    currentObj = collide.GetComponentInParent<Animator> ().gameObject;
                    enemyObjRef= collide;
					StartCoroutine (deactivateDolphin (enemyObjRef));

                } else {
				}
			}
		}
	}

	/// <summary>
	/// Ends the race with the player at place PositionCount: places 1 to 4 complete the level, 5 is a
	/// loss.
	/// </summary>
	public void LevelCompletionLogic ()
	{
		Variables.isLevelComplete = true;
		// Example: PositionCount 3 gives playerRank 2 and completes the level.
		Variables.playerRank = PositionCount - 1;
		if (PositionCount < 5)
			GameOverObj.LevelComplete ();
		else
			GameOverObj.LevelFail ();
	}

	IEnumerator nextLapReset (Collider obj)
	{
		// Runs on scaled time, so at a timeScale of 0.5 it lasts eight real seconds.
		yield return new WaitForSeconds (4f);
		obj.GetComponentInParent<Movement>().playerRankUpdated=true;
	}


	IEnumerator playerNextLapReset (Collider obj)
	{
		// After one second, clears the AI's lap flag so it can be counted on its next crossing.
		if (obj) {
			yield return new WaitForSeconds (1f);
			obj.GetComponentInParent<AINPC>().isLapRankUpdated=false;
		}
	}



	void disableBoost ()
	{
		// Undoes any active boost so the finishing jump plays at base speed.
		if (Variables.FastButtonPressed || UserPrefs.isSpeedBoosterPurcahsed) {
			Variables.FastButtonPressed = false;
			controlManager.canPush = false;
			player.GetComponent <Animator> ().speed = 1;
			controlManager.setBoostEffect (false);
			player.GetComponent<Movement> ().forwardSpeed = 3f;
		}
	}




	IEnumerator WinCondition (Collider obj)
	{
		Variables.isLevelComplete = true;
		// WaitForSeconds uses scaled time. The two seconds here pass at the 0.5 timeScale set
		// before this coroutine starts, so they last four real seconds.
		yield return new WaitForSeconds (2);
		Time.timeScale = 1;
		Variables.isLevelSuccessfull = true;
		levelEndCamera.SetActive (false);
		Variables.canPlayerMove = false;
		playerAnim.SetTrigger ("win");
		controlManager.raceBar.SetActive (false);
		Camera.main.GetComponent<SmoothFollow>().enabled =false;
		// Shifts the particles 0.3 units left on local x for the win pose.
		playerParticles.transform.localPosition = new Vector3 (playerParticles.transform.localPosition.x - 0.3f, playerParticles.transform.localPosition.y, playerParticles.transform.localPosition.z);

		yield return new WaitForSeconds (1f);
		GameOverObj.LevelComplete ();

		GameManager.Instance.ChangeState(GameManager.SoundState.AUDIENCECHEER);
	}

	IEnumerator deactivateDolphin (Collider obj)
	{
		// The collider sits on a child, so its parent carries the Player tag.
		if (obj.transform.parent.CompareTag ("Player")) {
			controlManager.raceBar.SetActive (false);
			Variables.isLevelComplete = true;
			yield return new WaitForSeconds (1f);
			Variables.canPlayerMove = false;
			yield return new WaitForSeconds (1f);
			obj.transform.parent.gameObject.GetComponent <Animator> ().SetTrigger ("lose");
			levelEndCamera.SetActive (false);
			Camera.main.GetComponent<SmoothFollow> ().enabled =false;
			int childCount = player.transform.childCount;
			// Places the camera on the pose of the child named EndCameraLevelFail, while Update
			// keeps it aimed at the player.
			Transform child = player.transform.FindChild ("EndCameraLevelFail").transform;
			Camera.main.transform.position = child.position;
			Camera.main.transform.rotation = child.rotation;
			Variables.isLevelFail = true;
			StartCoroutine (diveAnim ());

			// Reached in the same frame that diveAnim starts, so the fail screen does not wait for
			// the dive.
			GameOverObj.LevelFail ();
		} else if (obj.GetComponentInParent<Animator> ().gameObject.CompareTag ("AINPC")) {
			// This branch never yields, so it runs to the end within StartCoroutine. Resetting the
			// rank lets the next lap count from 1 again.
			Destroy(currentObj);
			Variables.DolphinsLapRank = 0;
		}
	}

	IEnumerator diveAnim ()
	{
		// Sequence: a 3 s pause, 1.7 s of swimming forward, a dive, and then after 1 s the player
		// is hidden.
		yield return new WaitForSeconds (3f);
		playerAnim.SetTrigger ("swim");
		levelFailTranslate = true;
		yield return new WaitForSeconds (1.7f);
		levelFailTranslate = false;
		playerAnim.SetTrigger ("dive");
		yield return new WaitForSeconds (1f);
		player.SetActive (false);
	}
}
