using UnityEngine;


//Controlling the horse texture according to the player
public class PlayerTexture : MonoBehaviour 
{
	public Material[] HorseMaterials;
	
	
	/// <summary>
	/// HorseIndex must be a valid index into HorseMaterials. Assigning material gives this renderer
	/// its own instance.
	/// </summary>
	void Awake()
	{
		//setting the materials...
		this.GetComponent<SkinnedMeshRenderer>().material = HorseMaterials[Constants.HorseIndex];
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
