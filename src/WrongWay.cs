/*
 * Flags the player as going the wrong way and blinks a warning image. Each trigger counts its own
 * player entries. An even count marks wrong way and starts ShowWrongWayImage every 0.2 seconds,
 * and an odd count clears the flag and hides the image. The flag, the last trigger and the
 * distance are static, so every trigger instance shares them.
 */
using UnityEngine;

public class WrongWay : MonoBehaviour {

	Refrences refObj;

	int count;

	static bool PlayerOnWrongWay;

	// last wrong way trigger collided with player.
	static GameObject lastWrongWayTrigger;
	// distance from player to wrong way trigger.
	static float LastDistanceFromPlayer;
	// player gameObject.
	static GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
		count = 0;
		refObj = GameObject.FindWithTag ("Manager").GetComponent<Refrences> ();
	}
	
	void OnTriggerEnter (Collider collide) {
		if (collide.CompareTag ("Player")) {
			count++;
			if (count % 2 == 0) {
				lastWrongWayTrigger = gameObject;
				LastDistanceFromPlayer = Vector3.Distance(player.transform.position, lastWrongWayTrigger.transform.position);
				if (!PlayerOnWrongWay) {
					PlayerOnWrongWay = true;
					Variables.isPlayerOnWrongWay = true;
					InvokeRepeating ("ShowWrongWayImage", 0, 0.2f);
				}
			} else {
				PlayerOnWrongWay = false;
				Variables.isPlayerOnWrongWay = false;
				HideWrongWayImage ();
			}
		} 
	}

	void ShowWrongWayImage () {
		if (refObj.WrongWayImage && PlayerOnWrongWay) {
			// Blinks only while the player moves away from the last trigger; otherwise the image
			// stays hidden and the stored distance is refreshed.
			if (LastDistanceFromPlayer < Vector3.Distance (player.transform.position, lastWrongWayTrigger.transform.position)) {
				LastDistanceFromPlayer = Vector3.Distance(player.transform.position, lastWrongWayTrigger.transform.position);
				refObj.WrongWayImage.enabled = !refObj.WrongWayImage.enabled;
			} else {
				LastDistanceFromPlayer = Vector3.Distance(player.transform.position, lastWrongWayTrigger.transform.position);
				refObj.WrongWayImage.enabled = false;
			}
		}
	}

	void HideWrongWayImage () {
		CancelInvoke ("ShowWrongWayImage");
		refObj.WrongWayImage.enabled = false;
	}
}
