/*
 * Shakes this object's y scale for one second on start.
 */
using UnityEngine;

public class PunchAnimation : MonoBehaviour {
				
		void Start () {
				iTween.ShakeScale (this.gameObject, iTween.Hash("y", -5f, "time", 1));
		}

}
