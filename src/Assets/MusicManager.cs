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
		IEnumerator enumerator = default(IEnumerator);
		try
		{
			enumerator = musicManagerSoundComponent.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object obj = enumerator.Current;
				if (!(obj is AudioSource))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(AudioSource));
				}
				AudioSource val = (AudioSource)obj;
				if (val.clip == _music && !(val.time > 0.1f))
				{
					flag = true;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				IDisposable disposable2 = disposable;
				disposable2.Dispose();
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
			IEnumerator enumerator = default(IEnumerator);
			try
			{
				enumerator = musicManagerSoundComponent.GetEnumerator();
				while (enumerator.MoveNext())
				{
					object obj = enumerator.Current;
					if (!(obj is AudioSource))
					{
						obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(AudioSource));
					}
					AudioSource val = (AudioSource)obj;
					if (!val.isPlaying)
					{
						Destroy(val);
						arrayList.Add(val);
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					IDisposable disposable2 = disposable;
					disposable2.Dispose();
				}
			}
		}
		else
		{
			IEnumerator enumerator2 = default(IEnumerator);
			try
			{
				enumerator2 = musicManagerSoundComponent.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					object obj2 = enumerator2.Current;
					if (!(obj2 is AudioSource))
					{
						obj2 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(AudioSource));
					}
					AudioSource val2 = (AudioSource)obj2;
					val2.Pause();
					Destroy(val2);
					arrayList.Add(val2);
				}
			}
			finally
			{
				IDisposable disposable3 = enumerator2 as IDisposable;
				if (disposable3 != null)
				{
					IDisposable disposable4 = disposable3;
					disposable4.Dispose();
				}
			}
		}
		IEnumerator enumerator3 = default(IEnumerator);
		try
		{
			enumerator3 = arrayList.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				object obj3 = enumerator3.Current;
				if (!(obj3 is AudioSource))
				{
					obj3 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj3, typeof(AudioSource));
				}
				AudioSource val3 = (AudioSource)obj3;
				musicManagerSoundComponent.Remove(val3);
			}
		}
		finally
		{
			IDisposable disposable5 = enumerator3 as IDisposable;
			if (disposable5 != null)
			{
				IDisposable disposable6 = disposable5;
				disposable6.Dispose();
			}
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
