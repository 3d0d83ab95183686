using UnityEngine;
using System.Collections;

/// <summary>
/// This sits on the player and handles speed loss from hurdles, rivals, water and trees, plus death
/// in lava.
/// </summary>
public class HurdleHit : MonoBehaviour 
{
	[HideInInspector]
	public PlayerController playercontroller;
	
	private EventHandler event_handler;
	
	private bool collided;
	
	[HideInInspector]
	public bool collidedWithParticles;
	
	[HideInInspector]
	public float HurdleFallCount;
	
	private bool enableRunEffect = true;
	
	
	public ParticleSystem dustEffect;
	public ParticleSystem sparksEffect;
	private ContactPoint contact;
	
	void Start()
	{
		playercontroller = GetComponent<PlayerController>();
		
		event_handler = GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>();
		
		//ignoring bubble particles entity from jump hurdles
		GameObject[] obstacles =  GameObject.FindGameObjectsWithTag("JumpObstacle");
		// Children named WaterPatchCollider and SurfaceCollider are required, and every
		// JumpObstacle and WaterPatch object needs a Collider.
		Collider bubbles = transform.Find("WaterPatchCollider").GetComponent<Collider>(); 
		for(int i=0;i<obstacles.Length; i++)
		{
			Physics.IgnoreCollision(bubbles, obstacles[i].GetComponent<Collider>());
		}
		
		//water splash and jump hurdle bar
		Collider bar = transform.Find("SurfaceCollider").GetComponent<Collider>(); 
		for(int i=0;i<obstacles.Length; i++)
		{
			Physics.IgnoreCollision(bar, obstacles[i].GetComponent<Collider>());
		}
		
		//water splash and waterpatch collider
		obstacles =  GameObject.FindGameObjectsWithTag("WaterPatch");
		for(int i=0;i<obstacles.Length; i++)
		{
			Physics.IgnoreCollision(bar, obstacles[i].GetComponent<Collider>());
		}
	}
	
	void FixedUpdate()
	{
		// While the rider is dead from lava, this pushes it down on every physics step until the
		// flag is cleared.
		if(collidedWithParticles)
		{
			GetComponent<Rigidbody>().AddForce(-transform.up*500);
		}
	}
	
	void OnParticleCollision(GameObject other) 
	{
		//stop movement on hitting the lava...
		if(!collidedWithParticles)
		{
			StartCoroutine(playercontroller.Die());
			collidedWithParticles = true;
			Invoke ("showRevivePopup",4);
		}
	}
	
	/// <summary>
	/// This waits in scaled time, so it never finishes while timeScale is 0.
	/// </summary>
	public IEnumerator setCollideWithParticles(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		collidedWithParticles = false;
		yield return null;
	}
	
	void showRevivePopup()
	{
		Instantiate(Resources.Load("uGUIMenus/RevivePopup"));
		// Setting timeScale to 0 freezes the game behind the popup. The four second Invoke delay
		// runs in scaled time, before this pause.
		Time.timeScale = 0;
	}
	
	void OnCollisionEnter(Collision collide)
	{
		//if collide with the jump hurdle... turn it non-kinematic and set event...
		if(collide.gameObject.CompareTag("JumpObstacle") || collide.gameObject.CompareTag("Rock"))
		{
			// The hit is counted before the tag is cleared below.
			HurdleFallCount++;
			
			//effect on hurdle hit
			EffectOnHurdleHit(collide);
			
			//hurdle breaks
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			
			//speed setting
			if(playercontroller.translateSpeed > event_handler.originalSpeed)
			{
				playercontroller.translateSpeed = event_handler.originalSpeed; 
				event_handler.speedBar.fillAmount = 0.5f;
			}
			else
			{
				playercontroller.translateSpeed -= 10;
				playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2, event_handler.fastBtnSpeed);
				//setting filled amount of bar
				event_handler.speedBar.fillAmount = Mathf.Clamp( (playercontroller.translateSpeed/event_handler.fastBtnSpeed), 0f, 1f);
			}
			
			//plaing the hit sound
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
			
			// Untagging the hurdle makes each one count only once.
			collide.gameObject.tag= "Untagged";
			
			//event on speed bar
			event_handler.stopCoroutine();
			// The running coroutine is stopped before the restart, so only one speed bar timer
			// runs at a time.
			StartCoroutine(event_handler.SpeedBarFactorController(2.0f));			
		}
		//if collide with the AI player... then decrease speed...
		else if(collide.gameObject.CompareTag("AINPC"))
		{
			// A rival hit only slows the player above slowBtnSpeed, by 7.5 with a floor of 2.
			if(playercontroller.translateSpeed > event_handler.slowBtnSpeed )
			{
				playercontroller.translateSpeed -= 7.5f;
				
				playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2, event_handler.fastBtnSpeed);
				
				event_handler.speedBar.fillAmount = playercontroller.translateSpeed/event_handler.fastBtnSpeed;					
				event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
			}
			
			playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0, event_handler.fastBtnSpeed);
			
			//plaing the hit sound
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
			
			//event on speed bar
			event_handler.stopCoroutine();
			StartCoroutine(event_handler.SpeedBarFactorController(2.0f));		
		}
		//collide with the water patch... then play sound...
		else if(collide.gameObject.CompareTag("WaterPatch") && !collided)
		{
			HurdleFallCount++;
			
			// Above originalSpeed the player loses 15, otherwise 10, with a floor of 2 in both
			// cases. For example, 20 becomes 5.
			if(playercontroller.translateSpeed > event_handler.originalSpeed)
			{
				playercontroller.translateSpeed -= 15;

				playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2, event_handler.fastBtnSpeed);
				//setting filled amount of bar
				event_handler.speedBar.fillAmount = playercontroller.translateSpeed/event_handler.fastBtnSpeed;					
				event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
			}
			else
			{
				playercontroller.translateSpeed -= 10;
				playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 2, event_handler.fastBtnSpeed);
				//setting filled amount of bar
				event_handler.speedBar.fillAmount = playercontroller.translateSpeed/event_handler.fastBtnSpeed;					
				event_handler.speedBar.fillAmount = Mathf.Clamp(event_handler.speedBar.fillAmount, 0f, 1f);
			}
			playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0, event_handler.fastBtnSpeed);
			
			//interval for water splasdh sound
			collided = true;
			Invoke("setCollided",1);
			
			//playing the water splash sound
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
			
			//event on speed bar
			event_handler.stopCoroutine();
			StartCoroutine(event_handler.SpeedBarFactorController(2.0f));
			
			//effect for water patch
			playercontroller.effectsController.playWaterEffect();
			playercontroller.effectsController.stopRunEffect();
			
		}
	}
	
	void OnCollisionStay(Collision collide)
	{
		if(collide.gameObject.CompareTag("WaterPatch"))
		{
			playercontroller.effectsController.isOnWater = true;
			if(enableRunEffect)
			{
				enableRunEffect = false;
			}
		}
	}
	
	void OnCollisionExit(Collision collide)
	{
		//if collide with the water patch... then play sound...
		if(collide.gameObject.CompareTag("WaterPatch")  )
		{
			playercontroller.effectsController.isOnWater = false;

			// On leaving water, the run or walk sound resumes to match the current animation.
			if(playercontroller.playerAnimation.GetCurrentAnimationState("Run") || playercontroller.playerAnimation.GetCurrentAnimationState("FastRun"))
			{
				SingeltonBase<SoundManager>.Instance.playRunSound();
			}
			else
			{
				SingeltonBase<SoundManager>.Instance.playWalkSound();
			}

			playercontroller.effectsController.stopWaterEffect();
			playercontroller.effectsController.playRunEffect();
		}
	}
	
	//handling tree hurdles and lava triggers
	void OnTriggerEnter(Collider collide)
	{
		if(collide.gameObject.CompareTag("TreeHurdles"))
		{
			HurdleFallCount++;
			
			//speed setting
			if(playercontroller.translateSpeed > event_handler.originalSpeed)
			{
				playercontroller.translateSpeed = event_handler.originalSpeed; 
				event_handler.speedBar.fillAmount = 0.5f;
			}
			else
			{
				playercontroller.translateSpeed -= 10;
				playercontroller.translateSpeed = Mathf.Clamp(playercontroller.translateSpeed, 0, event_handler.fastBtnSpeed);
				//setting filled amount of bar
				event_handler.speedBar.fillAmount = Mathf.Clamp( (playercontroller.translateSpeed/event_handler.fastBtnSpeed), 0f, 1f);
			}
			
			//playing the hit sound
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
			
			collide.gameObject.tag= "Untagged";
			
			//even on speed bar
			event_handler.stopCoroutine();
			StartCoroutine(event_handler.SpeedBarFactorController(2.0f));			
		}
		
		//if trigger with the lava... then die...
		if(collide.gameObject.CompareTag("Lava") && !collidedWithParticles)
		{
			StartCoroutine(playercontroller.Die());
			collidedWithParticles = true;
			Invoke ("showRevivePopup",4);
		}
	}
	
	//resetting water hit bollean
	void setCollided()
	{
		collided = false;
	}
	//resetting the enable run effect boolean
	void setEnableRunEffect()
	{
		enableRunEffect = true;
		playercontroller.effectsController.playRunEffect();
	}
	
	//relating to the collision hurdle...
	void EffectOnHurdleHit(Collision collide)
	{
		// The first contact point is where the effect appears.
		contact = collide.contacts[0];
		
		//if collide with the jump hurdle...
		if(collide.gameObject.name.Contains("pasted") ||  collide.gameObject.name.Contains("fence"))
		{
			dustEffect.transform.position = contact.point;
			//playing the dust effect
			dustEffect.Stop();
			dustEffect.Play();
			
			Invoke ("DisableDustEffect",1);
		}
		else if(collide.gameObject.CompareTag("TreeHurdles"))
		{
			dustEffect.transform.position = contact.point;
			//playing the dust effect
			dustEffect.Stop();
			dustEffect.Play();
			
			Invoke ("DisableDustEffect",1);
		}
		else if(collide.gameObject.CompareTag("JumpObstacle"))
		{
			//seeting the sparks effect
			sparksEffect.transform.position = contact.point;
			//playing the explosion effect
			sparksEffect.Stop();
			sparksEffect.Play();
			
			Invoke ("DisableExplosionEffect" ,1);
		}
	} 
	
	//for dust effect on jump Hurdle
	void DisableDustEffect()
	{
		dustEffect.Stop();
	}

	//for spark explosion effect on jump hurdle
	void DisableExplosionEffect()
	{
		sparksEffect.Stop();
	}
}
