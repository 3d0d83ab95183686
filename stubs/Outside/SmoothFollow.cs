// Replacement for the standard camera-follow script: in LateUpdate the camera eases to a point
// behind and above its target, turning with it, and looks at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate()
	{
		if (!target)
			return;
		float wantedAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float angle = Mathf.Lerp(Unwrap(transform.eulerAngles.y, wantedAngle), wantedAngle, rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp(transform.position.y, wantedHeight, heightDamping * Time.deltaTime);
		Vector3 behind = target.position - Quaternion.Euler(0, angle, 0) * Vector3.forward * distance;
		transform.position = new Vector3(behind.x, currentHeight, behind.z);
		transform.LookAt(target);
	}

	static float Unwrap(float angle, float reference)
	{
		while (angle - reference > 180) angle -= 360;
		while (reference - angle > 180) angle += 360;
		return angle;
	}
}
