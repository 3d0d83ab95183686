/*
 * Spins about local X by rotationX degrees per physics step; Start sets it to 4.
 */
using UnityEngine;

public class SpikedHurdleController : MonoBehaviour {

	public float rotationX;
	// Use this for initialization
	void Start () {
		rotationX = 4f;
	}

    private void FixedUpdate()
    {
		transform.Rotate (rotationX,0,0);
    }
}
