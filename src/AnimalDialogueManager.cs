using UnityEngine;

public class AnimalDialogueManager : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// The handler is empty, so a button wired here does nothing.
	/// </summary>
	public void BtnOnClick ()
	{
	}
}
