using UnityEngine;

/// <summary>
/// The level fail popup. NextLevel goes on when the next level is unlocked (RewardManager calls it
/// after unlocking one). Restart and home go through SubMenusListener.
/// </summary>
public class LevelFailListener : MonoBehaviour
{
	public void NextLevel()
	{
		if (UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
		{
			UserPrefs.currentLevel++;
			UserPrefs.Save();
			Application.LoadLevel("Dolphin_Race 1");
		}
	}
}
