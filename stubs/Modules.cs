// Stand-in for the Unity engine's modules that src/ calls (UnityEngine): time, input, screen and
// camera, logging, application paths, JSON, 2D physics data and the renderers' data. Nothing is
// simulated or drawn; EngineHost.Host sets the input, frames and contacts.
using System;
using System.IO;
using System.Text.Json;
using EngineHost;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool mouseUp;
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static Touch GetTouch (int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
	}

	public class Camera
	{
		public static Camera main { get; } = new Camera();

		/// <summary>The screen's width spans the 10 world units of the field.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float scale = 10f / Screen.width;
			return new Vector3(position.x * scale, position.y * scale, position.z);
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError (object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");

		/// <summary>A per-user folder; the host and the tests may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(path); return path; }
			set { path = value; }
		}

		public static void Quit () { Host.quitRequested = true; }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), fields); }

		/// <summary>Text that does not parse throws ArgumentException.</summary>
		public static T FromJson<T> (string json)
		{
			try
			{
				return JsonSerializer.Deserialize<T>(json, fields);
			}
			catch (JsonException e)
			{
				throw new ArgumentException(e.Message, e);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
	}

	public struct Bounds
	{
		public Vector3 size { get; internal set; }
	}

	public class Collider2D : Behaviour
	{
		/// <summary>Set by the host, as the collider's shape would give it.</summary>
		public Vector2 size = new Vector2(1f, 1f);
		public Bounds bounds { get { return new Bounds { size = size }; } }
	}

	public class Collision2D
	{
		internal Collision2D (GameObject other) { gameObject = other; }

		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider { get { return gameObject.GetComponent<Collider2D>(); } }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class ParticleSystem : Component
	{
		float size = 1f;
		public MainModule main { get { return new MainModule(this); } }

		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule (ParticleSystem system) { this.system = system; }
			public float startSize { get { return system.size; } set { system.size = value; } }
		}
	}

	public class ParticleSystemRenderer : Component
	{
		public float lengthScale { get; set; } = 2f;
	}
}
