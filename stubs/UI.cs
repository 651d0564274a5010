// Stand-in for Unity's UI, events, audio mixer, scene loading and event system (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.Audio, UnityEngine.SceneManagement, UnityEngine.EventSystems):
// data the scripts set and read back; nothing is drawn or played. A click is the host invoking onClick.
using System.Collections.Generic;
using EngineHost;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener (UnityAction call) { calls.Add(call); }
		public void Invoke () { foreach (UnityAction call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount { get; set; } = 1f;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
		public bool interactable { get; set; } = true;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat (string name, float value) { values[name] = value; return true; }
		public bool GetFloat (string name, out float value) { return values.TryGetValue(name, out value); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Takes away the scene's objects but those kept by DontDestroyOnLoad; the host builds the new scene.</summary>
		public static void LoadScene (string sceneName) { Host.LoadScene(sceneName); }
		public static Scene GetActiveScene () { return new Scene { name = Host.activeScene }; }
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>src/ names this namespace only.</summary>
	public class EventSystem : MonoBehaviour { }
}
