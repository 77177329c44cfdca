// Stand-in for the Unity engine's player loop, which can't be had here: the host program (Unity's part) drives it.
// Awake when a component is added (after the whole scene when a scene is built), Start before a component's first
// Update, Update once a frame, invokes when due, destroys at the end of the frame, then the level that was asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Object> pendingDestroy = new List<Object>();
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly List<Component> awaiting = new List<Component>();
		private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static int building;
		private static string levelToLoad;
		internal static bool makingAsset;

		// Builds the scene of that name (the host's part: Unity loads scenes from its own files).
		public static Action<string> sceneBuilder;

		public static string scene { get; private set; }
		public static bool quit { get; internal set; }
		public static List<string> openedUrls { get; } = new List<string>();

		// A fresh engine: no objects, time at zero, the player's preferences read from that file.
		public static void Reset(string playerPrefsFile)
		{
			foreach (GameObject gameObject in objects.ToArray())
				destroyNow(gameObject);
			objects.Clear();
			pendingDestroy.Clear();
			invocations.Clear();
			awaiting.Clear();
			building = 0;
			levelToLoad = null;
			scene = null;
			quit = false;
			openedUrls.Clear();
			Time.frameCount = 0;
			Input.set(new Touch[0]);
			Random.reset();
			Resources.reset();
			PlayerPrefs.load(playerPrefsFile);
		}

		public static void LoadScene(string name)
		{
			scene = name;
			build(() => sceneBuilder(name));
		}

		// One frame, with the touches and keys of that frame.
		public static void Frame(Touch[] touches, params KeyCode[] keys)
		{
			Time.frameCount++;
			Input.set(touches, keys);

			List<MonoBehaviour> starting;
			while ((starting = behaviours().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour behaviour in starting)
				{
					behaviour.started = true;
					call(behaviour, "Start", null);
				}

			foreach (MonoBehaviour behaviour in behaviours().Where(b => b.started).ToList())
				if (alive(behaviour))
					call(behaviour, "Update", null);

			foreach (Invocation invocation in invocations.Where(i => i.time <= Time.time).ToList())
			{
				invocations.Remove(invocation);
				if (alive(invocation.target))
					call(invocation.target, invocation.method, null);
			}

			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				destroyNow(obj);
			}

			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				foreach (GameObject gameObject in objects.Where(o => !o.keptOnLoad).ToArray())
					destroyNow(gameObject);
				LoadScene(name);
			}
		}

		// Ends the run as Unity does on quitting: the player's preferences are written.
		public static void Stop()
		{
			PlayerPrefs.Save();
		}

		// A prefab for Resources.Load: a GameObject outside the scene, copied by Instantiate.
		public static void AddPrefab(string path, Action<GameObject> make)
		{
			makingAsset = true;
			try
			{
				GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				make(prefab);
				Resources.prefabs[path] = prefab;
			}
			finally
			{
				makingAsset = false;
			}
		}

		internal static void loadLevel(string name)
		{
			levelToLoad = name;
		}

		internal static void register(GameObject gameObject)
		{
			if (!gameObject.asset)
				objects.Add(gameObject);
		}

		internal static IEnumerable<GameObject> sceneObjects()
		{
			return objects.Where(o => o).ToList();
		}

		internal static void build(Action make)
		{
			building++;
			try
			{
				make();
			}
			finally
			{
				building--;
			}
			if (building == 0)
			{
				List<Component> components = awaiting.ToList();
				awaiting.Clear();
				foreach (Component component in components)
					awake(component);
			}
		}

		internal static void awake(Component component)
		{
			if (building > 0)
				awaiting.Add(component);
			else if (component is MonoBehaviour behaviour && component)
				call(behaviour, "Awake", null);
		}

		internal static void destroyAtEndOfFrame(Object obj)
		{
			if (!pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		internal static void invoke(MonoBehaviour target, string method, float time)
		{
			invocations.Add(new Invocation { target = target, method = method, time = time });
		}

		internal static void cancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => ReferenceEquals(i.target, target) && i.method == method);
		}

		internal static Type componentType(string className)
		{
			if (!componentTypes.TryGetValue(className, out Type type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.FirstOrDefault(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
				if (type == null)
					throw new ArgumentException("No component class named " + className);
				componentTypes[className] = type;
			}
			return type;
		}

		// Calls the most derived method of that name, with the value where it takes one.
		internal static void call(MonoBehaviour target, string methodName, object value)
		{
			if (!methods.TryGetValue((target.GetType(), methodName), out MethodInfo method))
			{
				for (Type type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
						.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				methods[(target.GetType(), methodName)] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private static IEnumerable<MonoBehaviour> behaviours()
		{
			return objects.Where(o => o).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(alive);
		}

		private static bool alive(Component component)
		{
			return component && !pendingDestroy.Contains(component) && !pendingDestroy.Contains(component.gameObject);
		}

		private static void destroyNow(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject gameObject)
			{
				foreach (Component component in gameObject.components.ToArray())
					destroyNow(component);
				gameObject.destroyed = true;
				objects.Remove(gameObject);
			}
			else
			{
				Component component = (Component)obj;
				if (component is MonoBehaviour behaviour)
					call(behaviour, "OnDestroy", null);
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				invocations.RemoveAll(i => ReferenceEquals(i.target, component));
			}
		}
	}
}
