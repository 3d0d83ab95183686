/*
 * Keeps this object across scene loads and, except in Amazon builds, creates the Tapstream SDK
 * with a default config at start.
 */
using UnityEngine;

public class TapStreamManager : MonoBehaviour {
		
		void Awake() { 
				DontDestroyOnLoad(this);
		}
		
		void Start () {
			if(UserPrefs.isAmazonBuild == false){
				Tapstream.Config config = new Tapstream.Config();
				Tapstream.Create("TAPSTREAM_ACCOUNT_NAME", "TAPSTREAM_SDK_SECRET", config);
			}
		}
		
		// Update is called once per frame
		void Update () {
				
		}
}
