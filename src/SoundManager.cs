using UnityEngine;

/// <summary>
/// Plays the game's sounds: one source for effects, one for the music and one loop each for running,
/// fast running and walking. Clips are looked up by name under Resources/Sounds.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	AudioSource effectSource;
	AudioSource musicSource;
	AudioSource runSource;
	AudioSource fastRunSource;
	AudioSource walkSource;

	public override void Awake()
	{
		base.Awake();
		effectSource = gameObject.AddComponent<AudioSource>();
		musicSource = NewLoop();
		runSource = NewLoop();
		fastRunSource = NewLoop();
		walkSource = NewLoop();
		runSource.clip = Clip(GameManager.SoundState.PLAYERRUNSOUND.ToString());
		fastRunSource.clip = Clip("PLAYERFASTRUNSOUND");
		walkSource.clip = Clip("PLAYERWALKSOUND");
	}

	AudioSource NewLoop()
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.loop = true;
		return source;
	}

	AudioClip Clip(string name)
	{
		return Resources.Load<AudioClip>("Sounds/" + name);
	}

	/// <summary>Plays the clip of GameManager's current sound state, unless sound is off.</summary>
	public void PlaySound()
	{
		GameManager.SoundState state = SingeltonBase<GameManager>.Instance.GetSoundState();
		if (!UserPrefs.isSound || state == GameManager.SoundState.NONE)
			return;
		effectSource.clip = Clip(state.ToString());
		effectSource.Play();
	}

	/// <summary>Switches the music to the menu or gameplay track; it plays only while music is on.</summary>
	public void setGameLevelSounds(GameManager.SoundState state)
	{
		musicSource.clip = Clip(state.ToString());
		if (UserPrefs.isMusic)
			musicSource.Play();
	}

	void PlayLoop(AudioSource source)
	{
		if (UserPrefs.isSound && !source.isPlaying)
			source.Play();
	}

	public void playRunSound() { PlayLoop(runSource); }
	public void stopRunSound() { runSource.Stop(); }
	public void playFastRunSound() { PlayLoop(fastRunSource); }
	public void stopFastRunSound() { fastRunSource.Stop(); }
	public void playWalkSound() { PlayLoop(walkSource); }
	public void stopWalkSound() { walkSource.Stop(); }

	public void MuteSound() { SetSoundMute(true); }
	public void UnMuteSound() { SetSoundMute(false); }

	void SetSoundMute(bool mute)
	{
		effectSource.mute = mute;
		runSource.mute = mute;
		fastRunSource.mute = mute;
		walkSource.mute = mute;
	}

	public void MuteMusic() { musicSource.mute = true; }

	public void UnMuteMusic()
	{
		musicSource.mute = false;
		if (!musicSource.isPlaying)
			musicSource.Play();
	}

	/// <summary>Silences the music and the running loops; effects go on.</summary>
	public void muteMusicExceptEffectSource()
	{
		musicSource.mute = true;
		runSource.mute = true;
		fastRunSource.mute = true;
		walkSource.mute = true;
	}
}
