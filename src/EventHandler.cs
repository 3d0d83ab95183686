using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The race HUD on the "Hud" object: the speeds that the player's controller steers between, the
/// speed and stamina bars, the push and easy buttons, and pausing.
/// </summary>
public class EventHandler : MonoBehaviour
{
	public float originalSpeed = 10f;
	public float fastBtnSpeed = 20f;
	public float slowBtnSpeed = 5f;
	public Image speedBar;
	public Image staminaBar;
	public Image motionBlur;
	public Button PushButton;
	public Button EasyButton;
	[HideInInspector]
	public Text[] Text;
	[HideInInspector]
	public Image[] Images;
	[HideInInspector]
	public bool isFastBtnPressed, isSlowBtnPressed, isSpeedBoostActive;

	ControlManager controlManager;
	int speedBarRun;

	void Awake()
	{
		Text = GetComponentsInChildren<Text>();
		Images = GetComponentsInChildren<Image>();
		controlManager = GetComponent<ControlManager>();
	}

	/// <summary>
	/// After a hit the speed bar shows the lost speed, then refills to the normal speed over the given
	/// seconds. A newer call, or stopCoroutine, ends an earlier one.
	/// </summary>
	public IEnumerator SpeedBarFactorController(float seconds)
	{
		int run = ++speedBarRun;
		float from = speedBar.fillAmount;
		float elapsed = 0;
		while (elapsed < seconds && run == speedBarRun)
		{
			elapsed += Time.deltaTime;
			speedBar.fillAmount = Mathf.Lerp(from, originalSpeed / fastBtnSpeed, elapsed / seconds);
			yield return null;
		}
	}

	public void stopCoroutine()
	{
		speedBarRun++;
	}

	/// <summary>The push button sets the boost going; Movement applies it once.</summary>
	public void onPushBtnClick()
	{
		if (!controlManager.canPush)
			return;
		isSpeedBoostActive = true;
		Variables.FastButtonPressed = true;
		controlManager.setBoostEffect(true);
	}

	/// <summary>The easy button is held: the player swims slowly until it comes up.</summary>
	public void onEasyBtnDown()
	{
		isSlowBtnPressed = true;
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().onSlowBtnRunDown();
	}

	public void onEasyBtnUp()
	{
		isSlowBtnPressed = false;
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().onSlowRunBtnUp();
	}

	public void pauseOnEscape()
	{
		Time.timeScale = 0;
	}

	public void resumeOnEscape()
	{
		Time.timeScale = 1;
	}
}
