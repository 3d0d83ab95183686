/*
 * At Start, turns the chosen horse's jump upgrade into a jump level from 0 to 4. It then sets how
 * long JumpOnSwipe keeps the surface collider off.
 */
using UnityEngine;

public class PlayerJumpSetter : MonoBehaviour
{

	Animator playerAnimator;
	/// <summary>
	/// Must be assigned in the inspector; setJumpAnimation writes to it at Start.
	/// </summary>
	public JumpOnSwipe jumpOnSwipe; 
	// Use this for initialization
	void Start()
	{
		playerAnimator = GetComponent<Animator> ();

		setJumpAnimation(); 
		
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	void setJumpAnimation()
	{
		int jumpLevel = 0 ; 
		int itemJumpValue = 0; 

		if (Constants.HorseIndex == 0) {
			itemJumpValue = UserPrefs.Item1Jump;
		} else if (Constants.HorseIndex == 1) {
			itemJumpValue = UserPrefs.Item2Jump;
		} else if (Constants.HorseIndex == 2) {
			itemJumpValue = UserPrefs.Item3Jump;
		} else if (Constants.HorseIndex == 3) {
			itemJumpValue = UserPrefs.Item4Jump;
		} else if (Constants.HorseIndex == 4) {
			itemJumpValue = UserPrefs.Item5Jump;
		} 
		
		if(Variables.currentModeType.Equals(Variables.ModeType.DoubleBetMode))
			jumpLevel = 3;
		else
			jumpLevel = Mathf.CeilToInt(itemJumpValue / 10f * 4f);

		if (jumpLevel <= 1)
		{
			jumpOnSwipe.surfaceColliderResetTime = 1f;
		}

		else if (jumpLevel <= 2)
		{
			jumpOnSwipe.surfaceColliderResetTime = 1.1111112f;
		}

		else if (jumpLevel <= 3)
		{
			jumpOnSwipe.surfaceColliderResetTime = 1.25f;
		}

		else if (jumpLevel <= 4)
		{
			jumpOnSwipe.surfaceColliderResetTime = 1.4285715f;
		}
	}
}
