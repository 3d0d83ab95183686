using UnityEngine;

/// <summary>
/// Sets the player's and the rider's animations and remembers which one is playing.
/// </summary>
public class PlayerAnimation
{
	Animator playerAnimator;
	Animator riderAnimator;
	string currentState = "Idle";

	public PlayerAnimation(Animator playerAnimator, Animator riderAnimator)
	{
		this.playerAnimator = playerAnimator;
		this.riderAnimator = riderAnimator;
	}

	/// <summary>Whether the named animation (Run, FastRun, SlowRun, Walk, Idle, Jump, Death) is playing.</summary>
	public bool GetCurrentAnimationState(string name)
	{
		return currentState == name;
	}

	public void RunAnimation() { Play("Run", "swim"); }
	public void FastRunAnimation() { Play("FastRun", "swim"); }
	public void SlowRunAnimation() { Play("SlowRun", "swim"); }
	public void WalkAnimation() { Play("Walk", "swim"); }
	public void IdleAnimation() { Play("Idle", "idle"); }
	public void JumpAnimation() { Play("Jump", "jump"); }

	public void DeathAnimation()
	{
		currentState = "Death";
		playerAnimator.SetBool("Die", true);
	}

	void Play(string state, string trigger)
	{
		if (currentState == state)
			return;
		currentState = state;
		playerAnimator.SetTrigger(trigger);
		if (riderAnimator)
			riderAnimator.SetTrigger(trigger);
	}
}
