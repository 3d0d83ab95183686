/*
 * Sets background asset loading to low thread priority when the object starts.
 */
using UnityEngine;
using System.Collections;


public class LoadingScreen : MonoBehaviour {

	private AsyncOperation async;

	
	IEnumerator Start()
	{
		Application.backgroundLoadingPriority = ThreadPriority.Low;

		yield return async;
	}
}
