/*
 * Drives the player dolphin with its Rigidbody. Start caches components, sets the starting speed
 * from the chosen character's speed stat, and aims the follow camera. FixedUpdate moves the
 * dolphin forward and steers it only while Variables.canPlayerMove is true. Steering comes from
 * keyboard and accelerometer input in Tilt. Update applies a one-time speed boost once the HUD
 * reports it. The public flags playerRankUpdated and firstTimeTilt are read by the lap and
 * tutorial logic.
 */
using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour {



	public bool isBoostClicked;
	public float forwardSpeed =3;
	public GameObject trailParticles;
	public GameObject dolphinParticles;
	public float PLAYER_SPEED_FACTOR=1.0f;
	float turnSpeed = 0.22f;
	bool isIdle;
	bool isTargetSet;
	float tiltAmount;
	float accelerometerRefrenceVal ;
	GameObject boostEffect;
	ControlManager controlManager;
	Rigidbody playerRigidbody;
	public PlayerAnimation playerAnimation;
	bool firstTime;
	Animator playerAnimator;
	bool isSpeedBoosterUsed;
	public bool firstTimeTilt ;
	/// <summary>
	/// Set by the finish-line trigger once this lap is counted; in survival mode FixedUpdate clears
	/// it again.
	/// </summary>
	public bool playerRankUpdated;
	ParticleSystem JumpSplash;
	EventHandler eventhandler;

	// Use this for initialization
	void Start () {
		playerRigidbody = GetComponent<Rigidbody> ();
		playerAnimator = GetComponent<Animator> ();
		boostEffect = gameObject.transform.FindChild ("Boost").gameObject;
		controlManager = GameObject.FindWithTag ("Hud").GetComponent <ControlManager> ();
		playerAnimator.SetTrigger ("swim");
		isBoostClicked = false;
		isTargetSet = false;
		tiltAmount = 0;
		Camera.main.GetComponent <SmoothFollow>().target =  GameObject.FindWithTag ("EmptyBody").transform;
		Variables.canPlayerMove = false;
		playerAnimator.speed = 1;
		// Captured before setPlayerSpeed adjusts the speed, so the value saved is the unadjusted
		// one. UIController.StopBoost restores this value.
		Variables.playerInitialSpeed = forwardSpeed;
		firstTime = true;
		JumpSplash = GameObject.Find ("JumpSplash").GetComponent <ParticleSystem> ();
		eventhandler = GameObject.FindWithTag ("Hud").GetComponent <EventHandler> ();
		isSpeedBoosterUsed = false;
		firstTimeTilt = false;
		playerRankUpdated = false;

		setPlayerSpeed ();
	}
	
	void FixedUpdate () // player movements
	{
		if(Variables.currentModeType.Equals(Variables.ModeType.SurvivalMode) && playerRankUpdated){
			// Clearing the flag a second later lets the next lap count the player again.
			Invoke("SurvivalModeReset",1f);
		}

		if (Variables.canPlayerMove == false) {
			// While movement is frozen, steering still works if the tilt tutorial popup exists, so
			// the player can practise tilting.
			if (GameObject.FindWithTag ("TiltTutorial")) {
				Tilt ();
			}
			trailParticles.SetActive(false);
		} else if (isIdle == false && Variables.canPlayerMove==true) {
			trailParticles.SetActive(true);
			NavigatePlayer ();
			// Steering is enabled once any one of these holds: the level 1 tutorial is done, all
			// tutorials are finished, the mode is not career, the level is at least 2, or
			// jump-button controls are selected.
			if (Variables.TutorialTypeID [1] || Variables.isTutorialFinished || !Variables.currentModeType.Equals (Variables.ModeType.CareerMode)
				|| UserPrefs.currentLevel >= 2 || Variables.currentControl.Equals(Variables.ControlType.JumpButtons)) {
				Tilt ();
			}

		}
	}

	void SurvivalModeReset(){
		if (playerRankUpdated) {
			playerRankUpdated=false;
		}
	}


	void Update(){
		if (GameManager.Instance.GetCurrentGameState ().Equals (GameManager.GameState.GAMEPLAY)) {
			// isSpeedBoosterUsed limits this to one boost per run: +0.4 animator speed, forward
			// speed 4.5, and the push button hidden.
			if (eventhandler.isSpeedBoostActive && !isSpeedBoosterUsed) {
				isSpeedBoosterUsed = true;
				boostEffect.SetActive (true);
				playerAnimator.speed = playerAnimator.speed + 0.4f;
				forwardSpeed = 4.5f;
				controlManager.pushBtn.SetActive (false);
			}
		}
	}



	void setPlayerSpeed ()
	{
		// Player IDs map to item stats in reverse order (0 uses Item4Speed, 3 uses Item1Speed).
		// Any other ID falls back to Item4Speed.
		switch (UserPrefs.playerID) {
		case 0:
			setSpeed (UserPrefs.Item4Speed);
			break;
		case 1:
			setSpeed (UserPrefs.Item3Speed);
			break;
		case 2:
			setSpeed (UserPrefs.Item2Speed);
			break;
		case 3:
			setSpeed (UserPrefs.Item1Speed);
			break;
		default:
			setSpeed (UserPrefs.Item4Speed);
			break;
		}
	}

	void setSpeed (int val)
	{
		// The adjustment depends on the gap between the stat and the current speed. Example,
		// starting from 3: a stat of 4 gives 3.2, 5 gives 3.4, 7 gives 3.6, and 10 gives 4.0. A
		// gap above 7 leaves the speed unchanged.
		if (val - forwardSpeed <= 1) {
			forwardSpeed = 3.2f;
		} else if (val - forwardSpeed <= 2) {
			forwardSpeed += 0.4f;
		} else if (val - forwardSpeed <= 4) {
			forwardSpeed += 0.6f;
		} else if (val - forwardSpeed <= 6) {
			forwardSpeed += 0.8f;
		} else if (val - forwardSpeed <= 7) {
			forwardSpeed += 1.0f;
		}
	}




	public void setSmoothFollowTarget(){
		Camera.main.GetComponent <SmoothFollow>().target =  transform.FindChild("EmptyBody").transform;
	}


	/// <summary>
	/// Responsible for player tilting for both accelerometer and keyboard input.
	/// </summary>
	void Tilt ()
	{

		//keyboard rotation
		float horizinatalInput = Input.GetAxis ("Horizontal");
		Vector3 eulerAngles =new Vector3 (0, horizinatalInput, 0);
		// Normalizing keeps only the sign, so any key press turns the dolphin by turnSpeed (0.22
		// degrees) per step.
		eulerAngles = eulerAngles.normalized * turnSpeed;
		Quaternion deltaRotation = Quaternion.Euler (eulerAngles);
		playerRigidbody.MoveRotation (playerRigidbody.rotation * deltaRotation);
		//end keyboard rotation
		
		tiltAmount = Input.acceleration.x - accelerometerRefrenceVal ;
		// Tilts inside ±0.04 are ignored, and exactly ±0.08 falls in neither band. The two
		// divisors differ, but normalizing makes both bands turn by the same 0.22 degrees.
		if (tiltAmount > 0.04f && tiltAmount < 0.08f || tiltAmount < -0.04f && tiltAmount > -0.08f) {
			if (!firstTimeTilt) {
				// Read by TutorialManager to close the tilt tutorial.
				firstTimeTilt  = true;
			}
			Vector3 euler1 = new Vector3 (0, tiltAmount  / (5.55f * Variables.playerTiltAmount), 0);
			euler1 = euler1.normalized * turnSpeed;
			Quaternion deltaRotation1 = Quaternion.Euler (euler1);
			playerRigidbody.MoveRotation (playerRigidbody.rotation * deltaRotation1);
		} else if ( tiltAmount > 0.08f || tiltAmount < -0.08f) {
			if (!firstTimeTilt) {
				firstTimeTilt  = true;
			}
			StartCoroutine(wait(0.035f));
			Vector3 euler1 = new Vector3 (0, tiltAmount  / (4.65f  * Variables.playerTiltAmount), 0);
			euler1 = euler1.normalized * turnSpeed;
			Quaternion deltaRotation2 = Quaternion.Euler (euler1);
			playerRigidbody.MoveRotation (playerRigidbody.rotation * deltaRotation2);
		}
	}

	IEnumerator wait(float sec){
		yield return new WaitForSeconds(sec);
	}

	void NavigatePlayer ()
	{
		// In FixedUpdate, deltaTime is the fixed step. Example: 0.02 × 3.2 × 1 moves the dolphin
		// 0.064 units per step.
		playerRigidbody.MovePosition (transform.position + transform.forward * Time.deltaTime * forwardSpeed * PLAYER_SPEED_FACTOR);
	}

	void PlaySwimSound ()
	{
		if (UserPrefs.isSound && !GetComponent<AudioSource> ().mute && gameObject.tag == "Player" && Variables.canPlayerMove) {
		}
	}

	void PlayJumpSplash ()
	{
		GameManager.Instance.ChangeState (GameManager.SoundState.WATERSPLASHSOUND);
		// Moves the splash under the dolphin in x and z while keeping the splash's own height.
		JumpSplash.transform.position = new Vector3 (transform.position.x, JumpSplash.transform.position.y, transform.position.z);
		JumpSplash.Play ();
	}
}
