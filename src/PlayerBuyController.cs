using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The selection menu's coin label and its buy and upgrade panels: the buy panel shows while the
/// selected dolphin is locked, the upgrade panel once it is unlocked.
/// </summary>
public class PlayerBuyController : MonoBehaviour
{
	public Text totalCoins;
	public GameObject buyPanel;
	public GameObject upgradePanel;

	public void setBuyPanel()
	{
		buyPanel.SetActive(!UserPrefs.playerUnlockArray[UserPrefs.playerID]);
	}

	public void setUpgradePanel()
	{
		upgradePanel.SetActive(UserPrefs.playerUnlockArray[UserPrefs.playerID]);
	}

	public void setTotalCoins()
	{
		totalCoins.text = UserPrefs.totalCoins.ToString();
	}
}
