/*
 * Makes an AINPC-tagged collider, or the nearest Animator on it or its parents if tagged AINPC,
 * jump when it enters this trigger.
 */
using UnityEngine;

public class RingHurdleNPC : MonoBehaviour {

    void OnTriggerEnter(Collider obj)
    {
		if (obj.CompareTag ("AINPC")) {
			obj.GetComponent<Animator> ().SetTrigger ("jump");
		} else if (obj.transform.GetComponentInParent<Animator> () && obj.transform.GetComponentInParent<Animator> ().CompareTag ("AINPC")) {
			obj.transform.GetComponentInParent<Animator> ().SetTrigger ("jump");
		}
    }
		
}
