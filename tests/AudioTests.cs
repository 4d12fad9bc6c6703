/*
 * Exercises the audio manager in the in-memory scene: a helper builds it as the editor would, then
 * the tests check which named sources exist, play, loop and route to which mixer group. They also
 * check how one-shot and looping effects are stopped or remove themselves, and the mute toggles'
 * dB levels. Sources are found by GameObject name, so leftovers in the shared static scene could
 * be picked up by later tests.
 */
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

// The scripts share singletons and one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AudioTests
{
	// What the scene holds for the audio manager; AddComponent runs Awake, SendMessage runs Start.
	static CAudioManager NewAudioManager(bool _playSongOfAwake)
	{
		GameObject _audio = new GameObject("AudioManager");
		CAudioManager _manager = _audio.AddComponent<CAudioManager>();
		_manager._masterMixer = new AudioMixer();
		_manager._musicMixer = new AudioMixerGroup();
		_manager._fxMixer = new AudioMixerGroup();
		// Two tracks and three effects; each track and Button2 last 10 s (441000 / 44100), while
		// Shot and Rain last 0.25 s (11025 / 44100).
		_manager._musicList = new AudioSerial[] {
			new AudioSerial { hash = "Ambiente", clip = AudioClip.Create("Ambiente", 441000, 2, 44100, false) },
			new AudioSerial { hash = "Menu", clip = AudioClip.Create("Menu", 441000, 2, 44100, false) } };
		_manager._sfxList = new AudioSerial[] {
			new AudioSerial { hash = "Button2", clip = AudioClip.Create("Button2", 441000, 1, 44100, false) },
			new AudioSerial { hash = "Shot", clip = AudioClip.Create("Shot", 11025, 1, 44100, false) },
			new AudioSerial { hash = "Rain", clip = AudioClip.Create("Rain", 11025, 1, 44100, false) } };
		typeof(CAudioManager).GetField("_playSongOfAwake", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_manager, _playSongOfAwake);
		_audio.SendMessage("Start");
		return _manager;
	}

	/// <summary>
	/// Gives null when no live GameObject has that name, since destroyed ones leave the scene list
	/// that Find searches.
	/// </summary>
	static AudioSource Playing(string _name)
	{
		return GameObject.Find(_name)?.GetComponent<AudioSource>();
	}

	[Fact]
	public void MusicStartsWithAmbienteLoopingAndReusesOneSource()
	{
		CAudioManager _manager = NewAudioManager(true);
		AudioSource _music = Playing("Music Source");
		Assert.Equal("Ambiente", _music.clip.name);
		Assert.True(_music.loop && _music.isPlaying);
		Assert.Same(_manager._musicMixer, _music.outputAudioMixerGroup);

		_manager.PlayMusic("Menu", false);
		// The test requires the same source object to be reused for the new track rather than a
		// new one being made.
		Assert.Same(_music, Playing("Music Source"));
		Assert.Equal("Menu", _music.clip.name);
		Assert.False(_music.loop);

		_manager.StopMusic();
		Assert.False(_music.isPlaying);
	}

	[Fact]
	public void EffectsStopByHashAndAll()
	{
		CAudioManager _manager = NewAudioManager(false);
		_manager.PlaySFX("Rain", true);
		_manager.PlaySFXSimple("Shot");
		AudioSource _rain = Playing("Rain");
		Assert.True(_rain.isPlaying && _rain.loop);
		Assert.Same(_manager._fxMixer, _rain.outputAudioMixerGroup);
		Assert.False(Playing("Shot").loop);

		_manager.StopSFX("Rain");
		Assert.False(_rain.isPlaying);
		// Stopping destroys the effect's GameObject, not just its playback.
		Assert.Null(Playing("Rain"));

		_manager.PlaySFX("Rain", true);
		_manager.StopAllSFX();
		Assert.Null(Playing("Rain"));
		Assert.Null(Playing("Shot"));
	}

	[Fact]
	public void OneShotEffectRemovesItselfAfterItsClipWhileLoopingStays()
	{
		CAudioManager _manager = NewAudioManager(false);
		// Shot does not loop, so it is destroyed on a timer after its 0.25 s clip, and the 1 s
		// sleep lets that timer fire; Rain loops, so the same wait leaves it playing.
		_manager.PlaySFX("Shot");
		_manager.PlaySFX("Rain", true);
		_manager.PlaySFX("Rain", true);
		Thread.Sleep(1000);
		Assert.Null(Playing("Shot"));
		Assert.True(Playing("Rain").isPlaying);

		// Stopping passes over the effect that has gone, and a second stop reaches the next source.
		_manager.StopSFX("Rain");
		_manager.StopSFX("Rain");
		Assert.Null(Playing("Rain"));

		_manager.PlaySFX("Shot");
		_manager.PlaySFX("Rain", true);
		Thread.Sleep(1000);
		// Shot has already removed itself by now, so StopAllSFX must get past a destroyed source;
		// the second call finds none left.
		_manager.StopAllSFX();
		Assert.Null(Playing("Rain"));
		_manager.StopAllSFX();
	}

	[Fact]
	public void TogglesClickThenMuteAndRestoreTheirLevels()
	{
		CAudioManager _manager = NewAudioManager(false);
		float _value;

		// The first press plays Button2 and mutes to -80 dB; the second restores music to -20 dB,
		// and the effects toggle likewise restores -13 dB.
		_manager.MusicControl();
		Assert.True(Playing("Button2").isPlaying);
		_manager._masterMixer.GetFloat("musicVol", out _value);
		Assert.Equal(-80, _value);
		_manager.MusicControl();
		_manager._masterMixer.GetFloat("musicVol", out _value);
		Assert.Equal(-20, _value);

		_manager.SfxControl();
		_manager._masterMixer.GetFloat("fxVol", out _value);
		Assert.Equal(-80, _value);
		_manager.SfxControl();
		_manager._masterMixer.GetFloat("fxVol", out _value);
		Assert.Equal(-13, _value);
		// Clears the Button2 click so that a later test's Find does not meet it.
		_manager.StopAllSFX();
	}
}
