/*
 * Animation-event receiver that slows the player when an NPC rider's kick animation ends, then
 * updates the HUD speed bar and spawns a sparks effect; Start must find the tagged Player and Hud
 * objects before the event fires.
 */
using UnityEngine;

public class AIRiderAnimationReciever : MonoBehaviour 
{
	
	private PlayerController playercontroller;
	
	private EventHandler event_handler;
	
	
	void Start()
	{
		//assigning 
		playercontroller = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
		event_handler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
	}
	
	//animation event called when the animation/hurdle kick on the NPC player is done
	public void OnKickAnimation()
	{
		// Slows only when speed is more than 3 above the slow-button speed, e.g. slow 5 and speed
		// 9 drops to 7.
		if(playercontroller.translateSpeed > event_handler.slowBtnSpeed + 3)
		{
			playercontroller.translateSpeed -= 2f;
			
			playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0, event_handler.fastBtnSpeed);
			
			event_handler.speedBar.fillAmount = playercontroller.translateSpeed/event_handler.fastBtnSpeed;					
			event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
			
			//Instantiate explosion effect
			Instantiate(Resources.Load("Effects/SparksExplosion"), playercontroller.transform.position, Quaternion.identity);
		}
	}
}
