/*
 * Plays a "jump" or "dive" animator trigger when this object enters a prop collider, and chooses
 * between them by the collider's tag.
 */
using UnityEngine;

public class HurdleController : MonoBehaviour {
	private Animator enemyAnim;
	private bool Swiming;
	// Use this for initialization
	void Start () {
		enemyAnim = GetComponent<Animator>();
		Swiming = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider obj){
		if (Swiming) {
			Swiming = false;
			// Any collider that enters, tagged or not, starts a one-second lockout that
			// changeSwiming ends.
			Invoke("changeSwiming", 1);
			if (obj.CompareTag ("Hurdle") || obj.CompareTag ("PropMine") || obj.CompareTag ("PropElectricitySingle") || obj.CompareTag ("PropSwirls") || obj.CompareTag ("PropLazer")) {
				enemyAnim.SetTrigger ("jump");
			} else if (obj.CompareTag ("PropElectricityDouble") || obj.CompareTag ("PropSpike")) {
				enemyAnim.SetTrigger ("dive");
			}
		}
	}
	void changeSwiming(){
		Swiming = true;
	}
}
