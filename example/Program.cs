/*
 * Stands in for a Unity scene: it creates each GameObject and sets the fields the editor would,
 * with AddComponent running Awake and SendMessage running Start. It then feeds two saved service
 * replies to the skills panel and prints what the bars, the music source, the mixer and the
 * animation event end up as. Fields must be set between AddComponent and Start, since Start is run
 * by hand only afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds in code what the scene would hold, runs Awake and Start, and
/// delivers the button and animation events.
/// Usage: Example skills-reply.xml best-skills-reply.xml
/// </summary>
public static class Program
{
	public static void Main(string[] _args)
	{
		// La escena: AddComponent runs each Awake.
		new GameObject("GlobalScenaryData").AddComponent<GlobalScenaryData>();

		GameObject _statistics = new GameObject("SkillsStatistics");
		CSkillsStatisticsResume _resume = _statistics.AddComponent<CSkillsStatisticsResume>();
		_resume._habilidadesPanel = new GameObject("HabilidadesPanel");
		_resume._loadingPanel = new GameObject("LoadingPanel");
		// Seven bars and seven labels, one per skill: index i shows skill id i + 1.
		_resume._barras = new RectTransform[7];
		_resume._skillsName = new Text[7];
		for (int i = 0; i < 7; i++)
		{
			// Adding a RectTransform replaces the plain Transform that every new GameObject starts
			// with, so the bar's localScale lives on this component.
			_resume._barras[i] = new GameObject("Barra" + (i + 1)).AddComponent<RectTransform>();
			_resume._skillsName[i] = new GameObject("SkillName" + (i + 1)).AddComponent<Text>();
		}

		CLocalAuthentication _controller = new GameObject("LocalAuthentication").AddComponent<CLocalAuthentication>();
		_controller._panel = new GameObject("AuthenticationPanel").AddComponent<RectTransform>();

		GameObject _audio = new GameObject("AudioManager");
		CAudioManager _audioManager = _audio.AddComponent<CAudioManager>();
		_audioManager._masterMixer = new AudioMixer { name = "Master" };
		_audioManager._musicMixer = new AudioMixerGroup { name = "Music" };
		_audioManager._fxMixer = new AudioMixerGroup { name = "Fx" };
		// A clip's length is samples over frequency: 44100 * 60 / 44100 gives a 60 second track,
		// and 11025 / 44100 gives a 0.25 second click.
		_audioManager._musicList = new AudioSerial[] { new AudioSerial { hash = "Ambiente", clip = AudioClip.Create("Ambiente", 44100 * 60, 2, 44100, false) } };
		_audioManager._sfxList = new AudioSerial[] { new AudioSerial { hash = "Button2", clip = AudioClip.Create("Button2", 11025, 1, 44100, false) } };
		// A private [SerializeField] is set by the scene loading, as here.
		typeof(CAudioManager).GetField("_playSongOfAwake", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_audioManager, true);

		CBallImageCentering _ball = new GameObject("BallImage").AddComponent<CBallImageCentering>();
		_ball._animationCode = "BallCentered";

		_statistics.SendMessage("Start");
		_audio.SendMessage("Start");

		// Las respuestas del servicio web.
		GlobalScenaryData.Inst._skillsData = XMLRequestResponsesParser.XMLGetSkillsDataParse(File.ReadAllText(_args[0]));
		// The best-skills parse yields scores indexed by skill id, with -1 for ids the reply
		// lacks; the panel pairs them with the catalogue stored just above.
		CSkillsStatisticsResume.Inst.ActualizarPanel(XMLRequestResponsesParser.XMLGetBestSkillResultsParse(File.ReadAllText(_args[1])));
		CSkillsStatisticsResume.Inst.TurnOnPanel(_controller);

		Console.WriteLine();
		for (int i = 0; i < 7; i++)
			Console.WriteLine("Bar " + _resume._skillsName[i].text + ": " + _resume._barras[i].localScale.x);

		// Find returns the newest live GameObject of that name; if Start made no music source,
		// Find gives null and GetComponent throws NullReferenceException.
		AudioSource _music = GameObject.Find("Music Source").GetComponent<AudioSource>();
		Console.WriteLine("Music: " + _music.clip.name + (_music.isPlaying ? " playing" : " stopped") + (_music.loop ? ", looping" : ""));

		// Los botones de música y efectos.
		_audioManager.MusicControl();
		// Each control press plays the Button2 click and toggles its mixer level, so after one
		// press each, musicVol and fxVol read back at -80 dB.
		_audioManager.SfxControl();
		_audioManager._masterMixer.GetFloat("musicVol", out float _musicVol);
		_audioManager._masterMixer.GetFloat("fxVol", out float _fxVol);
		Console.WriteLine("Effect: Button2 " + (GameObject.Find("Button2").GetComponent<AudioSource>().isPlaying ? "playing" : "stopped"));
		Console.WriteLine("Mixer: musicVol " + _musicVol + " dB, fxVol " + _fxVol + " dB");

		// El evento de fin de animación.
		CDelegates.OnAnimationEnd += _code => Console.WriteLine("Animation end: " + _code);
		// The listener is added only now; because OnAnimationEnd starts with an empty delegate,
		// calling EndAnimation earlier would not throw.
		_ball.EndAnimation();
	}
}
