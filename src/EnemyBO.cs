using UnityEngine;

/// <summary>
/// Where an enemy is to be spawned again.
/// </summary>
public class EnemyBO
{
	public enum Enemies
	{
		SHARK
	}

	public Enemies enemyName;
	public Vector3 enemyPosition;
	public Quaternion enemyRotation;
}
