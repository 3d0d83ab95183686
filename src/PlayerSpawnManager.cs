/*
 * Spawns the dolphin prefab from Resources on Awake and sets the material on its second child's
 * Renderer according to UserPrefs.playerID.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerSpawnManager : MonoBehaviour {

	public Material[] dolphinMaterials;
	public Material defaultDolphinMaterial;
	GameObject player;
	Refrences refObj;
	
	void Awake()
	{
		refObj = GameObject.FindWithTag ("Manager").GetComponent<Refrences> ();
		player = (GameObject)Instantiate (Resources.Load ("Player/Dolphin"));
		// ID 0 gets the default material, and IDs 1 to 3 map to dolphinMaterials 0 to 2. Any other
		// ID keeps the prefab's own material.
		if (UserPrefs.playerID == 0) {
			player.transform.GetChild (1).GetComponent<Renderer> ().material = defaultDolphinMaterial;
		} else if (UserPrefs.playerID == 1) {
			player.transform.GetChild (1).GetComponent<Renderer> ().material = dolphinMaterials [0];
		} else if (UserPrefs.playerID == 2) {
			player.transform.GetChild (1).GetComponent<Renderer> ().material = dolphinMaterials [1];
		} else if (UserPrefs.playerID == 3) {
			player.transform.GetChild (1).GetComponent<Renderer> ().material = dolphinMaterials [2];
		}
	}
}
