/*
 * On start, iTween slides this object from a y of 100 back to its placed position over one second.
 */
using UnityEngine;

public class AnimationBottom : MonoBehaviour {

		
		void Start () {
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELSELECTIONMENU) {
					iTween.MoveFrom (this.gameObject, iTween.Hash("y", 100f, "time", 1f));
				}else{
					iTween.MoveFrom (this.gameObject, iTween.Hash("y", 100f, "time", 1f));
				}
		}
}
