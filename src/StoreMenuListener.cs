/*
 * Handles the store menu's buttons and coin label. BtnOnClick chooses its action from the
 * GameObject's name: package buttons pass a product id to GameManager.PurchasePackage, and the
 * back button removes the StoreMenu-tagged object, restores GameManager's previous state and
 * restarts the menus. Start finds the coin label by tag and fills it, and UpdateCoinsGems
 * refreshes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuListener : MonoBehaviour {

    GameObject coinsLabel;
    GameObject gemsLabel;
    GameObject PurchasePanel;

    // Use this for initialization
    void Start () {
        // A scene object with this tag must exist before Start, or GetComponent is called on null.
        coinsLabel = GameObject.FindWithTag("lbl_CoinsStoreMenu");
		coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }
	
	public void BtnOnClick()
	{
		// The name must match exactly; if nothing matches, the click does nothing, and renaming a
		// button object stops its purchase.
		if (this.name.Equals("btn_Package1"))
		{
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dolphin.racing.4500cash");
		}

		else if(this.name.Equals("btn_Package2"))
		{
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dolphin.racing.10000cash");
		}
		else if(this.name.Equals("btn_Package3"))
		{
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dolphin.racing.27500cash");
		}
		else if(this.name.Equals("btn_Package4"))
		{
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dolphin.racing.48500cash");
		}
		else if(this.name.Equals("btn_Package5"))
		{
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dolphin.racing.85000cash");
		}
		else if(this.name.Equals("btn_Package6"))
		{
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dolphin.racing.85000cash");
		}
		else if(this.name.Equals("btn_Back"))
		{
			// The menu object is destroyed only when one is found with the tag.
			if (GameObject.FindGameObjectWithTag("StoreMenu"))
			{
				Destroy(GameObject.FindWithTag("StoreMenu"));
			}
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			SingeltonBase<MenuManager>.Instance.StartMenu();
		}
	}

	public void Removeads() {
		UserPrefs.isIgnoreAds = true;
		// Save runs at once so the ad flag is stored.
		UserPrefs.Save();
	}

	/// <summary>
	/// Works only after Start has run, since coinsLabel is set there.
	/// </summary>
	public void UpdateCoinsGems(){
		coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
	}
}
