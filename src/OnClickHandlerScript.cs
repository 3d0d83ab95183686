/*
 * Passes the clicked object on to a SubMenusListener that this component creates for itself.
 */
using UnityEngine;

public class OnClickHandlerScript : MonoBehaviour {
	private SubMenusListener sml = new SubMenusListener();

	public void OnClick (GameObject obj) {

		sml.myOnClick(obj);
	}
}
