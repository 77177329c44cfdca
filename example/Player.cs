using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace CubotExample
{
	// Turns typed commands into touches and keys over the frames:
	//   tap X Y | swipe X1 Y1 X2 Y2 | hold X Y SECONDS | pinch X Y FROM TO | drag X1 Y1 X2 Y2
	//   escape | wait SECONDS | show
	// Screen coordinates are pixels from the lower left corner of a 1280 x 720 screen.
	public class Player
	{
		private const int moveFrames = 8;
		private readonly TextWriter output;

		public Player(TextWriter output)
		{
			this.output = output;
		}

		// Runs one command; false once the game has quit.
		public bool Run(string command)
		{
			string[] words = command.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return !Host.quit;
			float[] n = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
			switch (words[0])
			{
				case "tap":
					gesture(0, t => new[] { new Vector2(n[0], n[1]) });
					break;
				case "swipe":
					gesture(moveFrames, t => new[] { new Vector2(n[0] + (n[2] - n[0]) * t, n[1] + (n[3] - n[1]) * t) });
					break;
				case "hold":
					gesture((int)Math.Round(n[2] / Time.deltaTime), t => new[] { new Vector2(n[0], n[1]) });
					break;
				case "pinch":
					gesture(moveFrames, t => new[] { new Vector2(n[0] - (n[2] + (n[3] - n[2]) * t) / 2, n[1]), new Vector2(n[0] + (n[2] + (n[3] - n[2]) * t) / 2, n[1]) });
					break;
				case "drag":
					gesture(moveFrames, t => new[] { new Vector2(n[0] + (n[2] - n[0]) * t - 50, n[1] + (n[3] - n[1]) * t), new Vector2(n[0] + (n[2] - n[0]) * t + 50, n[1] + (n[3] - n[1]) * t) });
					break;
				case "escape":
					frame(new Touch[0], KeyCode.Escape);
					break;
				case "wait":
					for (int i = 0; i < Math.Round(n[0] / Time.deltaTime) && !Host.quit; i++)
						frame(new Touch[0]);
					break;
				case "show":
					output.Write(Show());
					break;
				default:
					throw new FormatException("unknown command: " + command);
			}
			return !Host.quit;
		}

		// The fingers down, at their positions for each fraction of the way, over 'steps' frames between
		// the touch down and the touch up, then a frame with no finger.
		private void gesture(int steps, Func<float, Vector2[]> fingersAt)
		{
			Vector2[] previous = fingersAt(0);
			for (int i = 0; i <= steps + 1 && !Host.quit; i++)
			{
				Vector2[] fingers = fingersAt(Math.Min(1f, i / (float)Math.Max(1, steps)));
				TouchPhase phase = i == 0 ? TouchPhase.Began : i == steps + 1 ? TouchPhase.Ended : fingers[0] == previous[0] ? TouchPhase.Stationary : TouchPhase.Moved;
				frame(fingers.Select((position, finger) => new Touch { fingerId = finger, position = position, phase = phase }).ToArray());
				previous = fingers;
			}
			if (!Host.quit)
				frame(new Touch[0]);
		}

		private void frame(Touch[] touches, params KeyCode[] keys)
		{
			Host.Frame(touches, keys);
		}

		// The scene, each visible GUI text and texture with its rectangle on the screen, the cubes and cases,
		// the camera, the addresses opened, the clips playing and the move count.
		public string Show()
		{
			StringWriter text = new StringWriter();
			text.WriteLine("scene " + Host.scene);
			foreach (UnityEngine.Object obj in UnityEngine.Object.FindObjectsOfType(typeof(Behaviour)))
			{
				if (obj is GUIText guiText && guiText.color.a > 0 && guiText.text != string.Empty)
					text.WriteLine("text \"" + guiText.text.Replace("\n", "\\n") + "\" " + guiText.GetScreenRect());
				else if (obj is GUITexture guiTexture && guiTexture.color.a > 0 && guiTexture.texture != null)
					text.WriteLine("texture " + guiTexture.texture.name + " " + guiTexture.GetScreenRect());
				else if (obj is EntityObject entityObject)
				{
					Entity entity = entityObject.getEntity();
					EntityCase entityCase = entity as EntityCase;
					text.WriteLine(entity.getType() + " " + (entityCase != null ? entity.getSubtype() + " " : "") + entity.getColor() +
						(entityCase != null && entityCase.getArrival() ? " arrival" : "") + " at " + entity.getPosition());
				}
				else if (obj is CameraController camera)
					text.WriteLine("camera zoom " + camera.transform.localScale.x + " angles " + camera.transform.eulerAngles);
				else if (obj is AudioSource source && source.isPlaying)
					text.WriteLine("clip " + source.clip.name);
				else if (obj is Game game)
					text.WriteLine("moves " + game.getNbrMove());
			}
			foreach (string url in Host.openedUrls)
				text.WriteLine("url " + url);
			return text.ToString();
		}
	}
}
