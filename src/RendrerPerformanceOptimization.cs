/*
 * Enables the animator in the parent chain while this renderer is seen by any camera and disables
 * it when unseen; becoming visible also re-enables the renderer.
 */
using UnityEngine;

public class RendrerPerformanceOptimization : MonoBehaviour 
{
	private MeshRenderer meshRendrer;
	private SkinnedMeshRenderer skinMeshRendrer;
	private Animator anim;

	// Use this for initialization
	void Awake () 
	{
		// A plain MeshRenderer takes precedence, and the skinned one is cached only when no
		// MeshRenderer exists.
		if(GetComponent<MeshRenderer>() != null)
		{
			meshRendrer = GetComponent<MeshRenderer>();
		}
		else if(GetComponent<SkinnedMeshRenderer>() != null)
		{
			skinMeshRendrer = GetComponent<SkinnedMeshRenderer>();
		}

		if(GetComponentInParent<Animator>() != null){
			anim = GetComponentInParent<Animator>();
		}
	}
	
	void OnBecameVisible()
	{
		if(meshRendrer != null)
		{
			meshRendrer.enabled = true;
		}
		else if(skinMeshRendrer != null){
			skinMeshRendrer.enabled = true;
		}

		if(anim!=null){
			anim.enabled = true;
		}
	}

	/// <summary>
	/// The renderer stays enabled, because a disabled renderer gets no OnBecameVisible.
	/// </summary>
	void OnBecameInvisible()
	{
		if(anim!=null){
			anim.enabled = false;
		}
	}
}
