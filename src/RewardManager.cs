/*
 * Applies rewards granted by ads or coins: unlocking the next level of the current episode, adding
 * coins, unlocking survival mode or boosters, and reviving the player. Level unlocks bump the
 * current episode's entry in UserPrefs.unlockLevelsArrays and save. They then remove the
 * LockedLevelSkip popup and either refresh the main menu's level buttons or, if the level fail
 * screen is showing instead, move to the next level. Scene objects are located by tag on each
 * call.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardManager : SingletonForScripts<RewardManager>
{

    public void AdBasedUnlockLevel()
    {
        // currentEpisode is 1-based, so episode 1 uses index 0; the stored count grows by one per
        // unlock, e.g. 3 becomes 4.
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
        UserPrefs.Save();

        if (GameObject.FindWithTag("LockedLevelSkip"))
        {
            Destroy(GameObject.FindWithTag("LockedLevelSkip"));
        }
        if (GameObject.FindGameObjectWithTag("MainMenu"))
        {
            GameObject.FindGameObjectWithTag("MainMenu").GetComponent<LevelSelectionMenuListener>().setLevelButtons();
        }

        else if (GameObject.FindGameObjectWithTag("LevelFail"))
        {
            GameObject.FindGameObjectWithTag("LevelFail").GetComponent<LevelFailListener>().NextLevel();
        }
    }

    public void CurrencyBasedUnlockLevel()
    {

        // Costs 500 coins; with fewer, only the out-of-coins popup is shown, and it is skipped if
        // one already exists.
        if (UserPrefs.totalCoins >= 500)
        {
            GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>().InstantiateEffect();

            GameManager.Instance.SubtractCoins(500);
            UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;

            GAManager.Instance.LogResourceEvent(true,"Cash",500,"Cash","Cash");

        }
        else
        {
            if (!GameObject.FindGameObjectWithTag("LevelOutOfCoins"))
            {
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
            }
        }

        // Runs whether or not the purchase succeeded, so the LockedLevelSkip popup closes and the
        // menu refreshes even when coins are short.
        UserPrefs.Save();

        if (GameObject.FindWithTag("LockedLevelSkip"))
        {
            Destroy(GameObject.FindWithTag("LockedLevelSkip"));
        }
        if (GameObject.FindGameObjectWithTag("MainMenu"))
        {
            GameObject.FindGameObjectWithTag("MainMenu").GetComponent<LevelSelectionMenuListener>().setLevelButtons();
        }
        else if (GameObject.FindGameObjectWithTag("LevelFail"))
        {
            GameObject.FindGameObjectWithTag("LevelFail").GetComponent<LevelFailListener>().NextLevel();
        }

    }

    public void awardCoins()
    {
        // Adds a fixed 200 coins, saves, and updates the TotalCoins label only if one is in the
        // scene.
        UserPrefs.totalCoins += 200;
        UserPrefs.Save();

        //set coin count
        if (GameObject.FindGameObjectWithTag("TotalCoins"))
        {
            GameObject.FindGameObjectWithTag("TotalCoins").GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
        }

				GAManager.Instance.LogResourceEvent(false,"Cash",200,"Cash","Cash");
    }


    public void unlockSurvivalMode()
    {
				GAManager.Instance.LogDesignEvent("ModeSelection:SurvivalMode");

        Variables.SurvivalModeVideoUnlock = true;
        Variables.currentModeType = Variables.ModeType.SurvivalMode;
        // Invoke calls by method name on this object, hence the private SkipNextMenu wrapper
        // around MenuManager.
        Invoke("SkipNextMenu", 0.1f);
    }

    public void AdBasedUnlockBoosters()
    {
        if (FindObjectOfType<BoosterMenuController>())
        {
            FindObjectOfType<BoosterMenuController>().unlockBoostersOnVideo();
        }
    }

    public void RevivePlayer()
    {
        if (UserPrefs.isMusic)
        {
            SoundManager.Instance.UnMuteMusic();
        }

        if (UserPrefs.isSound)
        {
            SoundManager.Instance.UnMuteSound();
        }

        Destroy(GameObject.FindGameObjectWithTag("RevivePopup"));

        // Restores normal time scale so movement and scaled-time waits proceed.
        Time.timeScale = 1f;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Puts the player at a fixed height, then 50 units back along its facing, e.g. facing +Z
        // at z=300 gives z=250.
        player.transform.position = new Vector3(player.transform.position.x, -0.06992149f, player.transform.position.z);
        player.transform.position = player.transform.position - player.transform.forward * 50;
        player.GetComponent<HurdleHit>().playercontroller.enabled = true;
        player.GetComponent<HurdleHit>().playercontroller.LevelComplete = false;

        Collider[] arrayOfOurChildren = GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<Collider>();

        for (int i = 0; i < arrayOfOurChildren.Length; i++)
        {
            arrayOfOurChildren[i].enabled = true;
        }

        player.GetComponent<Animator>().SetBool("Die", false);
        // These coroutines are started on this manager, so they stop if its GameObject is disabled
        // or destroyed.
        StartCoroutine(player.GetComponent<HurdleHit>().setCollideWithParticles(3f));



        StartCoroutine(player.GetComponent<HurdleHit>().playercontroller.blinkPlayer(8));


        // Freezes all rotation and vertical position so the player stays at the height set above.
        player.GetComponent<Rigidbody>().constraints =
           RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY
           | RigidbodyConstraints.FreezePositionY;

        Camera.main.GetComponent<SmoothFollow>().enabled = true;
    }

    private void SkipNextMenu()
    {
        MenuManager.Instance.SkipNextMenu();
    }

}
