/*
 * Drives the main menu screen. On Awake it loads or creates saved level progress, starts filling
 * one star image per level, stops the run sound, logs an analytics event and cross-fades the
 * menu's texts and images. The button handlers log analytics events, then switch game states
 * through GameManager or MenuManager, open ads or external pages, or leave the menu. Update keeps
 * the run sound stopped every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour
{
    [HideInInspector]
    public Image[] Images;
    [HideInInspector]
    public Text[] Text;
    FadeInOut obj;
    public Image[] BrightStarsForAllLevels;
    /// <summary>
    /// Fill amounts for one, two and three stars; e.g. a level with 2 stars fills its image to
    /// 0.649.
    /// </summary>
    float OneStarValue = 0.354f, TwoStarValue = 0.649f, ThreeStarValue = 1f;

    void Awake()
    {

        // Without a saved Level1Stars entry the defaults are written; otherwise stored progress is
        // loaded first and saved back, so LevelsStars holds stored values before ApplyStarValues
        // reads them.
        if (!PlayerPrefs.HasKey("Level1Stars"))
        {
            UserPrefs.LevelsPrefsSave();
        }
        else
        {
            UserPrefs.LevelsPrefsLoad();
            UserPrefs.LevelsPrefsSave();
        }
		
		ApplyStarValues();
        
            SingeltonBase<SoundManager>.Instance.stopRunSound();
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Start");
            Images = GetComponentsInChildren<Image>();
            Text = GetComponentsInChildren<Text>();
            obj = GameObject.FindWithTag("Referrer").GetComponent<FadeInOut>();
            obj.CrossFade(Text, Images, 0f, 0f);
            obj.CrossFade(Text, Images, 1f, 0f);
        
    }

    void SetActiveSplash()
    {
    }
    void Start()
    {
    }

    /// <summary>
    /// One handler serves every button: it branches on the name of the GameObject it sits on, so a
    /// renamed button does nothing.
    /// </summary>
    public void BtnOnClick()
    {
        if (name.Equals("btn_PlayMM"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
        }
        else if (name.Equals("btn_Settings"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
            ShowSettingMenu();
        }
        else if (name.Equals("btn_Facebook"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        }
        else if (name.Equals("btn_Twitter"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
        }
        else if (name.Equals("btn_MoreGames"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MoreGames();
        }
    }

    public void onFreeBtnClick(){      
        Variables.videoAdRewardType = Variables.VideoAdReward.FREE_COINS;
        UnityAdsHelper.ShowAd("rewardedVideoZone");
    }


    public void onBackBtnClick()
    {      
        FindObjectOfType<FaddingMenu>().FadeIn();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        // Delays the menu switch by one second so the fade can play; Invoke finds
        // SwitchPreviousMenu by name, so renaming that method breaks it.
        Invoke("SwitchPreviousMenu", 1f);
    }
    void SwitchPreviousMenu()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }

    public void ShowFacebook()
    {
        UserPrefs.isFbFan = true;
        Application.OpenURL("http://www.facebook.com/examplegamestudio");
    }
    public void ShowTwitter()
    {
        UserPrefs.isTwitterAnnouncer = true;
        Application.OpenURL("http://www.twitter.com/examplegamestudio");
    }

    public void ShowSettingMenu()
    {       
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
    }
    public void onStoreBtnClick()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Store");
        Resources.UnloadUnusedAssets();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        // The main menu object is destroyed after the STORE state is requested.
        Destroy(gameObject);
    }
    public void MoreGames()
    {

        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?s=com.examplegamestudio");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
        }
    }
    void Update()
    {
        // Runs every frame, so the run sound stays stopped for as long as this menu exists.
        SingeltonBase<SoundManager>.Instance.stopRunSound();       
    }

    void ApplyStarValues()
    {
        if (BrightStarsForAllLevels != null)
        {            
            // Reads UserPrefs.LevelsStars at the same index, so that array needs at least as many
            // entries as there are star images; counts other than 0 to 3 leave the image
            // untouched.
            for (int i = 0; i < BrightStarsForAllLevels.Length; i++)
            {
                if (UserPrefs.LevelsStars[i] == 0)
                {                   
                    BrightStarsForAllLevels[i].fillAmount = 0;

                }     
                else if (UserPrefs.LevelsStars[i] == 1)
                {
                    StartCoroutine(FillStarBars(OneStarValue, i));
                }
                else if (UserPrefs.LevelsStars[i] == 2)
                {
                    StartCoroutine(FillStarBars(TwoStarValue, i));
                }
                else if (UserPrefs.LevelsStars[i] == 3)
                {
                    StartCoroutine(FillStarBars(ThreeStarValue, i));
                }
            }
        }
    }

    IEnumerator FillStarBars(float limit,int index)
    {
        while (BrightStarsForAllLevels[index].fillAmount <= limit   )
        {
            // Each step closes the gap by a Time.deltaTime fraction every 0.025 s; e.g. from 0
            // toward 0.354 with deltaTime 0.02, the first step fills to about 0.007.
            BrightStarsForAllLevels[index].fillAmount = Mathf.Lerp(BrightStarsForAllLevels[index].fillAmount, limit, Time.deltaTime);
            yield return new WaitForSeconds(.025f);
        }
    }
}
