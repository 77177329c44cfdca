// Stand-in for the Unity engine (UnityEngine), which can't be had here: objects, components and game objects,
// with only the members the game's scripts call. Host.cs runs them frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int nextInstanceId;
		private readonly int instanceId = ++nextInstanceId;
		internal bool destroyed;

		public string name { get; set; }

		public int GetInstanceID()
		{
			return instanceId;
		}

		// Unity's rule: a destroyed object equals null and is false.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object lhs, Object rhs)
		{
			bool lhsAlive = lhs, rhsAlive = rhs;
			if (!lhsAlive || !rhsAlive)
				return lhsAlive == rhsAlive;
			return ReferenceEquals(lhs, rhs);
		}

		public static bool operator !=(Object lhs, Object rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && !this;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		/// <summary>
		/// Gives only the name, whereas Unity's Object.ToString adds the type in parentheses after
		/// it.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		// Destroyed at the end of the frame; harmless on one already destroyed.
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.destroyAtEndOfFrame(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target is Component component ? component.gameObject : target as GameObject;
			if (gameObject)
				gameObject.keptOnLoad = true;
		}

		/// <summary>
		/// The rotation argument is ignored here, so the copy keeps the source's euler angles,
		/// whereas Unity gives the clone the rotation passed in. Only a GameObject can be copied,
		/// and only the public instance fields of its components are copied, not Unity's private
		/// serialized fields.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.layer = source.layer;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.position = position;
			Host.build(() =>
			{
				foreach (Component component in source.components.Where(c => !(c is Transform)))
				{
					Component added = copy.AddComponent(component.GetType());
					foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						field.SetValue(added, field.GetValue(component));
				}
			});
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.sceneObjects().SelectMany(o => new Object[] { o }.Concat(o.components))
				.Where(o => type.IsInstanceOfType(o)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal readonly bool asset;

		public int layer { get; set; }
		public Transform transform { get; private set; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name)
		{
			this.name = name;
			asset = Host.makingAsset;
			transform = (Transform)AddComponent(typeof(Transform));
			Host.register(this);
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (!asset)
				Host.awake(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			return AddComponent(Host.componentType(className));
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c && c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.FirstOrDefault(c => c && c is T);
		}

		public static GameObject Find(string name)
		{
			return Host.sceneObjects().FirstOrDefault(o => o.name == name);
		}

		// Every MonoBehaviour on this GameObject that has the method gets it.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				if (behaviour)
					Host.call(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the method by name after a delay in game time.
		public void Invoke(string methodName, float time)
		{
			Host.invoke(this, methodName, Time.time + time);
		}

		public void CancelInvoke(string methodName)
		{
			Host.cancelInvoke(this, methodName);
		}
	}

	// No hierarchy here: local values are the world values.
	public class Transform : Component
	{
		private Vector3 mEulerAngles;

		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public Vector3 eulerAngles
		{
			get { return mEulerAngles; }
			set { mEulerAngles = new Vector3(wrap(value.x), wrap(value.y), wrap(value.z)); }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		private static float wrap(float angle)
		{
			return angle - 360f * (float)Math.Floor(angle / 360f);
		}
	}
}
