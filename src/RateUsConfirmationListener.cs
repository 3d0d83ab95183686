/*
 * Handles a rate-prompt popup: while it is open only the effect source stays audible. Either
 * button restores the sound and music the user had enabled, then destroys the popup. Yes opens the
 * LevelRateUs prefab from Resources. No records the choice in UserPrefs and, if the game came from
 * a level-complete state, returns to it with the completion sound.
 */
using UnityEngine;


public class RateUsConfirmationListener : MonoBehaviour {
    void Awake()
    {
        SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
        // Only channels the user has switched on are muted, and the buttons unmute exactly those
        // same channels.
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
    }
	
    public void onBtnYes()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        Instantiate(Resources.Load("uGUIMenus/LevelRateUs"));
        Destroy(this.gameObject);
    }
    public void onBtnNo()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        UserPrefs.isRatesUS = true;
        UserPrefs.Save();
        Debug.Log(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
        if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.LEVELCOMPLETE)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
        }
        Destroy(this.gameObject);
    }
}
