/*
 * Purchase confirmation popup that mutes everything except the effect source on open when sound is
 * on; Escape or either button destroys it.
 */
using UnityEngine;

public class BuyConfirmationPopupListener : MonoBehaviour 
{
	
	private PlayerCustomization customize;
	
	// Use this for initialization
	void Start ()
	{
		customize = GameObject.FindWithTag("PlayerSelectionMenu").GetComponent<PlayerCustomization>();
		
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Destroy(this.gameObject);
		}
	}
	
	//Buy Button on click
	public void Button_Yes()
	{
		//play sounds
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		
		// Sound and music are restored only if the user has them enabled, so muted preferences
		// stay muted after closing.
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		
		// Only Yes forwards the purchase to the player customization menu, before the popup is
		// destroyed; No simply closes.
		customize.BuyPopUpConfirmButton();
		Destroy(this.gameObject);
	}
	
	//Cancel button 
	public void Button_No()
	{
		//play sounds
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		
		Destroy(this.gameObject);
	}
}
