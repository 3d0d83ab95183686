/*
 * Handles physics hits on an NPC. It passes through TreeHurdles colliders, and a particle hit
 * pushes it downward every physics step for 2 s.
 */
using UnityEngine;

public class AINPCCollisionController : MonoBehaviour {

	private bool collidedWithParticles;

	void FixedUpdate()
	{
		if(collidedWithParticles)
		{
			GetComponent<Rigidbody>().AddForce(-transform.up*500);
		}
	}

	void OnCollisionEnter(Collision collide)
	{
		if(collide.gameObject.CompareTag("TreeHurdles"))
		{
			Physics.IgnoreCollision(GetComponent<Collider>(),collide.gameObject.GetComponent<Collider>());
		}
	}

	void OnParticleCollision (GameObject other) 
	{
		// The flag ignores repeat particle hits until setCollidedWithParticles clears it 2 s
		// later.
		if(!collidedWithParticles)
		{
			collidedWithParticles=true;
			Invoke("setCollidedWithParticles",2);

			int random=UnityEngine.Random.Range(0,6);
			// A one-in-six roll freezes rotation, disables AINPC and destroys the NPC after 5 s.
			if(random==3)
			{
				GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;
				GetComponent<AINPC>().enabled=false;
				Destroy(this.gameObject,5);
			}
		}
	}

	void setCollidedWithParticles()
	{
		collidedWithParticles=false;
	}
}
