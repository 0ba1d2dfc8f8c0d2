// Stand-in for the Unity engine (UnityEngine), not Unity itself: the object model, transforms, time,
// input, PlayerPrefs, resources and the few services that the scripts in src/ call, plainly enough for
// them to run under the console host in example/. Engine at the bottom is the host's side of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Clones the object and its scripts, places it in the scene and wakes it at once.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (var component in source.components)
				copy.Attach(component.Copy());
			copy.transform.position = position;
			Engine.Objects.Add(copy);
			copy.SendMessage("Awake");
			return copy as T;
		}

		public static void Destroy(Object obj)
		{
			Engine.Objects.Remove((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type componentType)
		{
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.Find(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Objects.FindAll(o => o.tag == tag).ToArray();
		}

		/// <summary>Calls the named method, whatever its access, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				try
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>Objects have no parents here, so the local position is the position.</summary>
		public Vector3 localPosition
		{
			get => position;
			set => position = value;
		}
	}

	public class RectTransform : Transform
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>Set by the host for the one frame in which the key is down.</summary>
		public static KeyCode Pressed;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == Pressed;
		}
	}

	/// <summary>Kept in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> Values = new SortedDictionary<string, int>();

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log: " + message);
		public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, Slovak,
		Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		/// <summary>The machine's UI language, English when it is not one of the list.</summary>
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.English;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/PATH.* beside the binaries; null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
		}
	}

	/// <summary>
	/// The host's side of the stand-in: the loaded scene's objects, the scene asked for, the physics
	/// step and work put off to the next frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static string SceneToLoad;
		static List<Action> later = new List<Action>();

		internal static void Later(Action action)
		{
			later.Add(action);
		}

		/// <summary>Runs what was put off in earlier frames.</summary>
		public static void RunLater()
		{
			var now = later;
			later = new List<Action>();
			now.ForEach(action => action());
		}

		/// <summary>Takes out every object that was not kept with DontDestroyOnLoad.</summary>
		public static void Unload()
		{
			Objects.RemoveAll(o => !o.keep);
		}

		/// <summary>A new start of the game: no objects, nobody signed in, time running; the saves stay.</summary>
		public static void Reset()
		{
			Objects.Clear();
			SceneToLoad = null;
			later.Clear();
			Time.timeScale = 1f;
			Input.Pressed = KeyCode.None;
			Social.Reset();
			Purchasing.UnityPurchasing.Reset();
		}

		/// <summary>
		/// A falling body lands on the highest body of the stack within 1 of it on x and on z, 1 above
		/// it; what no body catches, the ground (a collider without a body) catches.
		/// </summary>
		public static void PhysicsStep()
		{
			foreach (var falling in Objects.ToArray())
			{
				var body = falling.GetComponent<Rigidbody>();
				if (body == null || !body.useGravity || body.isKinematic || body.resting || !Objects.Contains(falling))
					continue;
				Vector3 at = falling.transform.position;
				GameObject below = null;
				foreach (var other in Objects)
				{
					var otherBody = other.GetComponent<Rigidbody>();
					Vector3 p = other.transform.position;
					if (other != falling && otherBody != null && (otherBody.isKinematic || otherBody.resting)
						&& Math.Abs(p.x - at.x) <= 1f && Math.Abs(p.z - at.z) <= 1f
						&& (below == null || p.y > below.transform.position.y))
						below = other;
				}
				below = below ?? Objects.Find(o => o.GetComponent<Collider>() != null && o.GetComponent<Rigidbody>() == null);
				falling.transform.position = new Vector3(at.x, below.transform.position.y + 1f, at.z);
				body.resting = true;
				falling.SendMessage("OnCollisionEnter", new Collision(below.GetComponent<Collider>()));
				below.SendMessage("OnCollisionEnter", new Collision(falling.GetComponent<Collider>()));
			}
		}
	}
}
