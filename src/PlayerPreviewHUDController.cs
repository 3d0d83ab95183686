/*
 * Hides the survival-mode label on wake unless the current mode is survival mode.
 */
using UnityEngine;

public class PlayerPreviewHUDController : MonoBehaviour {
	
		public UnityEngine.UI.Text survivalModeText;
	
	
	void Awake(){
		if (!Variables.currentModeType.Equals (Variables.ModeType.SurvivalMode)) 
		{
			survivalModeText.enabled = false;
		}
	}
}
