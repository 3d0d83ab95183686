/*
 * Declares a Unity component whose per-frame Update currently performs no work.
 */
using UnityEngine;

using UnityEngine.UI;

public class LocationServiceListner : MonoBehaviour {

	void Update () {
	
	}
}
