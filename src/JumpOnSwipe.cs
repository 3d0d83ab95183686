/*
 * Turns an upward swipe, or the space key, into a horse jump. Each frame it picks a touch inside
 * the middle band of the screen, records where that touch began, and calls jumpPlayer once the
 * touch has moved far enough and mostly upward. jumpPlayer turns the surface collider off and
 * schedules EnableSurfaceCollider after surfaceColliderResetTime, a value that PlayerJumpSetter
 * assigns. When the collider comes back, a horse still running above its original speed with no
 * speed boost active loses one unit of speed. The neigh sound is locked for one second after it
 * plays.
 */
using UnityEngine;

public class JumpOnSwipe : MonoBehaviour
{
    PlayerController playerController;
    public float MinSwipeDistance;
    /// <summary>
    /// Largest sideways drift, in screen pixels, that an upward swipe may have and still count as a
    /// jump.
    /// </summary>
    public float SwipeAllowedVariance;
    bool trackSwipe = false;
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;
    public Collider surfaceCollider;
    EventHandler eventHandler;
    [HideInInspector]
    public float surfaceColliderResetTime;
	private bool isJumpSoundPlayable = true;


    // Use this for initialization
    void Start()
    {
        playerController = GetComponent<PlayerController>();
        eventHandler = GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>();
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touches.Length > 0)
        {
            Touch t = (Input.GetTouch(0));


            // Takes the last touch whose x lies inside the middle band; Screen.width / 8 is
            // integer division, so an 800 px wide screen gives the band 100..700. If no touch lies
            // in the band, t stays as touch 0 and the checks below reject it.
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if (Input.GetTouch(i).position.x > Screen.width / 8)
                {
                    if (Input.GetTouch(i).position.x < Screen.width - (Screen.width / 8))
                    {

                        t = (Input.GetTouch(i));
                    }
                }
            }

            if (t.position.x > Screen.width / 8)
            {
                if (t.position.x < Screen.width - (Screen.width / 8))
                {

                    if (t.phase == TouchPhase.Began)
                    {
                        firstPressPos = new Vector2(t.position.x, t.position.y);
                        // A Moved event only counts after a Began event inside the band, so swipes
                        // that start in the side strips are ignored.
                        trackSwipe = true;

                    }


                    if (t.phase == TouchPhase.Moved && trackSwipe)
                    {
                        secondPressPos = new Vector2(t.position.x, t.position.y);
                        currentSwipe = secondPressPos - firstPressPos;

                        if (currentSwipe.magnitude > MinSwipeDistance)
                        {

                            // Example: with MinSwipeDistance 50 and SwipeAllowedVariance 30, a
                            // swipe of (10, 60) has length about 60.8 and a small sideways part,
                            // so the horse jumps; a swipe of (40, 60) does not.
                            if (currentSwipe.y > 0 && Mathf.Abs(currentSwipe.x) < SwipeAllowedVariance)
                            {
                                jumpPlayer();
                                // Clearing the flag means one swipe gives one jump, even if the
                                // finger keeps moving.
                                trackSwipe = false;

                            }


                        }

                    }

                    if (t.phase == TouchPhase.Canceled)
                    {
                        trackSwipe = false;
                    }

                }
            }



        }

        // On level 0, trackSwipe turns true at the first Began touch inside the band. That touch
        // alone ends the jump tutorial: the controller and animator are turned back on and the
        // tutorial object is destroyed.
        if (UserPrefs.currentLevel == 0 && trackSwipe)
        {
            if (GameObject.Find("JumpTutorial(Clone)"))
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:Tutorial:JumpSuccess");
                playerController.enabled = true;
                playerController.GetComponent<Animator>().enabled = true;
                playerController.isTutorialRunning = false;
                Destroy(GameObject.Find("JumpTutorial(Clone)"));
            }

        }


        if (Input.GetKeyDown("space"))
        {
            jumpPlayer();
        }
    }

    public void jumpPlayer()
    {
        SingeltonBase<SoundManager>.Instance.stopRunSound();
        playerController.playerAnimation.JumpAnimation();
        playerController.playerRigidbody.useGravity = true;

        DisableSurfaceCollider();
        // Invoke looks up the method by its name string, so renaming EnableSurfaceCollider would
        // silently stop the collider from coming back.
        Invoke("EnableSurfaceCollider", surfaceColliderResetTime);

		// The one-second lockout stops repeated jumps from stacking neigh sounds.
		if (isJumpSoundPlayable) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NEIGHSOUND);
			isJumpSoundPlayable = false;
			Invoke ("setIsJumpSoundPlayable", 1);
		} 
        Invoke("adjustCenter", 1.18f);
    }

    void adjustCenter()
    {

    }

    public void EnableSurfaceCollider()
    {
        // Only runs while the collider is still off, so it acts once per jump. Example: with
        // translateSpeed 10, originalSpeed 8 and fastBtnSpeed 16, speed drops to 9 (clamped to
        // 2..16) and the speed bar fills to 9/16.
        if (playerController.translateSpeed > eventHandler.originalSpeed && !(surfaceCollider.enabled) && !eventHandler.isSpeedBoostActive)
        {
            playerController.translateSpeed -= 1f;
            playerController.translateSpeed =
                Mathf.Clamp(playerController.translateSpeed, 2f, eventHandler.fastBtnSpeed);

            eventHandler.speedBar.fillAmount =
                Mathf.Clamp(playerController.translateSpeed / eventHandler.fastBtnSpeed, 0, 1);

            // Stops the running bar coroutine before starting a fresh one, so two of them never
            // drive the bar together.
            eventHandler.stopCoroutine();
            StartCoroutine(eventHandler.SpeedBarFactorController(2f));

        }

        surfaceCollider.enabled = true;
        playerController.playerRigidbody.useGravity = true;
        SingeltonBase<SoundManager>.Instance.playRunSound();
    }

    void setYPosition()
    {
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY |
            RigidbodyConstraints.FreezeRotation;
    }

    public void DisableSurfaceCollider()
    {
        surfaceCollider.enabled = false;
    }

    private void setIsJumpSoundPlayable()
    {
        isJumpSoundPlayable = true;
    }

}
