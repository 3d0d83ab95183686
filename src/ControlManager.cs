using UnityEngine;

/// <summary>
/// The race controls on the "Hud" object: the tutorial popups, the push and easy buttons, the race
/// bar and the boost effect. The push button shows when the speed booster was bought.
/// </summary>
public class ControlManager : MonoBehaviour
{
	public GameObject JumpTutorial;
	public GameObject DiveTutorial;
	public GameObject PushButtonPopup;
	public GameObject EasyButtonPopup;
	public GameObject pushBtn;
	public GameObject easyBtn;
	public GameObject raceBar;
	public GameObject boostEffect;
	[HideInInspector]
	public bool canPush = true;
	[HideInInspector]
	public bool canJumpOrDive;

	void Start()
	{
		pushBtn.SetActive(UserPrefs.isSpeedBoosterPurcahsed);
	}

	public void setBoostEffect(bool value)
	{
		boostEffect.SetActive(value);
	}
}
