/*
 * Fills a UI bar with the player's progress along a map path of points chosen by game mode. Each
 * MapTriggers hit moves a point index forward, or back when Variables reports wrong way. Update
 * shows the bar value saved at the last point plus the player's distance to the current point,
 * divided by the total path length.
 */
using UnityEngine;
using UnityEngine.UI;

public class StraightMapPlayer : MonoBehaviour {

	Transform[] PointGroup;
	Refrences refObj;
	float totalDistance;
	float barLastValue;
	int index;
	float[] storeBarValues;

	void Start () {
		refObj = GameObject.FindWithTag ("Manager").GetComponent<Refrences> ();
		if (Variables.currentModeType.Equals (Variables.ModeType.CareerMode)) {
			PointGroup = refObj.GetPath (refObj.MapPointsParent [UserPrefs.currentLevel], PointGroup);
		} else if (Variables.currentModeType.Equals (Variables.ModeType.SurvivalMode)) {
			PointGroup = refObj.GetPath (refObj.MapPointsParent [24], PointGroup);
		} else if (Variables.currentModeType.Equals (Variables.ModeType.DoubleBetMode)) {
			PointGroup = refObj.GetPath (refObj.MapPointsParent [15], PointGroup);
		}
		totalDistance = 0;
		index = 0;
		barLastValue = 0;
		CalculateDistance ();
		// Holds the bar value recorded on reaching each point, so going back can restore it.
		storeBarValues = new float[PointGroup.Length];
		storeBarValues [0] = 0;
	}

	void Update () {
		refObj.PlayerDistancebar.value = barLastValue + Vector3.Distance (refObj.Player.transform.position, PointGroup [index].position) / totalDistance;
	}

	void CalculateDistance () {
		for (int i = 1; i < PointGroup.Length; i++) {
			// Sums the segment lengths: for example, segments of 10 and 25 give 35.
			totalDistance += Vector3.Distance (PointGroup [i - 1].position, PointGroup [i].position);
		}
	}

	void OnTriggerEnter (Collider collide) {
		if (collide.CompareTag ("MapTriggers")) {
			if (!Variables.isPlayerOnWrongWay) {
				index++;
				if (index >= PointGroup.Length) {
					index--;
				}
				barLastValue = refObj.PlayerDistancebar.value;
				storeBarValues [index] = refObj.PlayerDistancebar.value;
			} else if (Variables.isPlayerOnWrongWay) {
				index--;
				if (index <= 0) {
					index = 0;
				}
				barLastValue = storeBarValues [index];
			}
		}
	}
}
