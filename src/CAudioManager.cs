using UnityEngine;
using System.Collections.Generic; // Para utilizar las ListS
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.Events;

/// <summary>
/// Asocia un identificador con un clip de audio.
/// </summary>
[System.Serializable]//así se ve en el editor
public class AudioSerial
{
	public string hash;
	public AudioClip clip;
}

/// <summary>
/// CLASE: Render de audio
/// </summary>
public class CAudioManager : MonoBehaviour
{
	#region varibles

	/// <summary>
	/// The last instance to run Awake becomes the shared one.
	/// </summary>
	public static CAudioManager Inst;

	public AudioSerial[] _musicList;
	public AudioSerial[] _sfxList;
	private List<AudioSource> _SFXsources;
	private AudioSource _musicSource;
	
	public AudioMixerGroup _musicMixer; //AudioMixerGroup de músicas
	public AudioMixerGroup _fxMixer; //AudioMixerGroup de Fx
	public AudioMixer _masterMixer; //Para poder acceder a loq ue me permite meterle mano

	//INTERFAZ
	private bool _music;
	private bool _fx;

	[SerializeField]
	private bool _playSongOfAwake;

	#endregion

	#region Basicas

	void Awake()
	{
		_music = true;
		_fx = true;
		Inst = this;
		_SFXsources = new List<AudioSource>();
	}
	
	void Start () {
		// Looks up the music entry whose hash is "Ambiente". If none matches, the source plays
		// with no clip.
		if( _playSongOfAwake ) PlayMusic("Ambiente");
	}
	
	#endregion

	/// <summary>
	/// Created lazily on first PlayMusic and reused, so only one music track plays at a time.
	/// </summary>
	void MakeMusicSource()
	{
		GameObject child = new GameObject("Music Source"); //creo un gameObj hijo
		_musicSource = child.AddComponent< AudioSource >(); //le añade un componente AudioSource
		_musicSource.GetComponent<AudioSource>().outputAudioMixerGroup = _musicMixer; //le añade el mixer de Música
	}
	
	/// <summary>
	/// Returns the first entry with a matching hash, or null if there is none.
	/// </summary>
	AudioClip GetMusicClip( string hash )
	{
		for( int i = 0; i < _musicList.Length; i ++ ) //Recorre la lista de clips
		{
			if( _musicList[ i ].hash == hash ) //Si coincide la posición, pone el clip 
				return _musicList[ i ].clip;
		}
		return null;
	}

	AudioClip GetSFXClip(string hash)
	{
		for (int i = 0; i < _sfxList.Length; i++) //Recorre la lista de clips
		{
			if (_sfxList[i].hash == hash) //Si coincide la posición, pone el clip 
				return _sfxList[i].clip;
		}
		return null;
	}

	public void PlayMusic( string hash, bool loops = true, Vector3 pos = new Vector3() )
	{
		if( _musicSource == null ) MakeMusicSource();

		_musicSource.clip = GetMusicClip( hash );

		_musicSource.loop = loops;
		_musicSource.transform.position = pos;

		_musicSource.Play();
	}

	public void StopMusic()
	{
		_musicSource.Stop();
	}

	public void PlaySFX(string hash, bool loops = false, Vector3 pos = new Vector3())
	{
		// The GameObject is named after the hash so StopSFX can find it by name.
		GameObject child = new GameObject(hash);
		AudioSource _sourceSFX = child.AddComponent<AudioSource>();
		_sourceSFX.GetComponent<AudioSource>().outputAudioMixerGroup = _fxMixer;

		_sourceSFX.clip = GetSFXClip(hash);

		_sourceSFX.loop = loops;
		_sourceSFX.transform.position = pos;

		_sourceSFX.Play();

		_SFXsources.RemoveAll(s => s == null); // one-shot effects that have already gone
		_SFXsources.Add(_sourceSFX);

		// A one-shot effect removes itself once its clip length has elapsed. Looping effects
		// persist until StopSFX or StopAllSFX is called.
		if ( !loops && _sourceSFX != null)
			Destroy(_sourceSFX.gameObject, _sourceSFX.clip == null ? 0 : _sourceSFX.clip.length);
		
	}
	
	public void PlaySFXSimple(string hash)
	{
		PlaySFX(hash);
	}

	public void StopSFX( string hash )
	{
		// Stops only the first source with that name.
		for( int i = 0; i < _SFXsources.Count; i ++ )
		{
			if( _SFXsources[ i ] != null && _SFXsources[ i ].name == hash )
			{
				_SFXsources[ i ].Stop();
				Destroy( _SFXsources[ i ].gameObject );
				_SFXsources.RemoveAt( i );
				break;
			}
		}
	}

	public void StopAllSFX()
	{
		for (int i = 0; i < _SFXsources.Count; i++)
		{
			if (_SFXsources[i] != null) Destroy(_SFXsources[i].gameObject);
		}
		_SFXsources.Clear();
	}

	public void MusicControl()
	{
		// The click sound plays before the toggle, so it is heard even when muting.
		Inst.PlaySFX("Button2");
		if (_music == true)
		{
			_music = false;
			// -80 dB is the mixer floor and acts as mute. Unmuting restores -20 dB, not whatever
			// level was set before.
			_masterMixer.SetFloat("musicVol", -80);
		}
		else
		{
			_music = true;
			_masterMixer.SetFloat("musicVol", -20);
		}
	}

	public void SfxControl()
	{
		Inst.PlaySFX("Button2");
		if (_fx == true)
		{
			_fx = false;
			_masterMixer.SetFloat("fxVol", -80);
		}
		else
		{
			_fx = true;
			// Effects unmute to -13 dB.
			_masterMixer.SetFloat("fxVol", -13);
		}
	}

}
