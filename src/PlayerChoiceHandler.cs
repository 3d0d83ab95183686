/*
 * Drives a character-selection menu: Start instantiates a prefab of menu characters, reads camera
 * start and end positions from two scene objects found by name, and each frame moves the main
 * camera toward the selected character. The selection lives in two linked static values,
 * UserPrefs.playerID and Constants.HorseIndex, kept at HorseIndex = 3 - playerID. IncrementIndex
 * raises playerID and lowers HorseIndex, and DecrementIndex does the opposite. Each change
 * refreshes the name sprite, the buy and upgrade panels and PlayerSkills, then restarts the camera
 * interpolation. GetHorseViewPoints must run before anything indexes MenuPlayers or the camera
 * point arrays.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerChoiceHandler : MonoBehaviour
{

    public PlayerBuyController buyController;
    public Image PlayerNameImage;
    public Sprite[] PlayerNamesTexture;
    public GameObject nextArrow, preArrow;
    private Transform MainCamera;         // Camera in the scene. Controlled by this script.
    private Transform[] HorseViewPoints;
    private Transform HorseViewPointsParent;
    int NumberofPlayers;
    public string CameraStartPointParentName;
    public string CameraEndPointParentName;
    public GameObject MenuPlayerParent;
    public GameObject MenuPlayerParentPrefab;
    GameObject CameraStartPointParent;
    GameObject CameraEndPointParent;
    GameObject[] MenuPlayers;
    Vector3[] CameraStartPoints;
    Vector3[] CameraEndPoints;
    bool moveCamera;
    float lerpCounter;
    /// <summary>
    /// Added to lerpCounter once per Update, so a full move from 0 to 1 takes 250 frames (1 /
    /// 0.004), and its length in seconds depends on frame rate.
    /// </summary>
    float lerp_factor = 0.004f;

    void Awake()
    {
        UserPrefs.Save();
        UserPrefs.Load();
    }

    void OnDisable()
    {
        // Removes the menu characters created in Start, so they do not stay in the scene while
        // this menu is disabled.
        Destroy(MenuPlayerParent);
    }

    // Use this for initialization
    void Start()
    {

        MenuPlayerParent = Instantiate(MenuPlayerParentPrefab) as GameObject;
        // The child count of the instantiated copy is the number of selectable characters, and
        // child order gives each character's index.
        NumberofPlayers = MenuPlayerParent.transform.childCount;
        GetHorseViewPoints();

        {
            for (int j = 0; j < MenuPlayers.Length; j++)
            {
                // Each menu character gets its own child index, the same index used by
                // Constants.HorseIndex.
                MenuPlayers[j].GetComponent<AINPC_MenuDolphin>().DolphinIndex = j;
            }
        }
        this.MainCamera = Camera.main.transform;
        InvokeRepeating("playRoarSound", 2, 10);

        // playerID is expected to run from 0 to 3, so an arrow is hidden when the selection
        // already sits at that end.
        if (UserPrefs.playerID == 0)
        {
            preArrow.SetActive(false);
        }
        if (UserPrefs.playerID == 3)
        {
            nextArrow.SetActive(false);
        }
		// Example: playerID 0 gives HorseIndex 3, and playerID 3 gives HorseIndex 0, so menu
		// characters are indexed in reverse order to playerID.
		Constants.HorseIndex = 3 - UserPrefs.playerID;
        buyController.setBuyPanel();
        buyController.setUpgradePanel();
        PlayerNameImage.sprite = PlayerNamesTexture[UserPrefs.playerID];
        this.gameObject.GetComponent<PlayerSkills>().Evolve();
        SelectDolphin();
    }

    // Update is called once per frame
    void Update()
    {

        MoveCamera();
    }

    void MoveCamera()
    {
      
        if (moveCamera)
        {
            // While moving, the camera is placed between the start and end points of the current
            // index, and reaching lerpCounter 1 ends the move.
            Camera.main.transform.position = Vector3.Lerp(CameraStartPoints[Constants.HorseIndex], CameraEndPoints[Constants.HorseIndex], lerpCounter);
            lerpCounter += lerp_factor;
            if (lerpCounter >= 1)
            {
                moveCamera = false;
            }
        }
        else
        {
            // Once the move ends, the camera drifts along its own right axis at one unit per
            // second.
            Camera.main.transform.Translate(Vector3.right * Time.deltaTime);
        }
        // Every frame, whether moving or drifting, the camera is aimed at the first child of the
        // selected character.
        Camera.main.transform.LookAt(MenuPlayers[Constants.HorseIndex].transform.GetChild(0).transform.position);
    }

    void SelectDolphin()
    {
        lerpCounter = 0;
        moveCamera = true;
        // MainCamera is assigned in Start before the first SelectDolphin call, so the camera
        // always jumps to the start point before interpolating.
        if (MainCamera)
        {
            MainCamera.position = CameraStartPoints[Constants.HorseIndex];
        }
        if (MenuPlayers[Constants.HorseIndex].GetComponent<AINPC_MenuDolphin>())
        {
            MenuPlayers[Constants.HorseIndex].GetComponent<AINPC_MenuDolphin>().Selected();
        }
    }

    public void IncrementIndex()
    {
        // The click sound plays even when the index cannot move, unlike in DecrementIndex.
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        // Example: HorseIndex 1 with playerID 2 becomes HorseIndex 0 with playerID 3, the last
        // step in this direction, so the next arrow is hidden.
        if (Constants.HorseIndex > 0)
        {
            if (Constants.HorseIndex == 1)
            {
                nextArrow.SetActive(false);
            }
            preArrow.SetActive(true);
            UserPrefs.playerID++;
            Constants.HorseIndex--;
            PlayerNameImage.sprite = PlayerNamesTexture[UserPrefs.playerID];
            buyController.setBuyPanel();
            buyController.setUpgradePanel();
            this.gameObject.GetComponent<PlayerSkills>().Evolve();
            SelectDolphin();
        }

    }
    public void DecrementIndex()
    {

        if (Constants.HorseIndex < NumberofPlayers - 1)
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            // With four characters, HorseIndex 2 becomes 3, the highest index, so the previous
            // arrow is hidden.
            if (Constants.HorseIndex == NumberofPlayers - 2)
            {

                preArrow.SetActive(false);
            }
            nextArrow.SetActive(true);
            UserPrefs.playerID--;
            Constants.HorseIndex++;
            PlayerNameImage.sprite = PlayerNamesTexture[UserPrefs.playerID];
            buyController.setBuyPanel();
            buyController.setUpgradePanel();
            this.gameObject.GetComponent<PlayerSkills>().Evolve();
            SelectDolphin();
        }

    }

    public void GetHorseViewPoints()
    {
        // CameraStartPoints and CameraEndPoints are indexed by HorseIndex like MenuPlayers, so
        // child i of each point parent belongs to menu character i.
        MenuPlayers = new GameObject[MenuPlayerParent.transform.childCount];

        for (int i = 0; i < MenuPlayerParent.transform.childCount; i++)
        {
            MenuPlayers[i] = MenuPlayerParent.transform.GetChild(i).gameObject;
            Debug.Log("Dolphins Childs ");

        }
        CameraStartPointParent = GameObject.Find(CameraStartPointParentName);
        CameraStartPoints = new Vector3[CameraStartPointParent.transform.childCount];
        for (int i = 0; i < CameraStartPointParent.transform.childCount; i++)
        {
            // Only world positions are stored, so later changes to the point objects do not affect
            // the camera path.
            CameraStartPoints[i] = CameraStartPointParent.transform.GetChild(i).transform.position;
            Debug.Log(" Camera Start Position Count " + CameraStartPointParent.transform.childCount);
        }
        CameraEndPointParent = GameObject.Find(CameraEndPointParentName);
        CameraEndPoints = new Vector3[CameraEndPointParent.transform.childCount];
        for (int i = 0; i < CameraEndPointParent.transform.childCount; i++)
        {
            CameraEndPoints[i] = CameraEndPointParent.transform.GetChild(i).transform.position;
            Debug.Log(" Camera End Position Count " + CameraEndPointParent.transform.childCount);
        }

    }
    /// <summary>
    /// Called through InvokeRepeating from Start, first after 2 seconds and then every 10 seconds.
    /// </summary>
    void playRoarSound()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.ROAR);
    }
}
