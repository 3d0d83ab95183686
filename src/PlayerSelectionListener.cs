/*
 * Drives the player selection menu from each button that carries it, choosing behaviour by the
 * object's name. Start links the canvas to the main camera and looks up the labels, bar panels,
 * unlock button and lock overlay. It then makes sure a Referrer object supplies sprites and calls
 * SetStats for the saved player. SetStats shows the unlock button and lock overlay only for a
 * locked player, and it resets the attack and health bars. BtnOnClick handles Play, Back, Store
 * and Unlock taps.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionListener : MonoBehaviour {
	private GameObject moreGamesLabel;
	private GameObject levelLabel;
	private GameObject coinsLabel;
	private GameObject[] lionsArray;
	private PlayerSelectionCamera moveCamera;
	private CanvasGroup unlockCG;
	private CanvasGroup lockCG;
	private GameObject healthBarPanel;
	private GameObject attackBarPanel;
	private GameObject wolfPrice;
	private GameObject wolfName;
	private GameObject wolfDesc;
	private GameObject unlockBtn;
	private ReferenceScript references;
	private static bool isDisable = false;
	void Start () {
		this.gameObject.GetComponent<Canvas>().worldCamera = Camera.main;
		// The unlock button starts hidden and unclickable; SetStats at the end of Start shows it
		// again if the player is locked.
		if (this.gameObject.name.Equals ("btn_Unlock")) {
			unlockCG = this.GetComponent<CanvasGroup> ();
			unlockCG.alpha = 0f;
			unlockCG.interactable = false;
			unlockCG.blocksRaycasts = false;
		}

		coinsLabel = GameObject.FindWithTag ("lbl_CoinsSelectionMenu");
		coinsLabel.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString ();
		attackBarPanel = GameObject.Find ("AttackBarPanel");
		healthBarPanel = GameObject.Find ("HealthBarPanel");
		unlockBtn = GameObject.Find ("btn_Unlock");
		wolfPrice = GameObject.FindWithTag ("lbl_WolfPrice");
		wolfName = GameObject.FindWithTag ("WolfName");
		wolfDesc = GameObject.FindWithTag ("lbl_WolfDescription");

		// Creates the Referrer from Resources only when none is tagged in the scene; otherwise the
		// existing one is reused for sprite lookups.
		if (GameObject.FindWithTag ("Referrer") == null)
		{
			GameObject referrer = (GameObject) Instantiate(Resources.Load("Referrer"));
			references = referrer.GetComponent<ReferenceScript>();
		}
		else
		{
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		unlockCG = unlockBtn.GetComponent<CanvasGroup> ();
		lockCG = GameObject.FindWithTag ("lock_SelectionMenu").GetComponent<CanvasGroup> ();
		// Runs last because it needs unlockCG, lockCG, the bar panels and references assigned
		// above.
		SetStats (UserPrefs.playerID);

	}
	public void BtnOnClick() {
		Debug.Log (this);
		if (this.name.Equals ("btn_Play")) {
			// Play does nothing while the selected player is still locked.
			if(UserPrefs.playerUnlockArray[UserPrefs.playerID] == false) {
				return;
			}
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("PlayerSelection:Play");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
		} else if (this.name.Equals ("btn_Back")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
		} else if (this.name.Equals ("btn_Store")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("PlayerSelection:Store");
			// The selection menu is destroyed before the state switches to the store.
			Destroy ( GameObject.FindWithTag ("PlayerSelectionMenu"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		} else if (this.name.Equals ("btn_Unlock")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		}

	}
	private void PurchasePackage(int requiredCoins) {
	}
	public void SetStats(int index) {
		// index must lie within playerUnlockArray. An unlocked player hides both the unlock button
		// and the lock overlay; a locked one shows both and lets them receive clicks.
		if (UserPrefs.playerUnlockArray [index] == true) {
			unlockCG.alpha = 0f;
			unlockCG.interactable = false;
			unlockCG.blocksRaycasts = false;
			
			lockCG.alpha = 0f;
			lockCG.interactable = false;
			lockCG.blocksRaycasts = false;
		} else {
			unlockCG.alpha = 1f;
			unlockCG.interactable = true;
			unlockCG.blocksRaycasts = true;
			
			lockCG.alpha=1f;
			lockCG.interactable=true;
			lockCG.blocksRaycasts = true;
		}
		
		// resetting the attack and health bars of each wolf
		for (int i = 1; i <= 10; i++) {
			// Expects children named WolfAttackbar_1 to WolfAttackbar_10; if one is missing, Find
			// returns null and the gameObject access throws.
			GameObject attackBar = attackBarPanel.transform.Find ("WolfAttackbar_" + i).gameObject;
			attackBar.GetComponent<Image> ().sprite = references.GetSprite ("disable");
		}
		
		for (int i = 1; i <= 10; i++) {
			// Same lookup for WolfHealthbar_1 to WolfHealthbar_10, each set to the disable sprite.
			GameObject healthBar = healthBarPanel.transform.Find ("WolfHealthbar_" + i).gameObject;
			healthBar.GetComponent<Image> ().sprite = references.GetSprite ("disable");
		}
	}
	void UpdateCoins() {
		coinsLabel.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString ();
	}
}
