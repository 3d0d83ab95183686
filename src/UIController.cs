/*
 * Exposes player actions to the HUD and caches the player's Animator and Boost child in Start.
 * StartBoost raises forward speed to 3.5 and schedules StopBoost. StopBoost restores
 * Variables.playerInitialSpeed, the value saved by Movement.Start. Jump, Dive, Swim and Idle fire
 * animator triggers.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{

	Animator playerAnimator;
	bool isIdle;
	[HideInInspector]
	public GameObject boostEffect;
	public bool isBoostClicked;
	float translateSpeed;


	// Use this for initialization
	void Start ()
	{
		playerAnimator = GameObject.FindWithTag ("Player").GetComponent<Animator> ();
		boostEffect = GameObject.FindWithTag ("Player").transform.FindChild ("Boost").gameObject;
		if (GameObject.FindWithTag ("Player").GetComponent <Movement> ()) {
			translateSpeed = GameObject.FindWithTag ("Player").GetComponent <Movement> ().forwardSpeed;
		} else {
			translateSpeed = 0f;
		}
		// Copied once at startup; later changes go straight to the Movement component.
		isBoostClicked = playerAnimator.gameObject.GetComponent <Movement> ().isBoostClicked;
		boostEffect.SetActive (false);
		playerAnimator.speed = 1.6f;
	}

	public void StartBoost (float boostTime)
	{
		playerAnimator.gameObject.GetComponent <Movement> ().isBoostClicked = true;
		playerAnimator.speed = 1;
		boostEffect.SetActive (true);
		// Cancelling the pending stop means a repeated press restarts the full boostTime instead
		// of ending early.
		CancelInvoke ("StopBoost");
		GameObject.FindWithTag ("Player").GetComponent <Movement> ().forwardSpeed = 3.5f;
		Invoke ("StopBoost", boostTime);
	}

	void StopBoost ()
	{
		boostEffect.SetActive (false);
		playerAnimator.gameObject.GetComponent <Movement> ().isBoostClicked = false;
		translateSpeed = translateSpeed / 2;
		GameObject.FindWithTag ("Player").GetComponent <Movement> ().forwardSpeed = Variables.playerInitialSpeed;
		playerAnimator.speed = 1;
	}

	void SetAnimatorSpeed ()
	{
		playerAnimator.speed = 1.6f;
	}

	public void Jump ()
	{
		playerAnimator.SetTrigger ("jump");
	}

	public void Dive ()
	{
		playerAnimator.SetTrigger ("dive");
	}

	public void Swim ()
	{
		playerAnimator.SetTrigger ("swim");
		isIdle = false;
	}
	

	public void Idle ()
	{
		playerAnimator.SetTrigger ("idle");
		isIdle = true;
	}

	





	
}
