/*
 * Swaps the overlay menus that belong to each game state. SwitchMenu first removes the menu of
 * GameManager's previous state by looking up its tag, then loads the current state's prefab from
 * Resources and instantiates it. Some states add extra steps: level completion schedules
 * DisablePlayer one second later, and the tutorial state can skip straight to gameplay. The shared
 * Variables flags tie the level-complete and level-fail paths to DisablePlayer.
 */
using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager>
{
    /// <summary>
    /// Runs one second after LEVELCOMPLETE through Invoke. On success it freezes the player and
    /// stops its Animator; on failure it hides the Player object. In both cases it clears the flag
    /// it acted on, so the step is not repeated.
    /// </summary>
    void DisablePlayer()
    {
        if (Variables.isLevelSuccessfull)
        {
            Variables.canPlayerMove = false;
            GameObject.FindWithTag("Player").GetComponent<Animator>().enabled = false;
            Variables.isLevelSuccessfull = false;
        }
        else if (Variables.isLevelFail)
        {
            Variables.isLevelFail = false;
            GameObject.FindWithTag("Player").SetActive(false);
        }
       
    }

    /// <summary>
    /// Method switches submenus on the basis of current game state
    /// </summary>
    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        // The previous state's menu is removed before the new one is made, so two state menus
        // don't overlap; the previous state comes from GameManager, not from the argument.
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());

        switch (currentGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
                Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
                // Until DisablePlayer runs one second later, the player is left as it is; Invoke
                // finds that method by name, so it must keep that name.
                Invoke("DisablePlayer", 1f);
                break;
            case GameManager.GameState.LEVELFAIL:
                // The fail flag is cleared at once, so a DisablePlayer call made afterwards does
                // not take its hide-player branch for this failure.
                Variables.isLevelFail = false;
                Instantiate(Resources.Load("uGUIMenus/LevelFail"));
                break;
            case GameManager.GameState.CRASHED:
                Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
                break;
            case GameManager.GameState.LEVELSKIP:
                // LEVELSKIP and LOCKEDLEVELUNLOCK load the same prefab, and both are removed
                // through the LockedLevelSkip tag.
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
                break;
            case GameManager.GameState.OUTOFCOINS:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;
            case GameManager.GameState.TIMEOVER:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfFuel"));
                break;
            case GameManager.GameState.RATEUS:
                if (!UserPrefs.isRatesUS) { }
                break;
            case GameManager.GameState.LEVELSETTINGS:
                Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
            case GameManager.GameState.PAUSEMENU:
                Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;
            case GameManager.GameState.THANKYOU:
                Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;
            case GameManager.GameState.EPISODEUNLOCK:          
                Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;
            case GameManager.GameState.STORE:
                Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                break;
            // GAMEPLAY and BUYMOREHINTS create nothing, so entering them only removes the previous
            // menu.
            case GameManager.GameState.GAMEPLAY:
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
                break;
            case GameManager.GameState.PAUSED:
                Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
                break;
            case GameManager.GameState.TUTORIAL:
                // The instruction shows only when accelerometerFactor is 1 and no
                // AttackInstruction object exists yet; otherwise the state moves straight to
                // GAMEPLAY with SoundState.NONE and challengeState is cleared.
                if (UserPrefs.accelerometerFactor == 1 && GameObject.FindWithTag("AttackInstruction") == null)
                {
                    Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                    break;
                }else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.GAMEPLAY);
                    Variables.challengeState = false;
                }    
                break;
            case GameManager.GameState.ATTACKINSTRUCTIONS:
                    Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                    break;
            case GameManager.GameState.BUYMOREHINTS:
                break;
        }
    }
    /// <summary>
    /// Destroys Previous state menus
    /// </summary>
    public void DestoryPreviousMenu(GameManager.GameState previousGameState)
    {
        // Each menu is found by the tag its prefab carries, so a prefab's root must keep its tag
        // to be removed. FindWithTag returns a single object, so only one match is destroyed.
        // States with no case here, such as LEVELFAIL, PAUSED and ATTACKINSTRUCTIONS, leave their
        // menu in place.
        switch (previousGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:                
                break;
            case GameManager.GameState.CRASHED:
                GameObject crash = GameObject.FindWithTag("LevelCrash");
                if (crash != null)
                {
                    Destroy(crash);
                }
                break;
            case GameManager.GameState.LEVELSKIP:
                GameObject lockedskip = GameObject.FindWithTag("LockedLevelSkip");
                if (lockedskip != null)
                {
                    Destroy(lockedskip);
                }
                break;
            case GameManager.GameState.OUTOFCOINS:
                GameObject outofcoins = GameObject.FindWithTag("LevelOutOfCoins");
                if (outofcoins != null)
                {
                    Destroy(outofcoins);
                }
                break;
            case GameManager.GameState.TIMEOVER:
                GameObject fuelover = GameObject.FindWithTag("LevelOutOfFuel");
                if (fuelover != null)
                {
                    Destroy(fuelover);
                }
                break;
            case GameManager.GameState.RATEUS:
                break;
            case GameManager.GameState.LEVELSETTINGS:
                GameObject LevelSetting = GameObject.FindWithTag("LevelSettings");
                if (LevelSetting != null)
                {
                    Destroy(LevelSetting);
                }

                break;
            case GameManager.GameState.PAUSEMENU:
                // The pause menu is removed through the LevelExit tag, not a PauseMenu tag.
                GameObject levelExit = GameObject.FindWithTag("LevelExit");
                if (levelExit != null)
                {
                    Destroy(levelExit);
                }
                break;
            case GameManager.GameState.THANKYOU:
                GameObject thankYou = GameObject.FindWithTag("LevelThankyou");
                if (thankYou != null)
                {
                    Destroy(thankYou);
                }
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                GameObject epUnlock = GameObject.FindWithTag("LevelUnlockEpisode");
                if (epUnlock != null)
                {
                    Destroy(epUnlock);
                }
                break;
                
            case GameManager.GameState.STORE:
                GameObject StoreMenu = GameObject.FindWithTag("StoreMenu");
                if (StoreMenu != null)
                {
                    Destroy(StoreMenu);
                }
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                GameObject unlockAll = GameObject.FindWithTag("UnlockAllLevels");                    
                Destroy(unlockAll);
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                GameObject lockedUnlock = GameObject.FindWithTag("LockedLevelSkip");
                Destroy(lockedUnlock);
                break;

        }
    }    
    public void EnableBackground()
    {

    }
}
