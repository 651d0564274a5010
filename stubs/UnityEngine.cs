// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours,
// coroutines and invokes, written from how src/ uses them. EngineHost.Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EngineHost;

namespace UnityEngine
{
	/// <summary>
	/// In this object model a destroyed object compares equal to null. Each GameObject keeps its
	/// components in a list whose first entry is its Transform, and StartCoroutine and
	/// InvokeRepeating queue entries on Host's lists, which Host.Frame steps.
	/// </summary>
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID () { return id; }

		internal Object Copy ()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			if (a is null) return b is null || b.destroyed;
			if (b is null) return a.destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return id; }

		/// <summary>
		/// The rotation argument is ignored, unlike Unity, which applies it. Awake is also sent to
		/// every copied component even when the copy is inactive, whereas Unity sends it only once
		/// the object is active.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			clone.transform.position = position;
			clone.transform.localScale = source.transform.localScale;
			var map = new Dictionary<Object, Object> { [source] = clone, [source.transform] = clone.transform };
			foreach (Component c in source.components.Skip(1))
			{
				Component k = (Component)c.Copy();
				k.gameObject = clone;
				if (k is MonoBehaviour m) m.started = false;
				clone.components.Add(k);
				map[c] = k;
			}
			// References to the original object or its components point at the copy's own.
			foreach (Component k in clone.components)
				for (Type t = k.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(Host.Members | System.Reflection.BindingFlags.DeclaredOnly))
						if (f.GetValue(k) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(k, n);
			foreach (Component k in clone.components.ToList()) Host.Send(k, "Awake");
			return (T)(original is GameObject ? clone : map[original]);
		}

		// Takes effect at the end of the current frame.
		public static void Destroy (Object obj) { Host.doomed.Add(obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType (Type type)
		{
			return Host.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;

		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject (string name) : this(name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			components.Add(new Transform { gameObject = this });
			if (inScene) Host.scene.Add(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (inScene) Host.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Hiding an object stops the coroutines of its behaviours, as the engine does.</summary>
		public void SetActive (bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable message is sent when this flag changes.
			activeSelf = value;
			if (!value) Host.routines.RemoveAll(r => r.owner.gameObject == this);
		}

		public static GameObject Find (string name) { return Host.Active().FirstOrDefault(g => g.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public void Translate (Vector3 translation) { position += translation; }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Host.routines.Add(c);
			Host.Advance(c);
			return c;
		}

		public void StopCoroutine (Coroutine routine) { Host.routines.Remove(routine); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public static void print (object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent here never adds the required component, which Unity
		/// adds by itself.
		/// </summary>
		public RequireComponent (Type requiredComponent) { }
	}
}
