/// <summary>
/// Runs the end-of-level sequence. LevelComplete or LevelFail records the outcome and, after 0.1 s
/// or 1.5 s, switches the shared GameManager into the camera-rotation state. While that state
/// holds, Update schedules setIsLevelCompletion half a second out. Once that flag is set, Update
/// consumes it: in double-bet mode it saves a timestamp one day ahead, then it shows the rate-us
/// prompt or moves GameManager to the matching complete or fail state.
/// </summary>
public class GameOverManager : UnityEngine.MonoBehaviour
{
    enum LevelState
    {
        LEVELCOMPLETE,
        LEVELFAIL
    }

    private UnityEngine.GameObject player;
    private float rotate;
    private bool isRotateCamera = false;
    private UnityEngine.Animator anim;
    private bool isCompleteRotation = false;
    private bool isLevelCompletion = false;
    private int rotationAngle = 250;
    /// <summary>
    /// Defaults to LEVELCOMPLETE, the first enum value, if neither LevelComplete nor LevelFail has
    /// been called.
    /// </summary>
    private GameOverManager.LevelState state;

    void Start()
    {
        anim = UnityEngine.GameObject.FindWithTag("Player").GetComponent<UnityEngine.Animator>();
        isRotateCamera = false;
        player = UnityEngine.GameObject.FindWithTag("Player");
        Variables.isLevelComplete = false;
        Variables.isLevelFail = false;
        Variables.isLevelSuccessfull = false;
        Invoke("test", 7f);
    }

    void test()
    {

    }

    void Update()
    {


        if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CAMERAROTATION)
        {
            UnityEngine.Debug.Log("Line commented camera rotation stopped");
            isCompleteRotation = true;
            // The flag checked below becomes true only when this delayed call runs, so the outcome
            // branch waits at least 0.5 s after the rotation state begins.
            Invoke("setIsLevelCompletion", 0.5f);

            if (isLevelCompletion == true)
            {
                // Cleared at once so the outcome handling runs a single time per flag set.
                isLevelCompletion = false;
                if (Variables.currentModeType.Equals(Variables.ModeType.DoubleBetMode))
                {
                    UserPrefs.doubleBetModeTime = System.DateTime.Now.AddDays(1).ToString();
                    UserPrefs.Save();
                }

                if (state == LevelState.LEVELCOMPLETE)
                {
                    Variables.rateCount++;
                    // Example: on the third completion with no rating recorded, the prompt
                    // appears, the count returns to 0, and this branch issues no LEVELCOMPLETE
                    // state change.
                    if(Variables.rateCount>=3 && UserPrefs.isRatesUS==false)
                    {
                        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("uGUIMenus/RateUsConfirmation"));
                        Variables.rateCount = 0;
                    }
                    else
                    {
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
                    }
                }
                else if (state == LevelState.LEVELFAIL)
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL, GameManager.GameState.LEVELFAIL);
                }
            }
        }
    }

    public void LevelComplete()
	{
        state = LevelState.LEVELCOMPLETE;
        Invoke("setCameraRotation", 0.1f);
    }

    public void LevelFail()
    {
        state = LevelState.LEVELFAIL;
        Invoke("setCameraRotation", 1.5f);
    }

    void setCameraRotation()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE, GameManager.GameState.CAMERAROTATION);
    }

    void setIsLevelCompletion()
    {
        isLevelCompletion = true;
        UnityEngine.Time.timeScale = 1.0f;
    }

}
