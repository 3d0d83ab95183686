/*
 * Turns the player's finishing rank into a star count, pays a coin reward scaled by that count and
 * the game mode, and keeps the best star count per level. It also plays the star reveal on the
 * level-complete screen. ShowStars is the entry point: it finds the LevelCompleteListener, picks
 * the stars and hands them to AssignStars. AssignStars pays the coins, starts the StarsAnimations
 * coroutine and updates UserPrefs.LevelsStars. The coroutine reads the Complete reference set in
 * ShowStars, so ShowStars must run before it.
 */
using System.Collections;
using UnityEngine;

public class StarsPerLevel : MonoBehaviour {

    [HideInInspector]
    public int PerfectJumpCount;
    float result;
    LevelCompleteListener Complete;
    Transform hurdles_Parent;
    [HideInInspector]
    public int totalStars;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Commented");
    }

    public void ShowStars()
    {
        // Fetched here so the coroutine started later in AssignStars can reach the three star
        // images.
        Complete = GameObject.FindWithTag("LevelComplete").GetComponent<LevelCompleteListener>();
        // The float cast keeps the fraction, so 3 perfect jumps over 4 hurdles per level gives 75.
        result = ((float)PerfectJumpCount / Constants.Hurdles_per_Level) * 100;
  
        // Rank is zero-based, and any rank past third still earns one star, so the lowest result
        // is 1.
        if (Variables.playerRank.Equals(0)) //Player Rank 1st ,Assign 3 stars
        {
            AssignStars(3);
            totalStars = 3;
        }
        else if (Variables.playerRank.Equals(1)) //Player Rank 2nd ,Assign 2 stars
        {
            AssignStars(2);
            totalStars = 2;
        }
        else if (Variables.playerRank.Equals(2)) //Player Rank 3rd ,Assign 1 stars
        {
            AssignStars(1);
            totalStars = 1;
        }
        else //Player Rank 4rth ,Assign 1 stars
        {
            AssignStars(1);
            totalStars = 1;
        }
    }

    void AssignStars(int Stars)
    {
        // The base reward grows by 200 per star: 3 stars gives 600 plus LEVEL_COMPLETE_REWARD, and
        // 1 star gives 200 plus it. The stored total is the amount before any mode multiplier.
        Constants.TOTAL_LEVEL_COMPLETE_REWARD = (Stars * 200) + Constants.LEVEL_COMPLETE_REWARD;

        // The mode sets the multiplier, 2 for DoubleBetMode and 3 for SurvivalMode, and a bought
        // double reward doubles it again. The coins paid therefore range from 1 to 6 times the
        // total. Each mode is tested with the purchase first, so the doubled branch wins when both
        // hold.
        if (Variables.currentModeType == Variables.ModeType.DoubleBetMode && UserPrefs.isDoubleRewardPurchased)
        {
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.TOTAL_LEVEL_COMPLETE_REWARD * 2 * 2);
        }
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode)
        {
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.TOTAL_LEVEL_COMPLETE_REWARD * 2);
        }
        else if (Variables.currentModeType == Variables.ModeType.SurvivalMode && UserPrefs.isDoubleRewardPurchased)
        {
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.TOTAL_LEVEL_COMPLETE_REWARD * 3 * 2);
        }
        else if (Variables.currentModeType == Variables.ModeType.SurvivalMode)
        {
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.TOTAL_LEVEL_COMPLETE_REWARD * 3);
        }
        else if (UserPrefs.isDoubleRewardPurchased)
        {
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.TOTAL_LEVEL_COMPLETE_REWARD * 2);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.TOTAL_LEVEL_COMPLETE_REWARD);
            // Only this plain-reward branch saves UserPrefs right after adding coins.
            UserPrefs.Save();
        }
      
        // The reveal starts before the stored stars are updated, but its first step waits 0.2 s,
        // so the writes below finish first.
        StartCoroutine(StarsAnimations(Stars));

        // Each branch keeps the best result: the stored count only rises, and is saved only when
        // it does. Levels 0 to 23 are covered, and any other currentLevel records nothing.
        if (UserPrefs.currentLevel == 0)
        {
            if (UserPrefs.LevelsStars[0] < Stars)
            {
                UserPrefs.LevelsStars[0] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 1)
        {
            if (UserPrefs.LevelsStars[1] < Stars)
            {
                UserPrefs.LevelsStars[1] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 2)
        {
            if (UserPrefs.LevelsStars[2] < Stars)
            {
                UserPrefs.LevelsStars[2] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 3)
        {
            if (UserPrefs.LevelsStars[3] < Stars)
            {
                UserPrefs.LevelsStars[3] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 4)
        {
            if (UserPrefs.LevelsStars[4] < Stars)
            {
                UserPrefs.LevelsStars[4] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 5)
        {
            if (UserPrefs.LevelsStars[5] < Stars)
            {
                UserPrefs.LevelsStars[5] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 6)
        {
            if (UserPrefs.LevelsStars[6] < Stars)
            {
                UserPrefs.LevelsStars[6] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 7)
        {
            if (UserPrefs.LevelsStars[7] < Stars)
            {
                UserPrefs.LevelsStars[7] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 8)
        {
            if (UserPrefs.LevelsStars[8] < Stars)
            {
                UserPrefs.LevelsStars[8] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 9)
        {
            if (UserPrefs.LevelsStars[9] < Stars)
            {
                UserPrefs.LevelsStars[9] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 10)
        {
            if (UserPrefs.LevelsStars[10] < Stars)
            {
                UserPrefs.LevelsStars[10] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 11)
        {
            if (UserPrefs.LevelsStars[11] < Stars)
            {
                UserPrefs.LevelsStars[11] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 12)
        {
            if (UserPrefs.LevelsStars[12] < Stars)
            {
                UserPrefs.LevelsStars[12] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 13)
        {
            if (UserPrefs.LevelsStars[13] < Stars)
            {
                UserPrefs.LevelsStars[13] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 14)
        {
            if (UserPrefs.LevelsStars[14] < Stars)
            {
                UserPrefs.LevelsStars[14] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 15)
        {
            if (UserPrefs.LevelsStars[15] < Stars)
            {
                UserPrefs.LevelsStars[15] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 16)
        {
            if (UserPrefs.LevelsStars[16] < Stars)
            {
                UserPrefs.LevelsStars[16] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 17)
        {
            if (UserPrefs.LevelsStars[17] < Stars)
            {
                UserPrefs.LevelsStars[17] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 18)
        {
            if (UserPrefs.LevelsStars[18] < Stars)
            {
                UserPrefs.LevelsStars[18] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 19)
        {
            if (UserPrefs.LevelsStars[19] < Stars)
            {
                UserPrefs.LevelsStars[19] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 20)
        {
            if (UserPrefs.LevelsStars[20] < Stars)
            {
                UserPrefs.LevelsStars[20] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 21)
        {
            if (UserPrefs.LevelsStars[21] < Stars)
            {
                UserPrefs.LevelsStars[21] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 22)
        {
            if (UserPrefs.LevelsStars[22] < Stars)
            {
                UserPrefs.LevelsStars[22] = Stars;
                UserPrefs.Save();
            }
        }
        else if (UserPrefs.currentLevel == 23)
        {
            if (UserPrefs.LevelsStars[23] < Stars)
            {
                UserPrefs.LevelsStars[23] = Stars;
                UserPrefs.Save();
            }
        }
    }

    IEnumerator StarsAnimations(int breakPointValue)
    {
        // The right star always shows first, after 0.2 s.
        yield return new WaitForSeconds(0.2f);

        Complete.RightStar.enabled = true;
        Complete.RightStar.GetComponent<Animator>().SetBool("Star", true);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STARSFILLSOUND);

        // One star stops here, and any other value adds the middle star 1.2 s later.
        if (breakPointValue != 1)
        {
            yield return new WaitForSeconds(1.2f);
            Complete.MiddleStar.enabled = true;
            Complete.MiddleStar.GetComponent<Animator>().SetBool("Star", true);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STARSFILLSOUND);
        }

        // Only values other than 1 and 2, such as 3, reveal the left star, 2.6 s after the start.
        // Each star plays the same fill sound.
        if (breakPointValue != 2 && breakPointValue != 1)
        {
            yield return new WaitForSeconds(1.2f);
            Complete.LeftStar.enabled = true;
            Complete.LeftStar.GetComponent<Animator>().SetBool("Star", true);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STARSFILLSOUND);
        }
        yield return null;
    }

}
