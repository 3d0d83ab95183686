/*
 * Shows a loading panel for two seconds after start, then swaps it for a start button; clicking
 * that button starts the level preview on the Manager-tagged object and destroys this controller's
 * object.
 */
using UnityEngine;
using System.Collections;

public class MenuLoadingController : MonoBehaviour {

	public GameObject loadingPanel;
	public GameObject startBtn;


	// Use this for initialization
	void Start () {
	  	StartCoroutine (setStartBtn());

	}

	private IEnumerator  setStartBtn(){

		yield return new WaitForSeconds (2);
		loadingPanel.SetActive (false);
		startBtn.SetActive (true);

		yield return null;

	}

	public void onBeginBtnClick(){

		GameObject.FindGameObjectWithTag ("Manager").GetComponent<LevelsPreview> ().PlayPreviewFunction ();

        Destroy(gameObject);
       
	}
}
