using UnityEngine;

/// <summary>
/// A background sea creature that NPCManager wakes when the player is near: its children show.
/// </summary>
public class NPC : MonoBehaviour
{
	public void setActiveStatus(bool status)
	{
		foreach (Transform child in GetComponentsInChildren<Transform>(true))
			if (child != transform)
				child.gameObject.SetActive(status);
	}

	public NPCAnimation getNPCAnimation()
	{
		return GetComponent<NPCAnimation>();
	}
}
