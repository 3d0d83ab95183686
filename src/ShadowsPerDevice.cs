/*
 * In Awake, sets shadow casting, receiving and light shadows for inspector-listed objects from the
 * device values in StaticVariables. Shadows are off when the device lacks support or reports under
 * 1000 MB of memory, otherwise on with hard light shadows. If the device check has not yet run,
 * the defaults of false and 0 turn shadows off.
 */
using UnityEngine;

public class ShadowsPerDevice : MonoBehaviour 
{
	//casting shadows
	public MeshRenderer[] ObjectsCastingShadows;
	//reciveing shadows 
	public MeshRenderer[] ObjectsReciveingShadows;

	public Light[] Lights;

	int CastShadowsLength;
	int ReciveShadowsLength;
	int LightsLength;

	// Use this for initialization
	void Awake () 
	{
		CastShadowsLength = ObjectsCastingShadows.Length;
		ReciveShadowsLength = ObjectsReciveingShadows.Length;
		LightsLength = Lights.Length;
		// Either failing test disables shadows: a device with shadow support but 512 MB of memory
		// still gets them turned off.
		if(StaticVariables.supportShadows == false || StaticVariables.SystemMemorySize < 1000)
		{
			DisableShadows();
		}
		else if(StaticVariables.supportShadows == true || StaticVariables.SystemMemorySize >= 1000)
		{
			EnableShadows();	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void DisableShadows()
	{
		for(int i=0; i<CastShadowsLength; i++)
		{
			ObjectsCastingShadows[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}

		for(int j=0; j<ReciveShadowsLength; j++)
		{
			ObjectsReciveingShadows[j].receiveShadows = false;
		}

		for(int k=0; k<LightsLength; k++)
		{
			Lights[k].shadows = LightShadows.None;
		}
	}

	void EnableShadows()
	{
		for(int i=0; i<CastShadowsLength; i++)
		{
			ObjectsCastingShadows[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		}
		
		for(int j=0; j<ReciveShadowsLength; j++)
		{
			ObjectsReciveingShadows[j].receiveShadows = true;
		}
		
		for(int k=0; k<LightsLength; k++)
		{
			Lights[k].shadows = LightShadows.Hard;
		}
	}
}
