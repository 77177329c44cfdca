/*
 * Builds each named scene in code. Start resets the host, stores the level layout, registers one
 * cubot prefab per color and loads the first scene; from then on the host calls Build with each
 * scene name it loads. The splash and menu scenes each get one component. Cinematic and level
 * names are recognised by pattern, and every level number is built from the same stored layout.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace CubotExample
{
	// The scenes that the game loads by name, as Unity's scene files would hold them.
	public static class Scenes
	{
		public const string First = "SplashScreen";

		/// <summary>
		/// Start replaces this; the default only holds until then.
		/// </summary>
		public static Layout layout = Layout.Parse(Layout.Default);

		// A fresh engine at the first scene.
		public static void Start(string playerPrefsFile, Layout levelLayout)
		{
			Host.Reset(playerPrefsFile);
			layout = levelLayout;
			// Must be set before LoadScene below, which calls it.
			Host.sceneBuilder = Build;
			foreach (colorType color in new[] { colorType.Blue, colorType.Red, colorType.Green, colorType.Purple })
				Host.AddPrefab("Prefabs/Cubots/Cubot" + color, prefab => addEntity(prefab, entityType.Cubot, entitySubtype.None, color, true, false, false));
			Host.LoadScene(First);
		}

		public static void Build(string name)
		{
			if (name == First)
			{
				GameObject camera = new GameObject("Camera");
				camera.AddComponent<Camera>();
				camera.AddComponent<SplashScreenCinematic>();
				return;
			}
			if (name == "Menus")
			{
				new GameObject("Menus").AddComponent<Menus>();
				return;
			}
			// e.g. "Level_9_Cinematic" matches the first pattern with group 9, and "3_abc_level"
			// matches the second with group 3.
			Match cinematic = Regex.Match(name, @"^Level_(\d+)_Cinematic$");
			Match levelFile = Regex.Match(name, @"^(\d+)_\w+_[Ll]evel$");
			// Checked before the general cinematic pattern, which would also match this name.
			if (name == "Level_1_Cinematic")
				new GameObject("Cinematic").AddComponent<WelcomeCinematic>();
			else if (cinematic.Success)
			{
				QuotesCinematic quotes = new GameObject("Cinematic").AddComponent<QuotesCinematic>();
				quotes.startLevel = int.Parse(cinematic.Groups[1].Value);
				// 9 / 8 - 1 = 0 and 17 / 8 - 1 = 1 in integer division.
				quotes.quoteNumber = quotes.startLevel / 8 - 1;
			}
			else if (levelFile.Success)
				buildLevel(int.Parse(levelFile.Groups[1].Value));
			else
				Debug.Log("Level '" + name + "' couldn't be loaded");
		}

		private static void buildLevel(int levelNum)
		{
			GameObject game = new GameObject("Game");
			Game gameComponent = game.AddComponent<Game>();
			gameComponent.levelNum = levelNum;
			gameComponent.nbrCubotForWin = layout.nbrCubotForWin;
			Panels panels = game.AddComponent<Panels>();
			panels.panel = layout.panel;
			panels.panelChange = layout.panelChange;
			panels.startPanel = layout.startPanel;
			panels.winPanel = layout.winPanel;

			new GameObject("Stage").AddComponent<Stage>();
			new GameObject("MoveCounter").AddComponent<MoveCounter>();
			GameObject camera = new GameObject("Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<CameraController>();
			camera.transform.eulerAngles = new Vector3(30, 0, 0);

			// Built in layout order, so entities[i] lines up with layout.entities[i] for the
			// driver pass below.
			List<EntityObject> entities = new List<EntityObject>();
			foreach (Layout.Entity entity in layout.entities)
			{
				// Names are the type plus a 1-based index, e.g. Case_3.
				GameObject gameObject = new GameObject(entity.type + "_" + (entities.Count + 1));
				gameObject.transform.position = new Vector3(entity.x, entity.y, entity.z);
				entities.Add(addEntity(gameObject, entity.type, entity.subtype, entity.color, entity.collide, entity.groundable, entity.arrival));
			}
			// A second pass is needed because a driver may come later in the list than the entity
			// it drives; driver n maps to entities[n - 1].
			for (int i = 0; i < entities.Count; i++)
				if (layout.entities[i].driver > 0)
					entities[i].driver = entities[layout.entities[i].driver - 1].gameObject;
		}

		/// <summary>
		/// Returns the component so buildLevel can set drivers once all entities exist.
		/// </summary>
		private static EntityObject addEntity(GameObject gameObject, entityType type, entitySubtype subtype, colorType color, bool collide, bool groundable, bool arrival)
		{
			gameObject.AddComponent<Animation>();
			EntityObject entity = gameObject.AddComponent<EntityObject>();
			entity.type = type;
			entity.subtype = subtype;
			entity.color = color;
			entity.collide = collide;
			entity.groundable = groundable;
			entity.arrival = arrival;
			return entity;
		}
	}
}
