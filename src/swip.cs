/*
 * Turns touch drags on this object into "jump" or "dive" animator triggers. Start decides from
 * control type, tutorial flags and level whether swiping begins enabled, and finds the
 * ControlManager on the object tagged "Hud". Update follows each touch from Began to Moved; one
 * accepted swipe disables swiping until AllowSwip turns it back on. An upward swipe outside the
 * first tutorial briefly slows time, which ResetTimeScale restores.
 */
using UnityEngine;

public class swip : MonoBehaviour
{
    /// <summary>
    /// Screen-pixel length a drag must exceed before it counts as a swipe.
    /// </summary>
    float MinSwipeDistance = 35;
    float SwipeAllowedVariance = 0.8f;

    bool trackSwipe;
    ControlManager playerControl;
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;

    public bool isSwipAllow;
    public bool isFirstTimeSwiped;
    public bool isFirstTimeDived;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();

        // Only Normal control sets isSwipAllow here; other control types keep its serialized
        // value.
        if (Variables.currentControl.Equals(Variables.ControlType.Normal))
        {
            if (UserPrefs.currentLevel.Equals(0) && Variables.TutorialTypeID[0])
            {
                isSwipAllow = true;
            }
            else if (UserPrefs.currentLevel.Equals(1) && Variables.TutorialTypeID[1])
            {
                isSwipAllow = true;
            }
            else if (Variables.currentModeType.Equals(Variables.ModeType.CareerMode) && UserPrefs.currentLevel < 2)
            {
                isSwipAllow = false;
            }
            else
            {
                isSwipAllow = true;
            }
        }

        trackSwipe = false;
        playerControl = GameObject.FindWithTag("Hud").GetComponent<ControlManager>();
    }

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
			
            // Began is recorded even while swiping is disabled, so firstPressPos always comes from
            // the latest touch start.
            if (touch.phase == TouchPhase.Began)
            {

                firstPressPos = new Vector2(touch.position.x, touch.position.y);
                trackSwipe = true;
            }
            else if (touch.phase == TouchPhase.Moved && isSwipAllow)
            {
                if (trackSwipe)
                {
                    // Moves inside the excluded region are ignored, but tracking stays on for
                    // later moves.
                    if (!isClickableArea(touch))
                        continue;

                    secondPressPos = new Vector2(touch.position.x, touch.position.y);
                    currentSwipe = secondPressPos - firstPressPos;

                    // Example: a press at (100,100) that moves to (110,140) gives (10,40), with a
                    // magnitude of about 41.2. That is over 35 and y is positive, so it triggers a
                    // jump.
                    if (currentSwipe.magnitude > MinSwipeDistance)
                    {
                        if (currentSwipe.y > 0f)
                        {
                            if (!Variables.TutorialTypeID[0])
                            {
                                // Invoke runs on scaled time, so at 0.6 the 2.5-second reset takes
                                // about 4.2 real seconds.
                                Time.timeScale = .6f;
                                Invoke("ResetTimeScale", 2.5f);
                            }

							animator.SetTrigger("jump");

                            if(!isFirstTimeSwiped){						
								isFirstTimeSwiped = true;
							}
							
                            trackSwipe = false;
                            isSwipAllow = false;
                        }
                        else if (currentSwipe.y < 0f)
                        {
							animator.SetTrigger("dive");

                            if (!isFirstTimeDived)
                            {
                                isFirstTimeDived = true;
                            }
                            
                          
                            trackSwipe = false;
                            isSwipAllow = false;
                        }
                    }
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                trackSwipe = false;
            }
        }
    }

    void ResetTimeScale()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Returns false only for touches strictly inside the bottom-left third of the width and lower
    /// half of the height. The bounds use integer division, so a width of 1080 gives 360.
    /// </summary>
    bool isClickableArea(Touch t)
    {
        if (t.position.x > 0f)
        {
            if (Screen.width / 3 > t.position.x)
            {
                if (Screen.height / 2 > t.position.y)
                {
                    if (t.position.y > 0f)
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }


    void AllowJumpOrDive()
    {
        playerControl.canJumpOrDive = true;
    }

    void AllowSwip()
    {
        if (Variables.currentControl.Equals(Variables.ControlType.Normal))
        {
            isSwipAllow = true;
        }

        if (Variables.currentControl.Equals(Variables.ControlType.JumpButtons))
        {
            // For jump-button control, the ControlManager flag is set after 0.2 seconds of scaled
            // time instead.
            Invoke("AllowJumpOrDive", .2f);
        }
    }
}
