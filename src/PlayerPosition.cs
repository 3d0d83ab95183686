using UnityEngine;

//for assigning initial position and rotation of the player
public class PlayerPosition : MonoBehaviour 
{
	private Transform defaultSpawnPos;
	
	void Start()
	{
		//finding the spawnPosition object and then child named spawnpos...
		defaultSpawnPos = GameObject.FindWithTag("spawnPositions").transform.FindChild("spawnpos");
		
		//calling the func to set default pos and rot...
		setPlayerPosition();
	}
	
	/// <summary>
	/// Both position and rotation are copied from the spawn point.
	/// </summary>
	void setPlayerPosition()
	{
		//assiging the default position of the spawn position
		this.transform.position = defaultSpawnPos.position;
		
		//assigning the rotation of the default spawn position..
		this.transform.rotation = defaultSpawnPos.rotation;
	}
}
