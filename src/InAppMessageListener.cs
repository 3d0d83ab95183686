/*
 * Runs the restore-purchases popup: it hides whichever message does not fit the store's restore
 * state, and on OK it unmutes sound and music as the saved settings allow and then closes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppMessageListener : MonoBehaviour {
	
	public Text nothingToRestoreText;
	public Text somethingToRestoreText;

	void Awake () {
		// With a restore pending and the popup not opened from the restore button, the
		// nothing-to-restore text is hidden. With none pending and the popup opened from that
		// button, the other text is hidden. Otherwise both texts stay shown.
		if (SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore && !Variables.isBtnRestoreSource) {
			nothingToRestoreText.enabled = false;
		} 
		if (!SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore && Variables.isBtnRestoreSource) {
			somethingToRestoreText.enabled = false;
		}

	}

	public void onOkBtnClick() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

		Destroy(this.gameObject);
	}
}
