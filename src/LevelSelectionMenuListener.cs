using UnityEngine;

/// <summary>
/// The level buttons of the main menu: unlocked levels open their objective popup, a locked one
/// offers to unlock the next level.
/// </summary>
public class LevelSelectionMenuListener : MonoBehaviour
{
	/// <summary>One lock image per level button, shown while that level is locked.</summary>
	public GameObject[] levelLocks;

	void Start()
	{
		setLevelButtons();
	}

	public void setLevelButtons()
	{
		int unlocked = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1];
		for (int i = 0; i < levelLocks.Length; i++)
			levelLocks[i].SetActive(i >= unlocked);
	}

	public void onLevelBtnClick(int level)
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if (level < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
		{
			UserPrefs.currentLevel = level;
			Instantiate(Resources.Load("uGUIMenus/LevelObjective"));
		}
		else if (!GameObject.FindWithTag("LockedLevelSkip"))
		{
			Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
		}
	}
}
