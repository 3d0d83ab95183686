/*
 * Gathers scene references for the race HUD and selects which map path stays active. Awake keeps a
 * single path parent by mode: the current level in Hunt mode, index 24 in Survival mode (which
 * also sets Lap to 1), and devObj.doubleBetModeLevelIndex in DoubleBet mode. In any other mode
 * every path stays active. Start finds the player by tag, and one second later collects objects
 * tagged AINPC. GetAIHorseScrollBar hands out the AINPCbar entries in order, one per call.
 */
using UnityEngine;
using UnityEngine.UI;
public class Refrences : MonoBehaviour
{

    [HideInInspector]
    public GameObject Player;
    PlayerController playerBody;

    LevelsDevelopment devObj;
    [HideInInspector]
    public GameObject[] AIHorses;                                   // AI Horses controlled by the AI System.
    public Image WrongWayImage;

    public Image PerfectJumpImage;

    public Transform MapPointsMainParent;
    [HideInInspector]
    public Transform[] MapPointsParent;

    public Scrollbar PlayerDistancebar;
    public Scrollbar[] AINPCbar;

    int ScrollbarCount;
    public GameObject LevelSucessfullEffect;
    public CanvasGroup HudCanvas;


    public int numberOfPerfectJumps;

    public Text CurrentSpeed;
	[HideInInspector]
	public int Lap;
    int speedFactor;
    int speed;
    void Awake()
    {
		if (Variables.currentModeType == Variables.ModeType.SurvivalMode) 
		{
			Lap = 1;
		}
        devObj = GetComponent<LevelsDevelopment>();
        WrongWayImage.enabled = false;
        numberOfPerfectJumps = 0;
        // GetPath ignores the array passed in and returns a new one holding Parent's children in
        // order, so child order is the path index.
        MapPointsParent = GetPath(MapPointsMainParent, MapPointsParent);
        if (Variables.currentModeType == Variables.ModeType.HuntMode)
        {
            for (int i = 0; i < MapPointsParent.Length; i++)
            {
                if (i != UserPrefs.currentLevel)
                    MapPointsParent[i].gameObject.SetActive(false);
            }
        }
		else if (Variables.currentModeType == Variables.ModeType.SurvivalMode) 
		{
			for (int i = 0; i < MapPointsParent.Length; i++)
			{
				// Survival mode always uses the path at index 24, so the main parent needs at
				// least 25 children for any path to stay active.
				if (i != 24)
					MapPointsParent[i].gameObject.SetActive(false);
			}
		}
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode)
        {
            for (int i = 0; i < MapPointsParent.Length; i++)
            {
                if (i != devObj.doubleBetModeLevelIndex)
                    MapPointsParent[i].gameObject.SetActive(false);
            }
        }

        // Starting at -1 means the first GetAIHorseScrollBar call returns element 0.
        ScrollbarCount = -1;
    }

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindWithTag("Player");
        playerBody = Player.GetComponent<PlayerController>();
        // AIHorses is filled only by this delayed call, with whatever objects carry the AINPC tag
        // at that moment.
        Invoke("InvokeStart", 1);
        // PlayerPrefs.GetInt returns 0 for a missing key, so speedFactor is 0 when neither value
        // has been saved.
        speedFactor = PlayerPrefs.GetInt("Item1Speed") + PlayerPrefs.GetInt("Item1Stamina");

        Shader.WarmupAllShaders();

    }

    void InvokeStart()
    {
        AIHorses = GameObject.FindGameObjectsWithTag("AINPC");
    }

    public Transform[] GetPath(Transform Parent, Transform[] childs)
    {
        childs = new Transform[Parent.childCount];

        for (int i = 0; i < Parent.childCount; i++)
        {
            childs[i] = Parent.GetChild(i);
        }

        return childs;
    }

    public void HideHud(int number, bool value)
    {
        // Only value is used; it sets whether the HUD canvas receives raycasts.
        HudCanvas.blocksRaycasts = value;
    }

    public Scrollbar GetAIHorseScrollBar()
    {
        // Each call activates and returns the next bar, and calling it more times than AINPCbar
        // has entries throws an IndexOutOfRangeException.
        ScrollbarCount++;
        AINPCbar[ScrollbarCount].gameObject.SetActive(true);
        return AINPCbar[ScrollbarCount];
    }

    void Update()
    {
    }
}
