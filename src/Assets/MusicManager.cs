/*
 * A persistent audio component with two jobs. One AudioSource plays a background loop, and each
 * requested clip gets its own AudioSource. DefaultMusicManager creates the shared GameObject, and
 * playMusic relies on it, so that call must come first. Awake reads the saved on/off flags, and
 * Update does the work each frame: it plays or pauses the loop according to those flags, then
 * destroys finished clip sources.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MusicManager : MonoBehaviour
{
	public MusicManager()
	{
		musicManagerSoundComponent = new ArrayList();
	}

	/// <summary>
	/// The first call creates the object, this component and a second AudioSource kept for the
	/// loop. Later calls return the same instance, and each call marks the object to survive scene
	/// loads.
	/// </summary>
	public static MusicManager DefaultMusicManager()
	{
		if (!defaultMusicManager)
		{
			musicManagerObject = new GameObject("Default Music Manager");
			defaultMusicManager = (MusicManager)musicManagerObject.AddComponent(typeof(MusicManager));
			loopMusicManagerSoundComponent = (AudioSource)musicManagerObject.AddComponent(typeof(AudioSource));
		}
		DontDestroyOnLoad(musicManagerObject);
		return defaultMusicManager;
	}

	public virtual bool getActivateMusic()
	{
		return musicActivate;
	}

	public virtual void setActivateMusic(bool _activateMusic)
	{
		musicActivate = _activateMusic;
	}

	public virtual bool getActivateSound()
	{
		return soundActivate;
	}

	public virtual void setActivateSound(bool _activateSound)
	{
		soundActivate = _activateSound;
	}

	public virtual void playLoop()
	{
		playedLoop = true;
	}

	public virtual void pauseLoop()
	{
		playedLoop = false;
	}

	/// <summary>
	/// If a source with the same clip is still in its first 0.1 s, nothing new starts, so two
	/// requests close together don't layer. Otherwise a new source starts at half volume; Update
	/// destroys it once it stops.
	/// </summary>
	public virtual void playMusic(AudioClip _music)
	{
		bool justStarted = false;
		foreach (AudioSource sound in musicManagerSoundComponent)
		{
			if (sound.clip == _music && !(sound.time > 0.1f))
			{
				justStarted = true;
			}
		}
		if (!justStarted)
		{
			AudioSource newSound = (AudioSource)musicManagerObject.AddComponent(typeof(AudioSource));
			newSound.clip = _music;
			newSound.Play();
			newSound.volume = 0.5f;
			musicManagerSoundComponent.Add(newSound);
		}
	}

	public virtual void Awake()
	{
		loopMusic = Resources.Load("Sounds/Music_Loop_Wisps_Of_Whorls") as AudioClip;
		int musicActivateValue;
		// A missing key counts as enabled, and any stored nonzero value means on.
		if (!PlayerPrefs.HasKey("music_activate"))
		{
			musicActivateValue = 1;
		}
		else
		{
			musicActivateValue = ((PlayerPrefs.GetInt("music_activate") != 0) ? 1 : 0);
		}
		musicActivate = musicActivateValue != 0;
		int soundActivateValue;
		if (!PlayerPrefs.HasKey("sound_activate"))
		{
			soundActivateValue = 1;
		}
		else
		{
			soundActivateValue = ((PlayerPrefs.GetInt("sound_activate") != 0) ? 1 : 0);
		}
		soundActivate = soundActivateValue != 0;
		playedLoop = false;
	}

	public virtual void Update()
	{
		// The loop plays only while it is requested and music is enabled. Otherwise it is paused,
		// not stopped, so resuming continues where it left off.
		if (playedLoop && musicActivate)
		{
			if (!loopMusicManagerSoundComponent.isPlaying)
			{
				loopMusicManagerSoundComponent.clip = loopMusic;
				loopMusicManagerSoundComponent.Play();
			}
		}
		else if (loopMusicManagerSoundComponent.isPlaying)
		{
			loopMusicManagerSoundComponent.Pause();
		}
		// Sources are removed from the list only after the scan, since removing during a foreach
		// would break the enumerator.
		ArrayList removedSounds = new ArrayList();
		if (soundActivate)
		{
			foreach (AudioSource sound in musicManagerSoundComponent)
			{
				if (!sound.isPlaying)
				{
					Destroy(sound);
					removedSounds.Add(sound);
				}
			}
		}
		else
		{
			// With sound disabled, every clip source is dropped, even ones still playing.
			foreach (AudioSource sound in musicManagerSoundComponent)
			{
				sound.Pause();
				Destroy(sound);
				removedSounds.Add(sound);
			}
		}
		foreach (AudioSource sound in removedSounds)
		{
			musicManagerSoundComponent.Remove(sound);
		}
	}

	[NonSerialized]
	private static MusicManager defaultMusicManager;

	[NonSerialized]
	private static GameObject musicManagerObject;

	[NonSerialized]
	private static AudioSource loopMusicManagerSoundComponent;

	protected bool musicActivate;

	protected bool soundActivate;

	protected bool playedLoop;

	protected AudioClip loopMusic;

	protected ArrayList musicManagerSoundComponent;
}
