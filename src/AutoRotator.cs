/*
 * Once the level is complete, steers the player while it is inside an OuterWall or InnerWall
 * trigger, and Update eases the player toward a yaw offset from its current heading.
 */
using UnityEngine;

public class AutoRotator : MonoBehaviour 
{
	private PlayerController player;
	private float PlayerRotation;
	float TargetRotation;
	private bool OuterTrigger;
	
	void Awake()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
		PlayerRotation = player.transform.localEulerAngles.y;
		
		// A starting yaw of 0 gives an offset of -45 and 180 gives +45; any other heading uses its
		// own yaw as the offset.
		if(PlayerRotation == 0)
		{
			PlayerRotation = -45;
		}
		if(PlayerRotation == 180)
		{
			PlayerRotation = 45;
		}
	}
	
	void Update()
	{
		if(OuterTrigger)
		{
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, Quaternion.Euler(0, TargetRotation, 0), Time.deltaTime*2);	
		}
	}
	
	void OnTriggerStay(Collider collide)
	{
		if(player.LevelComplete)
		{
			if(collide.CompareTag("OuterWall"))
			{
				OuterTrigger = true;
				TargetRotation = player.transform.localEulerAngles.y + PlayerRotation;
			}
			if(collide.CompareTag("InnerWall"))
			{
				OuterTrigger = true;
				TargetRotation = player.transform.localEulerAngles.y - PlayerRotation;
			}
		}
	}
	
	void OnTriggerExit(Collider collide)
	{
		if(collide.CompareTag("OuterWall"))
		{
			OuterTrigger = false;
		}
	}
}
