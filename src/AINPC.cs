/*
 * Drives an AI racer along a chain of waypoint transforms found by name, turning it toward the
 * current waypoint and pushing its Rigidbody forward on each physics step. Start gathers
 * components and the path, then schedules SwitchSpeed to reroll MoveSpeed every 5 seconds after a
 * 2 second wait. The reroll range depends on the game mode and on the level or lap count. Movement
 * runs only while Move, Run and the shared Variables.canEnemyMove flag are all true. Awake clears
 * that shared flag, so something else must set it before the racer moves. Going past the last
 * waypoint destroys the racer.
 */
using UnityEngine;

public class AINPC : MonoBehaviour
{
	[HideInInspector]
	public Animator anim;
	public float MoveSpeed;
	[HideInInspector]
	public string PathName;
	private Transform RiderLink;
	public float TempSpeed;
    /// <summary>
    /// InitializeVariables resets both flags to false. In survival mode a true isLapRankUpdated is
    /// cleared one second later by turnOnSurvivalMode.
    /// </summary>
    public bool isPlayerRankUpdated,isLapRankUpdated;
	
	private Refrences RefrencesObj;
	private int index, RandomNumber;
	private Vector3 DifferenceResult, RandomPosition;
	private Quaternion LookTowardNextPoint;
	private Rigidbody body;
	[HideInInspector]
	public bool Walk, Run;
	[HideInInspector]
	private bool Move;
	private Transform HorsePathParent;
	[HideInInspector]
	public Transform[] HorsePath;

	private ParticleSystem runningEffect;
    private SkinnedMeshRenderer skinMeshRender;

    private float turnSpeed = 2f;


	void Awake()
	{
		Walk = true;
        Variables.canEnemyMove = false;
	}

	void Start()
	{
		InitializeVariables();
        InvokeRepeating("SwitchSpeed", 2f, 5f);
	}


	void FixedUpdate()
	{
        if (Move == true)
        {
            if (Variables.canEnemyMove == true)
            {
                if (Run == true)
                {
                    Rotation();
                    Movement();
                }
            }
        }
        if (Variables.currentModeType.Equals(Variables.ModeType.SurvivalMode))
        {
            if (isLapRankUpdated)
            {
                Invoke("turnOnSurvivalMode", 1f);
            }
        }
	}
    void turnOnSurvivalMode()                                  //manage a little bit delay between ai horse lap complete and level fail
    {
        if (isLapRankUpdated)
        {
            isLapRankUpdated = false;
        }
    }

	void Movement()
	{
        // Moves MoveSpeed units per second along the facing, so MoveSpeed 3 at a 0.02 s step moves
        // 0.06 units per call. MovePosition moves the Rigidbody rather than the Transform, so the
        // move goes through the physics engine.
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
        // A waypoint counts as reached within 1.5 units. Past the last one the racer is destroyed
        // and index is reset to 0. The reset keeps the lookup below in range for the rest of this
        // step, because Destroy only takes effect at the end of the frame.
        if (Vector3.Distance(transform.position, HorsePath[index].position) < 1.5f)
        {
            index++;
            if (index >= HorsePath.Length)
            {
                DestroyHorse();
                index = 0;
            }
        }

        DifferenceResult = (HorsePath[index].position - transform.position);
        LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
        // Zeroing the x and z parts leaves a yaw-only rotation, so the racer turns about the
        // vertical axis and does not pitch toward higher or lower waypoints.
        LookTowardNextPoint.x = 0;
        LookTowardNextPoint.z = 0;

        // Lerp covers fixedDeltaTime * turnSpeed of the remaining turn each step. At a 0.02 s step
        // that is 0.04, which gives a gradual curve instead of a snap.
        transform.rotation = Quaternion.Lerp(transform.rotation, LookTowardNextPoint, Time.fixedDeltaTime * turnSpeed);
    }


	void InitializeVariables()
	{      
        //----------- for survival mode -----------
        RefrencesObj = GameObject.FindWithTag("Manager").GetComponent<Refrences>();    //not required in other modes

        isPlayerRankUpdated = false;                                                   //not required in other modes
        isLapRankUpdated = false;                                                      //not required in other modes
        //-----------------------------------------


        body = this.GetComponent<Rigidbody>();
        Move = true;
		anim = this.GetComponent<Animator>();

		// PathName must name a GameObject in the scene. RefrencesObj must already be set above,
		// because GetPath is called on it to turn that parent into the waypoint array.
		HorsePathParent = GameObject.Find(PathName).transform;
        HorsePath = RefrencesObj.GetPath(HorsePathParent, HorsePath);
	}


	public void SwitchSpeed()
	{
        // Levels outside 1 to 23, and lap dolphin counts outside 1 to 5, match no branch and keep
        // the current MoveSpeed. The float overload of Random.Range can return either end of its
        // range.
        if (Variables.currentModeType == Variables.ModeType.CareerMode)
        {
            if ((UserPrefs.currentLevel == 1) || (UserPrefs.currentLevel == 2))
            {
                MoveSpeed = Random.Range(2.7f, 3f);          //tutorial
            }
            else if(UserPrefs.currentLevel == 3 || (UserPrefs.currentLevel == 4))
            {
                MoveSpeed = Random.Range(2.7f, 3.2f);
            }
            else if(UserPrefs.currentLevel == 5 || UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 7 || UserPrefs.currentLevel == 8)
            {
                MoveSpeed = Random.Range(2.7f, 3.2f);        //hacker level 1

            }
            else if ((UserPrefs.currentLevel == 10) || (UserPrefs.currentLevel == 11) || (UserPrefs.currentLevel == 12) || (UserPrefs.currentLevel == 13) || (UserPrefs.currentLevel == 14) || (UserPrefs.currentLevel == 9))
            {
                MoveSpeed = Random.Range(2.9f, 3.1f);        //hacker level 2
            }
            else if ((UserPrefs.currentLevel == 15) || (UserPrefs.currentLevel == 16) || (UserPrefs.currentLevel == 17) || (UserPrefs.currentLevel == 18 )|| (UserPrefs.currentLevel == 19))
            {
                MoveSpeed = Random.Range(3f, 3.3f);          //hacker level 3

            }
            else if ((UserPrefs.currentLevel == 20) || (UserPrefs.currentLevel == 21) || (UserPrefs.currentLevel == 22) || (UserPrefs.currentLevel == 23) )
            {
                MoveSpeed = Random.Range(3f, 3.4f);           //hacker level 4

            }            
        }
        else if (Variables.currentModeType == Variables.ModeType.SurvivalMode)       //this manage ai speed according to dolphins left in the lap
        {
            if (Variables.totalLapDolphins.Equals(5))
            {
                MoveSpeed = Random.Range(2.7f, 3.2f);

            }
            else if (Variables.totalLapDolphins.Equals(4))
            {
                MoveSpeed = Random.Range(2.8f, 3.2f);

            }
            else if (Variables.totalLapDolphins.Equals(3))
            {
                MoveSpeed = Random.Range(2.9f, 3.4f);

            }
            else if (Variables.totalLapDolphins.Equals(2))
            {
                MoveSpeed = Random.Range(3f, 3.4f);
            }
            else if (Variables.totalLapDolphins.Equals(1))
            {
                MoveSpeed = Random.Range(2.7f, 3.2f);

            }
        }
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode) {
            MoveSpeed = Random.Range(2.9f, 3.5f);             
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
		Destroy(this.gameObject);
	}


	void OnCollisionEnter(Collision collide)				//control when ai horse collide with tree hurdles
	{
		// After the first hit on a tree hurdle, the physics engine ignores contacts between this
		// collider and that hurdle's collider, so the racer passes through it afterwards.
		if(collide.gameObject.CompareTag("TreeHurdles"))
		{
			Physics.IgnoreCollision(GetComponent<Collider>(), collide.gameObject.GetComponent<Collider>());
		}
	}


}
