using UnityEngine;

public class MovingHurdles : MonoBehaviour {
	
	//Array for rigidbody of all the childs
	Rigidbody[] childs;
	//Random force amount
	float forceAmount;
	
	// Use this for initialization
	void Start ()
	{
		//Assigning number of components to rigidbody array
		childs = new Rigidbody[transform.childCount];
		//iterating through all the childs and assigning the rigidbody to child array
		for(int i=0; i< transform.childCount; i++)
		{
			// Every child needs a Rigidbody.
			childs[i] = transform.GetChild(i).GetComponent<Rigidbody>();
		}
	}
	
	//calling whene player enters  the trigger area
	void OnTriggerEnter(Collider collide)
	{
		//Condition for detecting when player enters the trigger area
		if(collide.CompareTag("Player"))
		{
			//iterating through all the child of the hurdle and applying the force
			for(int i=0; i<childs.Length; i++)
			{
				//Enabling the child
				childs[i].isKinematic = false;
				//forceAmount ranging from 0.004 to 0.009
				forceAmount = Random.Range(0.004f, 0.009f);
				//applying the force to the child
				childs[i].AddForce(childs[i].transform.forward * -forceAmount);
			}
		}
	}
}
