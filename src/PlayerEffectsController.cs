using UnityEngine;

/// <summary>
/// The player's particle effects: wind at speed, the swimming trail, the water splash and the lava
/// after-effect.
/// </summary>
public class PlayerEffectsController : MonoBehaviour
{
	public ParticleSystem windEffect;
	public ParticleSystem runEffect;
	public ParticleSystem waterEffect;
	public ParticleSystem lavaAfterEffect;
	[HideInInspector]
	public bool isOnWater;

	public void playWindEffect() { Play(windEffect); }
	public void stopWindEffect() { windEffect.Stop(); }
	public void playRunEffect() { Play(runEffect); }
	public void stopRunEffect() { runEffect.Stop(); }
	public void playWaterEffect() { Play(waterEffect); }
	public void stopWaterEffect() { waterEffect.Stop(); }
	public void playLavaAfterEffect() { Play(lavaAfterEffect); }

	void Play(ParticleSystem effect)
	{
		if (!effect.isPlaying)
			effect.Play();
	}
}
