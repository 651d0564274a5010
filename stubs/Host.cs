// Stand-in for what the Unity player loop, physics and editor do for the scripts: runs frames,
// delivers contacts and mouse drags, sets the input, makes prefabs and clears the scene. It is the
// host's side, not engine API; the example and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineHost
{
	public static class Host
	{
		public const float step = 0.02f;
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;
		internal static string activeScene = "";
		public static bool quitRequested { get; internal set; }

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		internal static IEnumerable<GameObject> Active ()
		{
			return scene.Where(g => g.activeSelf).ToList();
		}

		static bool Runs (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed;
		}

		/// <summary>An object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab (string name) { return new GameObject(name, false); }

		/// <summary>One frame: Start where due, FixedUpdate, Update, due coroutines and invokes, then the frame's destroys.</summary>
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in live)
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			foreach (var b in live) if (Runs(b)) Send(b, "FixedUpdate");
			foreach (var b in live) if (Runs(b)) Send(b, "Update");
			foreach (var c in routines.ToList())
				if (c.frame < frameCount && Time.time >= c.wakeAt && routines.Contains(c)) Advance(c);
			foreach (var i in invokes.ToList())
				while (invokes.Contains(i) && Time.time >= i.next)
				{
					i.next += i.rate;
					Send(i.owner, i.method);
				}
			Input.mouseUp = false;
			foreach (var o in doomed.ToList()) Kill(o);
			doomed.Clear();
		}

		public static void Frames (int count)
		{
			for (int n = 0; n < count; n++) Frame();
		}

		/// <summary>Runs frames for the given seconds of unscaled time.</summary>
		public static void Run (float seconds) { Frames((int)Math.Ceiling(seconds / step)); }

		/// <summary>A contact between two objects: OnCollisionEnter2D on both sides.</summary>
		public static void Contact (GameObject a, GameObject b)
		{
			SendAll(a, "OnCollisionEnter2D", new Collision2D(b));
			SendAll(b, "OnCollisionEnter2D", new Collision2D(a));
		}

		public static void MouseDrag (GameObject target) { SendAll(target, "OnMouseDrag"); }

		public static void ReleaseMouse () { Input.mouseUp = true; }

		public static void SetMouse (Vector3 position) { Input.mousePosition = position; }

		public static void SetTouches (params Touch[] touches) { Input.touches = touches; }

		/// <summary>Takes every object away, kept ones too, and sets time and input back.</summary>
		public static void Reset ()
		{
			foreach (var g in scene.ToList()) Kill(g);
			doomed.Clear();
			routines.Clear();
			invokes.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.mouseUp = false;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.touches = new Touch[0];
			activeScene = "";
			quitRequested = false;
		}

		internal static void LoadScene (string name)
		{
			foreach (var g in scene.Where(g => !g.kept).ToList()) Kill(g);
			activeScene = name;
		}

		static void Kill (Object o)
		{
			if (o is GameObject g)
			{
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
				scene.Remove(g);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static void Advance (Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeSelf) { routines.Remove(c); return; }
			try
			{
				if (!c.routine.MoveNext()) { routines.Remove(c); return; }
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				routines.Remove(c);
				return;
			}
			c.frame = frameCount;
			c.wakeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		static void SendAll (GameObject g, string message, params object[] args)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		/// <summary>Calls the named message whatever its access; an exception is logged and the frame goes on.</summary>
		internal static void Send (Component target, string message, params object[] args)
		{
			if (!(target is MonoBehaviour)) return;
			var key = (target.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(Members | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				messages[key] = method;
			}
			try
			{
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}
}
