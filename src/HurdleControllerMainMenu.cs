using UnityEngine;

public class HurdleControllerMainMenu : MonoBehaviour 
{
	private Animator enemyAnim;
	
	private bool Swiming;
	
	// Use this for initialization
	void Start ()
	{
		//assigning to enemy animator.
		enemyAnim = this.GetComponent<Animator>();
		
		Swiming = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	//on hurdle trigger enetr
	void OnTriggerEnter(Collider obj)
	{
		// Swiming works as a one second cooldown, so repeated trigger entries give only one
		// reaction.
		if(Swiming)
		{
			Swiming = false;
			
			//calling func to change flag.
			Invoke("changeSwiming",1f);
			
			if(obj.CompareTag("Hurdle") || obj.CompareTag("PropMine") || obj.CompareTag("PropElectricitySingle") ||
				obj.CompareTag("PropSwirls") || obj.CompareTag("PropLazer") || obj.CompareTag("PropTube"))
			{	
				//if electricity single, then set speed less than default
				if(obj.CompareTag("PropElectricitySingle"))
				{
					// The rider is slowed to 1.6 for two seconds, then defaultSpeed restores it to
					// 3.
					this.GetComponent<AINPCMainMenu>().MoveSpeed = 1.6f;
					Invoke("defaultSpeed",2f);
				}
				
				enemyAnim.SetTrigger("jump");
				
			}
			else if(obj.CompareTag("PropElectricityDouble") || obj.CompareTag("PropSpike"))
			{
				// These props make the rider dive instead of jump.
				enemyAnim.SetTrigger("dive");
				
			}
		}
	}
	
	//reseting move speed to default
	void defaultSpeed()
	{
		this.GetComponent<AINPCMainMenu>().MoveSpeed = 3;
	}
	
	//making it true
	void changeSwiming()
	{
		Swiming =true;
	}
}
