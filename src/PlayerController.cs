/*
 * Sets the horse's forward speed each frame from EventHandler state. Awake picks a speed factor
 * for the chosen horse and adds that horse's speed upgrade to translateSpeed. Update checks, in
 * priority order, the speed boost, the fast button with stamina left, and the slow button, and
 * otherwise eases speed back toward originalSpeed. Sounds, animations, wind effect and motion blur
 * follow the branch taken. Once LevelComplete is set, speed instead falls quickly toward
 * slowBtnSpeed. Coroutines handle stopping at level end, blinking the renderer and dying.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerController : MonoBehaviour
{

    public float translateSpeed;
    public float turnSpeed;
    public Rigidbody playerRigidbody;
    public PlayerAnimation playerAnimation;
    public PlayerEffectsController effectsController;
    public Transform RiderLink;
    public Renderer renderer;
    public Animator riderAnim;
    bool isBusy;
    public bool isDead;
    [HideInInspector]
    public float accelerometerRefrenceVal;
    [HideInInspector]
    public bool canTilt = true;
    EventHandler eventhandler;
    [HideInInspector]
    public bool PlayerOnWrongWay;
    [HideInInspector]
    public bool LevelComplete;
    /// <summary>
    /// Rate of speed change in units per second; fast-button acceleration and all deceleration use
    /// 7/s, the speed boost uses 7 × 1.8 = 12.6/s, and level end uses 28/s.
    /// </summary>
    float speedFactor = 7f;
    [HideInInspector]
    public bool isTutorialRunning;
    [HideInInspector]
    public int maxSpeedAttainedCount;
    bool isCounted;
    bool isEasyAnimationPlayed;
    bool navigate = true;
    Refrences refObj;

    void Awake()
	{
        // Runs first so Constants.PLAYER_SPEED_FACTOR is set before anything else in Awake.
        HorseSpeed();
        refObj = GameObject.FindWithTag("Manager").GetComponent<Refrences>();

        // Tilt steering is off for the first career level.
        if (UserPrefs.currentLevel == 0 && Variables.currentModeType == Variables.ModeType.CareerMode)
            canTilt = false;

        playerRigidbody = GetComponent<Rigidbody>();
        effectsController = GetComponent<PlayerEffectsController>();
        eventhandler = GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>();
        playerAnimation = new PlayerAnimation(GetComponent<Animator>(), riderAnim);

        // Double-bet mode adds a flat 5. Otherwise the bonus is the horse's speed upgrade divided
        // by 0.5, which doubles it: an upgrade of 3 adds 6. A HorseIndex outside 0..4 adds
        // nothing.
        if (Variables.currentModeType.Equals(Variables.ModeType.DoubleBetMode))
            translateSpeed += 5;
        else if (Constants.HorseIndex == 0)
        {
            translateSpeed += UserPrefs.Item1Speed / 0.5f;
        }
        else if (Constants.HorseIndex == 1)
            translateSpeed += UserPrefs.Item2Speed / 0.5f;
        else if (Constants.HorseIndex == 2)
            translateSpeed += UserPrefs.Item3Speed / 0.5f;
        else if (Constants.HorseIndex == 3)
            translateSpeed += UserPrefs.Item4Speed / 0.5f;
        else if (Constants.HorseIndex == 4)
            translateSpeed += UserPrefs.Item5Speed / 0.5f;

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);

	}

    void Start()
    {
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);
    }

    void Update()
    {
        // Runs before the LevelComplete check, so the wrong-way image keeps updating after the
        // level ends.
        CheckWrongWay();


       if (!LevelComplete)
       {

           // The branches are exclusive: an active boost wins over the fast button, which wins
           // over the slow button, and the last branch is the default.
           if (eventhandler.isSpeedBoostActive)
           {
               {
                   // Run sounds are muted during the jump animation and while the tutorial runs.
                   if (!(playerAnimation.GetCurrentAnimationState("Jump")) && !LevelComplete && !isTutorialRunning)
                   {
                       SingeltonBase<SoundManager>.Instance.playFastRunSound();
                   }
                   else
                   {
                       SingeltonBase<SoundManager>.Instance.stopFastRunSound();
                   }

               }


               effectsController.playWindEffect();
               eventhandler.motionBlur.enabled = true;


               if (translateSpeed < eventhandler.fastBtnSpeed)
               {
                   // The increase is not clamped, so speed can pass fastBtnSpeed by up to one
                   // frame's step. Example: from 8 to 15 at 12.6/s takes about 0.56 s.
                   translateSpeed += Time.deltaTime * speedFactor * 1.8f;
               }

               // The 0.2 margin lets the count fire even when speed settles just under
               // fastBtnSpeed.
               if (translateSpeed >= eventhandler.fastBtnSpeed - 0.2f && !isCounted)
               {
                   isCounted = true;
                   maxSpeedAttainedCount++;
                   UserPrefs.Save();
               }
           }

           else if (eventhandler.isFastBtnPressed && eventhandler.staminaBar.fillAmount > 0)
           {


               if (!(playerAnimation.GetCurrentAnimationState("Jump")) && !LevelComplete && !isTutorialRunning)
               {
                   SingeltonBase<SoundManager>.Instance.playFastRunSound();
               }
               else
               {
                   effectsController.stopRunEffect();
                   SingeltonBase<SoundManager>.Instance.stopFastRunSound();
               }

               // The threshold is the midpoint between originalSpeed and fastBtnSpeed. With 8 and
               // 16 it is 12, so above 12 the fast-run animation, wind effect and blur play.
               if (translateSpeed > (eventhandler.originalSpeed + (eventhandler.fastBtnSpeed - eventhandler.originalSpeed) / 2))
               {
                  
                       playerAnimation.FastRunAnimation();
                   
                   effectsController.playWindEffect();
                   
                   eventhandler.motionBlur.enabled = true;
               }
               else
               {
                   playerAnimation.RunAnimation();
                   effectsController.stopWindEffect();
                   eventhandler.motionBlur.enabled = false;
               }



               if (translateSpeed < eventhandler.fastBtnSpeed)
               {
                   translateSpeed += Time.deltaTime * speedFactor;
               }

               if (translateSpeed >= eventhandler.fastBtnSpeed - 0.2f && !isCounted)
               {
                   isCounted = true;
                   maxSpeedAttainedCount++;
                   UserPrefs.Save();
               }


           }
           else if (eventhandler.isSlowBtnPressed)
           {

               if (!(playerAnimation.GetCurrentAnimationState("Jump")) && !LevelComplete && !isTutorialRunning)
               {
                   SingeltonBase<SoundManager>.Instance.playWalkSound();
               }
               else
               {
                   SingeltonBase<SoundManager>.Instance.stopWalkSound();
               }

               // The slow button only lowers speed down to slowBtnSpeed and re-arms the max-speed
               // counter.
               if (translateSpeed > eventhandler.slowBtnSpeed)
               {
                   translateSpeed -= Time.deltaTime * speedFactor;
               }

               effectsController.stopRunEffect();
               effectsController.stopWindEffect();
               isCounted = false;

           }

           else
           {


               if (!(playerAnimation.GetCurrentAnimationState("Jump")) && !LevelComplete && !isTutorialRunning)
               {
                   SingeltonBase<SoundManager>.Instance.playRunSound();
               }

               else
               {
                   SingeltonBase<SoundManager>.Instance.stopRunSound();
                   effectsController.stopRunEffect();
               }

               // Moves speed toward originalSpeed at 7/s from either side; since the step is not
               // clamped, speed can step slightly past originalSpeed from frame to frame.
               if (translateSpeed > eventhandler.originalSpeed)
               {
                   translateSpeed -= Time.deltaTime * speedFactor;
               }

               else if (translateSpeed < eventhandler.originalSpeed)
               {
                   translateSpeed += Time.deltaTime * speedFactor;
               }

               effectsController.stopWindEffect();
               playerAnimation.RunAnimation();

               // Once speed is back within 0.2 of originalSpeed, the next run to top speed can be
               // counted again.
               if (translateSpeed >= eventhandler.originalSpeed - 0.2f && translateSpeed <=
                 eventhandler.originalSpeed + 0.2f && isCounted)
               {
                   isCounted = false;
               }

           }
       }
       else
       {

           // After the level ends, speed falls at 28/s until it reaches slowBtnSpeed.
           if (translateSpeed > eventhandler.slowBtnSpeed)
           {
               translateSpeed -= Time.deltaTime * speedFactor * 4;
           }
           effectsController.stopWindEffect();
           eventhandler.motionBlur.enabled = false;

       }

    }

    void FixedUpdate()
	{
    }
    public void NavigatePlayer()
	{

    }

    public void RotatePlayer()
	{
    }

    void jumpPlayer()
    {
        playerAnimation.JumpAnimation();
        playerRigidbody.useGravity = false;
        Invoke("adjustCenter", 1.2f);
    }

    void playRunAnimation()
    {
        playerAnimation.RunAnimation();
    }

    void playSlowRunAnimation()
    {
        playerAnimation.SlowRunAnimation();
        // The stop sound follows the slow-run animation by 0.2 s; the method is found by its name
        // string.
        Invoke("playStopSound" ,0.2f );
    }

    void playStopSound()
    {
         SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.STOPSOUND);
    }
    public void onSlowBtnRunDown()
    {
        // The slow-run animation starts one second after the button goes down.
        Invoke("playSlowRunAnimation", 1f);
        effectsController.stopWindEffect();
    }

    public void onSlowRunBtnUp()
    {
        if (!LevelComplete)
        {
            playerAnimation.RunAnimation();
            effectsController.stopWindEffect();
        }
    }

    public void onFastRunBtnUp()
    {
        if (!LevelComplete)
        {
            playerAnimation.RunAnimation();
            effectsController.stopWindEffect();
        }
    }

    void CheckWrongWay()
    {
        // Testing the UI image as a bool also covers a missing or destroyed image, which then
        // leaves the wrong-way state unshown.
        if (PlayerOnWrongWay && refObj.WrongWayImage)
        {
            refObj.WrongWayImage.enabled = true;
        }
        else if (!PlayerOnWrongWay && refObj.WrongWayImage)
        {
            refObj.WrongWayImage.enabled = false;
        }
    }

    public void playDustEffect()
    {

    }

    void HorseSpeed()
    {
        // Lower horse indices get a larger factor, from 1.5 for index 0 down to 1.25 for index 4;
        // other indices keep the previous value.
        if (Constants.HorseIndex == 4)
            Constants.PLAYER_SPEED_FACTOR = 1.25f;
        else if (Constants.HorseIndex == 3)
            Constants.PLAYER_SPEED_FACTOR = 1.3f;
        else if (Constants.HorseIndex == 2)
            Constants.PLAYER_SPEED_FACTOR = 1.35f;
        else if (Constants.HorseIndex == 1)
            Constants.PLAYER_SPEED_FACTOR = 1.4f;
        else if (Constants.HorseIndex == 0)
            Constants.PLAYER_SPEED_FACTOR = 1.5f;
     
    }

    public IEnumerator StopPlayerOnLevelComplete()
    {
        // Setting LevelComplete first switches Update to its level-end branch right away. Walk
        // follows after 2 s and idle after 3 s, then the component disables itself so Update
        // stops.
        LevelComplete = true;
        SingeltonBase<SoundManager>.Instance.stopRunSound();
        yield return new WaitForSeconds(2f); ;
        playerAnimation.WalkAnimation();
        yield return new WaitForSeconds(1f);
        playerAnimation.IdleAnimation();
        navigate = false;
        SingeltonBase<SoundManager>.Instance.stopRunSound();
        SingeltonBase<SoundManager>.Instance.stopWalkSound();
        SingeltonBase<SoundManager>.Instance.stopFastRunSound();
        enabled = false;
        yield return null;

    }

    /// <summary>
    /// Each round hides the renderer for 0.2 s, shows it for 0.2 s, then starts a new coroutine
    /// with times - 1. Example: times 3 gives three blinks over about 1.2 s, and times 0 or less
    /// does nothing.
    /// </summary>
    public IEnumerator blinkPlayer(int times)
    {
        if (times > 0)
        {
            renderer.enabled = false;
            yield return new WaitForSeconds(0.2f);
            renderer.enabled = true;
            yield return new WaitForSeconds(0.2f);
            StartCoroutine(blinkPlayer(times - 1));
            yield return null;
        }
    }

    /// <summary>
    /// After a 0.1 s delay, it stops sounds, plays the death effect and animation, and disables
    /// this component. It then relaxes the rigidbody to rotation-only constraints and stops the
    /// camera's SmoothFollow.
    /// </summary>
    public IEnumerator Die()
    {
        yield return new WaitForSeconds(0.1f);
        SingeltonBase<SoundManager>.Instance.stopRunSound();
        SingeltonBase<SoundManager>.Instance.stopWalkSound();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.DEATH);
        effectsController.playLavaAfterEffect();
        playerAnimation.DeathAnimation();
        LevelComplete = true;

        enabled = false;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        Camera.main.GetComponent<SmoothFollow>().enabled = false;
        yield return null;

    }


}
