/*
 * Sets up a level preview. On wake it gathers scene references, moves the stable to the spot
 * stored for the current level and turns off the camera's follow script. On start it sets every AI
 * horse running. The shared Refrences component supplies both the ordered point lists and the
 * horse array. InitilizeLerpPoints fills the camera lerp fields from a point path.
 */
using UnityEngine;

public class LevelsPreviewMainMenu : MonoBehaviour {

	Refrences refObj;
	Transform MainCamera;
	bool PlayPreview;
	bool PlayPreview2;
	bool justOnce;
	Vector3 TargetPosition;
	Quaternion TargetRotation;
	int index;
	float timer;
	public UnityEngine.UI.Image[] AIPlayerDots;
	public Transform Stable;
	public Transform StablePositionsPerLevelParent;
	Transform[] StablePositionPerLevel;
	int CurrentLevel;
	FadeInOut Obj;
    EventHandler handle;

	MovementEffect StatsWindows;
	LevelsDevelopment devObj;

	GameObject[] AIRiders;
	GameObject[] AIHorses;
	public float speed = 0.02f;
	Transform pathParent;
	Transform[] path;

	public Vector3 offset;
	Vector3 offsetNegative;
	int curentIndex;
	Vector3 lerpFrom;
	Vector3 lerpTowards;
	float CompletedDistance;
	Quaternion startAngle;
	Quaternion destinationAngle;

	void Awake()
	{
        handle = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
		Obj = gameObject.GetComponent<FadeInOut> ();
		timer = 2f;
		index = 0;
		// Must be fetched before StablerPosition, which reads its path helper.
		refObj = gameObject.GetComponent<Refrences> ();
		devObj = gameObject.GetComponent<LevelsDevelopment> ();
		StablerPosition ();

		MainCamera = Camera.main.transform;
		AIHorses = GameObject.FindGameObjectsWithTag ("AINPC");
        Debug.Log(Camera.main.name);
        // Stops the follow script from moving the camera while the preview runs.
        MainCamera.GetComponent<SmoothFollow>().enabled = false;
		CurrentLevel =UserPrefs.currentLevel;
	}


    void Start () 
	{
        StartRace ();
	}

	void InitilizeLerpPoints() {

		// Prefers the PCamera point group and falls back to P1 when no object has that name.
		if (GameObject.Find ("PCamera") == null) {

			pathParent = GameObject.Find ("P1").transform;

		} else
			pathParent = GameObject.Find ("PCamera").transform;

		path = refObj.GetPath (pathParent, path);
		// Needs at least four points. The camera starts at the second-to-last point, heads for the
		// third-to-last and first looks at the last, so it travels the path backwards.
		if (path.Length > 3) {

			lerpFrom = MainCamera.position = lerpFrom = path [path.Length - 2].position + this.offset;

			lerpTowards = path [path.Length - 3].position + this.offset;

			curentIndex = path.Length - 3;
			MainCamera.LookAt (path [path.Length - 1].position + this.offset);

			// Inverse of three times the segment length, so a 10-unit segment gives 1/30, about
			// 0.033.
			speed = 1 / (Vector3.Distance (lerpFrom, lerpTowards) * 3);
			startAngle = Camera.main.transform.rotation;
			// Faces from the target point back toward the start, opposite the direction of travel.
			destinationAngle = Quaternion.LookRotation (lerpFrom - lerpTowards);
			Debug.Log ("Destination angle  " + destinationAngle);
		}
	}

	void StablerPosition()
	{
		// StablePositionsPerLevelParent needs a child for every level index that can be stored in
		// UserPrefs.currentLevel.
		StablePositionPerLevel = refObj.GetPath (StablePositionsPerLevelParent, StablePositionPerLevel);
		Stable.position=StablePositionPerLevel [UserPrefs.currentLevel].position;
		Stable.rotation=StablePositionPerLevel [UserPrefs.currentLevel].rotation;
	}


	void StartRace()
	{
		RunAIHorses ();
	}

	void RunAIHorses()
	{
		if (refObj.AIHorses.Length > 0) {
			for (int i = 0; i < refObj.AIHorses.Length; i++) {
				// Each horse gets its AINPC run flag and the swim animation trigger together.
				refObj.AIHorses [i].GetComponent<AINPC>().Run = true;
				refObj.AIHorses [i].GetComponent<Animator> ().SetTrigger ("swim");
			}
		}
	}

	void AssignPositionToAIHorses()
	{
		if (refObj.AIHorses.Length > 0) {
			for (int i = 0; i < refObj.AIHorses.Length; i++) {
				// Each horse goes to the x and z of its first path point at height zero. A player
				// yaw up to 50 degrees puts it 2 units behind along this object's forward, and a
				// yaw from 100 to 250 puts it 2 units ahead. Any other yaw leaves the horse where
				// it is.
				if (refObj.Player.transform.localEulerAngles.y >= -50) {
						if (refObj.Player.transform.localEulerAngles.y <= 50) {
							refObj.AIHorses [i].transform.localPosition = new Vector3 (refObj.AIHorses [i].GetComponent<AINPC> ().HorsePath [0].localPosition.x,
								0, refObj.AIHorses [i].GetComponent<AINPC> ().HorsePath [0].localPosition.z) 
								- transform.forward * 2;
						}
				}
				if (refObj.Player.transform.localEulerAngles.y >= 100) {
					if (refObj.Player.transform.localEulerAngles.y <= 250) {
						refObj.AIHorses [i].transform.localPosition = new Vector3 (refObj.AIHorses [i].GetComponent<AINPC> ().HorsePath [0].localPosition.x,
							0, refObj.AIHorses [i].GetComponent<AINPC> ().HorsePath [0].localPosition.z) 
							+ transform.forward * 2;
					}
				}
			}
		}
	}
}
