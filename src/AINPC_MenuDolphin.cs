/*
 * Moves a menu dolphin along a waypoint path after it is selected. Awake finds the path under the
 * DlphinWayPoints object and builds HorsePath from it. While Run is set, FixedUpdate turns the
 * dolphin toward the current waypoint and then pushes its Rigidbody forward. Selected restarts the
 * path from the first point, and the static indexOfSplash records the dolphin picked last so that
 * only that one plays the splash sound.
 */
using UnityEngine;

public class AINPC_MenuDolphin : MonoBehaviour {


    [HideInInspector]
    public Animator anim;

    public float MoveSpeed;
    private float turnSpeed = 2f;

    Transform PathParent;
    Refrences RefrencesObj;
    int index;
    Vector3 DifferenceResult;
    Vector3 RandomPosition;
    Quaternion LookTowardNextPoint;
    Rigidbody body;
    bool Run;
    ParticleSystem JumpSplash;
    [HideInInspector]
    public Transform[] HorsePath;
    public GameObject runningEffect;
    Vector3 initialPosition;
    public string PathName;
    [HideInInspector]
    public int DolphinIndex;

    public static int indexOfSplash;

    void Awake()
    {        
        // PathParent must be set before InitializeVariables, which hands it to GetPath to build
        // HorsePath.
        PathParent = GameObject.Find("DlphinWayPoints").transform.Find(PathName).transform;
        InitializeVariables();
    }

    void FixedUpdate()
    {
        if (Run)
        {
            Rotation();
            Movement();
        }
    }

    void Movement()
    {      
        // Moves along the current facing rather than straight at the waypoint, so Rotation does
        // the steering; e.g. MoveSpeed 5 with a 0.02 s step moves 0.1 units per step.
        body.MovePosition(transform.position + transform.forward * MoveSpeed * Time.fixedDeltaTime );       
    }
    
    public void Selected()
    {
        indexOfSplash = DolphinIndex;
        index = 0;
        transform.position = HorsePath[index].transform.position;
        Run = true;
        runningEffect.SetActive(true);
    }
    void Rotation()
    {
        // A waypoint counts as reached within 1.5 units; with three points, passing the last one
        // sets index to 3, which stops the run and returns before HorsePath[3] would be read.
        if (Vector3.Distance(transform.position, HorsePath[index].position) < 1.5f)
        {
            index++;
            if (index >= HorsePath.Length)
            {
                Run = false;
                runningEffect.SetActive(false);
                return;
            }

        }

        DifferenceResult = HorsePath[index].position - transform.position;
        LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
        // Keeping only the y and w parts leaves a turn about the vertical axis, so the dolphin
        // does not pitch toward points above or below it.
        LookTowardNextPoint.x = 0;
        LookTowardNextPoint.z = 0;
        transform.rotation = Quaternion.Lerp(transform.rotation, LookTowardNextPoint, Time.fixedDeltaTime * turnSpeed);
    }

    void InitializeVariables()
    {       
        Run = false;
        JumpSplash = GameObject.Find("JumpSplash").GetComponent<ParticleSystem>();
        runningEffect.SetActive(false);
        initialPosition = transform.position;
        RefrencesObj = new Refrences();
        body = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        anim.SetTrigger("swim");        
        HorsePath = RefrencesObj.GetPath(PathParent, HorsePath);

    }

    void PlaySwimSound()
    {
    }

    void AllowSwip()
    {  
    }

    void PlayJumpSplash()
    {       
        Debug.Log("indexOfSplash " + indexOfSplash);
        Debug.Log("index " + index);
        if (indexOfSplash == DolphinIndex)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
        }

        JumpSplash.transform.position = new Vector3(transform.position.x, JumpSplash.transform.position.y, transform.position.z);
        JumpSplash.Play();
    }
}
