// Stand-in for the Unity engine (UnityEngine), which can't be had here: GUI elements, animations, sounds,
// materials, cameras and Resources, with only the members the game's scripts call. Nothing is drawn or heard:
// each keeps the state a renderer or a speaker would use, and the host prints it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}
	}

	// A blank placeholder plays for this stand-in length.
	public class AudioClip : Object
	{
		public float length { get { return 1f; } }
	}

	public class Renderer : Component
	{
		public Material[] materials { get; set; } = new Material[0];
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }
	}

	// On screen at its transform's position (fractions of the screen), plus pixelInset.
	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	// On screen at its transform's position (fractions of the screen) plus pixelOffset, placed by its anchor;
	// a character is half the font size wide, a line the font size high.
	public class GUIText : Behaviour
	{
		public string text { get; set; } = string.Empty;
		public Font font { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public int fontSize { get; set; }
		public Vector2 pixelOffset { get; set; }
		public Color color { get; set; } = Color.white;

		public Rect GetScreenRect()
		{
			string[] lines = (text ?? string.Empty).Split('\n');
			float width = text == string.Empty ? 0 : lines.Max(l => l.Length) * fontSize * 0.5f;
			float height = text == string.Empty ? 0 : lines.Length * fontSize;
			float x = transform.position.x * Screen.width + pixelOffset.x;
			float y = transform.position.y * Screen.height + pixelOffset.y;
			int column = (int)anchor % 3, row = (int)anchor / 3;
			return new Rect(x - width * column / 2f, y - height * (2 - row) / 2f, width, height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	// A clip plays for a short fixed game time.
	public class Animation : Behaviour
	{
		public const float clipLength = 0.25f;

		private string playing;
		private float start;
		private readonly Queue<string> queued = new Queue<string>();

		public void Play(string animation)
		{
			playing = animation;
			start = Time.time;
			queued.Clear();
		}

		public void PlayQueued(string animation)
		{
			advance();
			if (playing == null)
				Play(animation);
			else
				queued.Enqueue(animation);
		}

		public bool IsPlaying(string name)
		{
			advance();
			return playing == name;
		}

		private void advance()
		{
			while (playing != null && Time.time >= start + clipLength)
			{
				start += clipLength;
				playing = queued.Count > 0 ? queued.Dequeue() : null;
			}
		}
	}

	// Plays its clip for the clip's stand-in length.
	public class AudioSource : Behaviour
	{
		private float start;
		private float pausedTime;
		private bool playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float time { get { return playing ? Time.time - start : pausedTime; } }
		public bool isPlaying { get { return playing && clip != null && time < clip.length; } }

		public void Play()
		{
			start = Time.time;
			playing = true;
		}

		public void Pause()
		{
			pausedTime = time;
			playing = false;
		}
	}

	// Sounds, textures, fonts and materials are blank placeholders named by their path; prefabs come from the host.
	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (prefabs.TryGetValue(path, out GameObject prefab))
				return prefab;
			if (!loaded.TryGetValue(path, out Object asset))
			{
				string folder = path.Split('/')[0];
				asset = folder == "Sounds" ? new AudioClip() : folder == "Fonts" ? new Font() : folder == "Materials" ? new Material() : (Object)new Texture();
				asset.name = path;
				loaded[path] = asset;
			}
			return asset;
		}

		public static Object Load(string path, System.Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		internal static void reset()
		{
			loaded.Clear();
		}
	}
}
