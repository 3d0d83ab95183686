/*
 * Shows a three-second countdown and destroys itself when it ends. If the bar is tapped during
 * that time, the current sideways accelerometer reading is stored on the player as its reference
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CalibrationMenuListener : MonoBehaviour {

	public Text calibrationText;
	
	int count = 3;
	private bool clicked;

	// Use this for initialization
	void Start () {
		StartCoroutine(CountDown(1f));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void onCalibrationBarClick() {
		// Only the first tap is recorded.
		if (!clicked) {
			clicked = true;
			GameObject player = GameObject.FindGameObjectWithTag("Player");

			player.GetComponent<PlayerController>().accelerometerRefrenceVal = Input.acceleration.x;
		}
	}

	IEnumerator CountDown(float delay)
	{
		// Shows 3, 2 and 1, each for the given delay, before destroying the menu.
		while(count > 0) {
			calibrationText.text = count.ToString();
			count--;
			yield return new WaitForSeconds(delay); 
		}
		Destroy (gameObject);
		yield return null;
	}
	
	
}
