/*
 * Plays a rider "cheat" animation when a player collider enters this trigger, rate-limited by
 * cooldowns. A local canKick flag and the shared Variables.canKick are each cleared, then restored
 * later by setKick through Invoke.
 */
using System;
using UnityEngine;

public class AIHorseCheatingController : MonoBehaviour {


	private float cheat_timer;
	private bool isInRange;
	private Animator rider_animator;
	public GameObject riderLink;
	private PlayerController player;
	private bool canKick=true;

	// Use this for initialization
	void Start () {
		Invoke ("getRider",0.5f);
	}

	void getRider()
	{
	}

	// Update is called once per frame
	void Update () {
		if(isInRange)
		{
			cheat_timer+=Time.deltaTime;
			// Needs both more than 0.1 s of time in range and the shared flag; clearing the flag
			// blocks further passes until setKick runs 2 s later.
			if(cheat_timer>0.1f && Variables.canKick)
			{
				cheat_timer=0;
				Variables.canKick=false;
				Invoke("setKick",2);
			}
		}
	}

	/// <summary>
	/// Restores both flags, so whichever pending Invoke fires first re-enables both.
	/// </summary>
	void setKick()
	{
		canKick = true;
		Variables.canKick = true;
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.tag.Equals("PlayerCollider"))
		{
			isInRange=true;
			// With int bounds, Random.Range excludes 3, so this is a one-in-three chance.
			if(UnityEngine.Random.Range(0, 3)==0 && canKick)
			{
				canKick=false;
				Invoke("setKick",5);
				// A RiderLeftSide tag sets CheatingParameter to 1; any other tag sets it to 0.
				if(tag.Equals("RiderLeftSide"))
				{
					rider_animator.SetBool("Cheat",true);
					rider_animator.SetFloat("CheatingParameter",1);
				}
				else{
					rider_animator.SetBool("Cheat",true);
					rider_animator.SetFloat("CheatingParameter",0);
				}
			}
		}
	}


	void OnTriggerStay(Collider other) 
	{
		
		if(other.gameObject.transform.root.gameObject.tag.Equals("Player"))
		{

		}
	}

	void OnTriggerExit(Collider other) 
	{
	    if(other.gameObject.transform.root.gameObject.tag.Equals("Player"))
		{
		
		}
	}
}
