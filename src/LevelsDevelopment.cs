using UnityEngine;

/// <summary>
/// Level layout settings of the race scene: the map path that double bet mode races on.
/// </summary>
public class LevelsDevelopment : MonoBehaviour
{
	public int doubleBetModeLevelIndex = 15;
}
