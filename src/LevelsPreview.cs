using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the race once Begin is pressed: counts down three, two, one, go, then lets the player and
/// the rivals swim. Every racer, the player and each AINPC dolphin, is counted in totalLapDolphins.
/// </summary>
public class LevelsPreview : MonoBehaviour
{
	public void PlayPreviewFunction()
	{
		StartCoroutine(CountDown());
	}

	IEnumerator CountDown()
	{
		GameManager.SoundState[] counts = { GameManager.SoundState.THREE, GameManager.SoundState.TWO, GameManager.SoundState.ONE };
		foreach (GameManager.SoundState count in counts)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(count);
			yield return new WaitForSeconds(1f);
		}
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GOSOUND);

		GameObject[] rivals = GameObject.FindGameObjectsWithTag("AINPC");
		foreach (GameObject rival in rivals)
		{
			rival.GetComponent<AINPC>().Run = true;
			rival.GetComponent<Animator>().SetTrigger("swim");
		}
		Variables.totalLapDolphins = rivals.Length + 1;
		Variables.canEnemyMove = true;
		Variables.canPlayerMove = true;
	}
}
