/*
 * On start, opens the menu and switches the sound manager to menu sounds.
 */
using UnityEngine;

public class SwitchScene : MonoBehaviour {
	
	void Start () {
		SingeltonBase<MenuManager>.Instance.StartMenu ();
		SingeltonBase<SoundManager>.Instance.setGameLevelSounds (GameManager.SoundState.MENUSOUND);
	}
}
