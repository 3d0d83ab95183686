/*
 * Thank-you panel that refreshes the store's coin and gem display when it appears. On OK it
 * unmutes sound and music according to user preferences and plays a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelThankyouListener : MonoBehaviour
{

    public LevelThankyouListener()
    {

    }

    void Awake()
    {

        // The store menu may be absent, so the lookup is checked before use.
        if (GameObject.FindGameObjectWithTag("StoreMenu")) {
			GameObject.FindGameObjectWithTag("StoreMenu").GetComponentInChildren<StoreMenuListener>().UpdateCoinsGems();
		}
		
	}
	
	
	public void OnOkBtnClick()
	{
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		
		// Destroys the object tagged LevelThankyou, found by tag rather than this component's own
		// object.
		Destroy(GameObject.FindWithTag("LevelThankyou"));
	}
}
