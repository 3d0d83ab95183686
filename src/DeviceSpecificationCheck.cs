using UnityEngine;

public class DeviceSpecificationCheck : MonoBehaviour 
{

	int memorySize;//fixed memory size for the desification of device and graphics

	// Use this for initialization
	void Start () {


		//to do all this only one time 
		if(!StaticVariables.onlyOnce)
		{

			memorySize = 1024;//fixed

			StaticVariables.SystemMemorySize = SystemInfo.systemMemorySize;
			StaticVariables.videoGraphicsMemorySize = SystemInfo.graphicsMemorySize;
			StaticVariables.supportShadows = SystemInfo.supportsShadows;


			//for desidcing device and shadows
			if(StaticVariables.SystemMemorySize<=memorySize)
			{
				QualitySettings.SetQualityLevel(0,true);
			}
			else{
				QualitySettings.SetQualityLevel(1,true);
			}

			StaticVariables.onlyOnce = true;//once checked 
		}
	}
}
