using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level complete popup: StarsPerLevel shows the stars and pays the reward, and winning the last
/// unlocked career level unlocks the next one. Restart and home go through SubMenusListener.
/// </summary>
public class LevelCompleteListener : MonoBehaviour
{
	public Image LeftStar;
	public Image MiddleStar;
	public Image RightStar;

	void Awake()
	{
		LeftStar.enabled = false;
		MiddleStar.enabled = false;
		RightStar.enabled = false;
	}

	void Start()
	{
		FindObjectOfType<StarsPerLevel>().ShowStars();
		int episode = UserPrefs.currentEpisode - 1;
		if (Variables.currentModeType == Variables.ModeType.CareerMode && UserPrefs.currentLevel == UserPrefs.unlockLevelsArrays[episode] - 1
			&& UserPrefs.unlockLevelsArrays[episode] < UserPrefs.LevelsStars.Length)
		{
			UserPrefs.unlockLevelsArrays[episode]++;
			UserPrefs.Save();
		}
	}

	/// <summary>Goes on to the next level when it is unlocked.</summary>
	public void onNextBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if (UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
		{
			UserPrefs.currentLevel++;
			UserPrefs.Save();
			Application.LoadLevel("Dolphin_Race 1");
		}
	}
}
