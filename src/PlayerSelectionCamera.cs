using UnityEngine;
using System.Collections;

/// <summary>
/// targets and positions must be index-aligned and hold at least three entries, since the index is
/// clamped to the range 0 to 2.
/// </summary>
public class PlayerSelectionCamera : MonoBehaviour 
{
	/*First Align all the objects which camera should follow...
	 * The Targets 0..1..2 and the positions 0..1..2..
	 * targets 0... focus on the character 0...
	 * position 0.. above character 0...*/
	
	public Transform[] targets;
	public Transform[] positions;
	
	private Hashtable ht=new Hashtable();
	
	//for the current position of the player...
	private int currentPosition;
	
	void Start()
	{
		//get the current player for the current position of the selection.. 
		currentPosition = UserPrefs.playerID;
		
		//preparing array for the iTween...
		ht.Add("time",10);
		ht.Add("looktime",4);
		// The first move takes 10 seconds and has no look target.
		ht.Add("position", positions[currentPosition]);
	}
	
	void Update()
	{
	}
	
	void LateUpdate()
	{
		//calling the iTween to smoothen the movements...
		iTween.MoveTo(this.gameObject,ht);
	}
	
	public void MoveBack()
	{
		//here if curntposition is decreased then move back the camra...
		currentPosition--;
		if(currentPosition<0)
		{
			//Constrain the position...
			currentPosition=0;
		}
		
		//resettimg the array
		ht=new Hashtable();
		ht.Add("time",5);
		// Later moves take 5 seconds and turn the camera toward the selected character.
		ht.Add("looktarget", targets[currentPosition].position);
		ht.Add("looktime",5);
		ht.Add("position", positions[currentPosition]);
	}
	
	public void MoveNext()
	{
		//here if curntposition is increased then move forward the camera...
		currentPosition++;
		if(currentPosition>=2)
		{
			//Constrain the position...
			currentPosition=2;
		}
		
		//resettimg the array
		ht=new Hashtable();
		ht.Add("time",5);
		ht.Add("looktarget", targets[currentPosition].position);
		ht.Add("looktime",5);
		ht.Add("position", positions[currentPosition]);
	}
}
