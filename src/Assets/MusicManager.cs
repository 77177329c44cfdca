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

	public virtual void playMusic(AudioClip _music)
	{
		bool flag = false;
		foreach (AudioSource sound in musicManagerSoundComponent)
		{
			if (sound.clip == _music && !(sound.time > 0.1f))
			{
				flag = true;
			}
		}
		if (!flag)
		{
			AudioSource val2 = (AudioSource)musicManagerObject.AddComponent(typeof(AudioSource));
			val2.clip = _music;
			val2.Play();
			val2.volume = 0.5f;
			musicManagerSoundComponent.Add(val2);
		}
	}

	public virtual void Awake()
	{
		loopMusic = Resources.Load("Sounds/Music_Loop_Wisps_Of_Whorls") as AudioClip;
		int num;
		if (!PlayerPrefs.HasKey("music_activate"))
		{
			num = 1;
		}
		else
		{
			num = ((PlayerPrefs.GetInt("music_activate") != 0) ? 1 : 0);
		}
		musicActivate = (byte)num != 0;
		int num2;
		if (!PlayerPrefs.HasKey("sound_activate"))
		{
			num2 = 1;
		}
		else
		{
			num2 = ((PlayerPrefs.GetInt("sound_activate") != 0) ? 1 : 0);
		}
		soundActivate = (byte)num2 != 0;
		playedLoop = false;
	}

	public virtual void Update()
	{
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
		ArrayList arrayList = new ArrayList();
		if (soundActivate)
		{
			foreach (AudioSource sound in musicManagerSoundComponent)
			{
				if (!sound.isPlaying)
				{
					Destroy(sound);
					arrayList.Add(sound);
				}
			}
		}
		else
		{
			foreach (AudioSource sound in musicManagerSoundComponent)
			{
				sound.Pause();
				Destroy(sound);
				arrayList.Add(sound);
			}
		}
		foreach (AudioSource sound in arrayList)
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
