/*
 * Child trigger of an AINPC that, on meeting a jump obstacle or water patch, stops the NPC's box
 * collider hitting it and sets Jump.
 */
using UnityEngine;

public class ObstacleDetection : MonoBehaviour 
{
	private AINPC AI_NPC_Obj;
	private BoxCollider NPC_Collider;
	
	
	void Awake () 
	{
		AI_NPC_Obj =  transform.parent.GetComponent<AINPC>();
		NPC_Collider = AI_NPC_Obj.gameObject.GetComponent<BoxCollider>();
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider collide)
	{
		if(collide.CompareTag("JumpObstacle") || collide.CompareTag("WaterPatch"))
		{
			Physics.IgnoreCollision(NPC_Collider, collide);
			AI_NPC_Obj.anim.SetBool("Jump", true);
		}
	}
}
