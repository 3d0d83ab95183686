using UnityEngine;

/// <summary>
/// Switches on a background creature's animator.
/// </summary>
public class NPCAnimation : MonoBehaviour
{
	public void turnOnAnimator()
	{
		GetComponent<Animator>().enabled = true;
	}
}
