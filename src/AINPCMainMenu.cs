/*
 * Swims a menu-scene racer around a looping path of waypoints taken from the inspector-set
 * DolphinPathParent. On every physics step it turns toward the current point and moves its
 * Rigidbody forward, with no gating flags. Awake finds the MainMenuManager before Start runs, so
 * InitializeVariables can ask it to build the path array. Reaching the last waypoint wraps back to
 * the first, so the loop never ends on its own.
 */
using UnityEngine;

public class AINPCMainMenu : MonoBehaviour
{
	[HideInInspector]
	public Animator anim;
	public float MoveSpeed;
	[HideInInspector]
	public string PathName;
	private Transform RiderLink;
	public float TempSpeed;
	
    MainMenuManager Manager;
	private Refrences RefrencesObj;
	private int index, RandomNumber;
	private Vector3 DifferenceResult, RandomPosition;
	private Quaternion LookTowardNextPoint;
	private Rigidbody body;
	[HideInInspector]
	public bool Walk, Run;
	[HideInInspector]
	private bool Move;
	public Transform DolphinPathParent;
	[HideInInspector]
	public Transform[] DolphinPath;

	private ParticleSystem runningEffect;
    private SkinnedMeshRenderer skinMeshRender;

    private float turnSpeed = 2f;

	void Awake()
	{
		Walk = true;
        Manager = GameObject.FindWithTag("MainMenuManager").GetComponent<MainMenuManager>();
        // Clears the shared flag that race movement waits on, as AINPC does in its own Awake.
        Variables.canEnemyMove = false;
	}

	void Start()
	{
		InitializeVariables();
	}


	void FixedUpdate()
	{
        Rotation();
        Movement();
	}

	void Movement()
	{
        // The swim trigger is set on every physics step rather than once, so it is re-armed each
        // time the Animator consumes it.
        anim.SetTrigger("swim");
        body.MovePosition(transform.position + transform.forward * MoveSpeed * Time.fixedDeltaTime);
    }


	void AllowSwip()
	{
		
	}

	void PlayJumpSplash()
	{
		
	}

	void PlaySwimSound()
	{
		
	}


    void Rotation()
    {
        // Within 1.5 units the next waypoint becomes the target. After the last one, index wraps
        // to 0 so the path is swum as a loop.
        if (Vector3.Distance(transform.position, DolphinPath[index].position) < 1.5f)
        {
            index++;
            if (index >= DolphinPath.Length)
            {
                index = 0;
            }
        }

        DifferenceResult = (DolphinPath[index].position - transform.position);
        LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
        // Only the yaw is kept, as in AINPC, so the turn stays about the vertical axis.
        LookTowardNextPoint.x = 0;
        LookTowardNextPoint.z = 0;

        transform.rotation = Quaternion.Lerp(transform.rotation, LookTowardNextPoint, Time.fixedDeltaTime * turnSpeed);
    }


	void InitializeVariables()
	{
      
        body = this.GetComponent<Rigidbody>();
        Move = true;
		anim = this.GetComponent<Animator>();

        // Manager was set in Awake, which Unity runs before Start, so it is available here.
        // DolphinPathParent must be assigned in the inspector.
        DolphinPath = Manager.GetPath(DolphinPathParent, DolphinPath);
	}


	public void SwitchSpeed()
	{
        if (Variables.currentModeType == Variables.ModeType.CareerMode)
        {
            if ((UserPrefs.currentLevel == 1) || (UserPrefs.currentLevel == 2))
            {
                MoveSpeed = Random.Range(2.7f, 3f);          //tutorial
            }
            else if (UserPrefs.currentLevel == 3 || (UserPrefs.currentLevel == 4))
            {
                MoveSpeed = Random.Range(2.7f, 3.2f);
            }
            else if (UserPrefs.currentLevel == 5 || UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 7 || UserPrefs.currentLevel == 8)
            {
                MoveSpeed = Random.Range(2.7f, 3f);        //hacker level 1

            }
            else if ((UserPrefs.currentLevel == 10) || (UserPrefs.currentLevel == 11) || (UserPrefs.currentLevel == 12) || (UserPrefs.currentLevel == 13) || (UserPrefs.currentLevel == 14) || (UserPrefs.currentLevel == 9))
            {
                // From level 9 the career ranges here jump well above the early levels, for
                // example 6.5 to 7 against 2.7 to 3.
                MoveSpeed = Random.Range(6.5f, 7f);   //hacker level 2
            }
            else if ((UserPrefs.currentLevel == 15) || (UserPrefs.currentLevel == 16) || (UserPrefs.currentLevel == 17) || (UserPrefs.currentLevel == 18) || (UserPrefs.currentLevel == 19))
            {
                MoveSpeed = Random.Range(7f, 7.5f);          //hacker level 3

            }
            else if ((UserPrefs.currentLevel == 20) || (UserPrefs.currentLevel == 21) || (UserPrefs.currentLevel == 22) || (UserPrefs.currentLevel == 23))
            {
                MoveSpeed = Random.Range(8f, 8.5f);           //hacker level 4

            }
        }
        else if (Variables.currentModeType == Variables.ModeType.SurvivalMode)       //this manage ai speed according to current lap
        {
            if (RefrencesObj.Lap == 1)
            {
                MoveSpeed = Random.Range(70f, 80f);

            }
            else if (RefrencesObj.Lap == 2)
            {
                MoveSpeed = Random.Range(80f, 90f);

            }
            else if (RefrencesObj.Lap == 3)
            {
                MoveSpeed = Random.Range(90f, 100f);

            }
            else if (RefrencesObj.Lap == 4)
            {
                MoveSpeed = Random.Range(100f, 110f);
            }
            else if (RefrencesObj.Lap == 5)
            {
                MoveSpeed = Random.Range(110f, 120f);

            }
        }
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode) {
            MoveSpeed = Random.Range(3f, 4.5f);
        }
		
	}





	public void playRunEffect()
	{
		
	}

	public void playDustEffect()
	{
		
	}

	public void DestroyHorse()									//particular index pass this box trigger then horse go to destroy
	{
		// The object is removed 5 seconds after the call rather than at the end of the frame.
		Destroy(this.gameObject, 5f);
	}


	void OnCollisionEnter(Collision collide)				//control when ai horse collide with tree hurdles
	{
		if(collide.gameObject.CompareTag("TreeHurdles"))
		{
			// From here on the physics engine ignores contacts between this collider and that
			// hurdle's collider.
			Physics.IgnoreCollision(GetComponent<Collider>(), collide.gameObject.GetComponent<Collider>());
		}
	}

}
