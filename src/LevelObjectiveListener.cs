/*
 * Shows the current level's objective text and handles the begin and cancel buttons of this panel.
 * Awake caches the fader, referrer and main menu found in the scene and fills both mission labels.
 * Begin fades, asks the MenuManager singleton for the next menu and removes the panel a second
 * later.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class LevelObjectiveListener : MonoBehaviour
{
    public Text MissionText;
    public Text MissionText2;

    Image[] Images;

    Text[] Text;
   

    MainMenuListener mainMenu;
    FadeInOut obj;

    public Animator PanelAnimator;
 
    FaddingMenu fadeObj;

    // Use this for initialization
    void Awake () {

        fadeObj = FindObjectOfType<FaddingMenu>();

        obj = GameObject.FindWithTag ("Referrer").GetComponent<FadeInOut> ();
		
        mainMenu = GameObject.FindWithTag("MainMenu").GetComponent<MainMenuListener>();
    
        Images = GetComponentsInChildren<Image> ();

		Text = GetComponentsInChildren<Text> ();

        MissionText.text = "Jump all obstacles";

		// Level 0 is labelled as the tutorial, and every other level gets the same opponent goal.
		if(UserPrefs.currentLevel == 0)
        {
            MissionText2.text = "Tutorial Level";
        }
        else
        {
            MissionText2.text = "Defeat all opponents";
		}
    }

	void Start () {
	
	}
	void Effect()
    {
     
    }
    
 
    public void onBeginBtnClick()
    {
        fadeObj.FadeIn();

        SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();

        Destroy(gameObject, 1f);
    }
  
    public void onCancelBtnClick()
    {
        PanelAnimator.SetBool("SlideOut", true);
        // The short delay leaves the slide-out animation time to play before the panel is
        // destroyed.
        Destroy(gameObject, 0.4f);
    }
}
