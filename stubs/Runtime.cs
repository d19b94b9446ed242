// Stand-in for the rest of Unity's API that the scripts call (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement):
// time, input, saved settings, scene loading, logging, and the components they use. Nothing is drawn or heard,
// and physics is only the velocity step that Engine.cs takes.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { A, D, S, W, Space, LeftShift, RightShift, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => up.Contains(k);
		/// <summary>
		/// The axis jumps straight to -1, 0 or 1 here, while Unity's keyboard axes ramp toward
		/// their target value.
		/// </summary>
		public static float GetAxis(string axis) => axis == "Horizontal"
			? Key(KeyCode.D, KeyCode.RightArrow) - Key(KeyCode.A, KeyCode.LeftArrow)
			: Key(KeyCode.W, KeyCode.UpArrow) - Key(KeyCode.S, KeyCode.DownArrow);
		static float Key(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1 : 0;
	}

	// kept in memory for the run
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
	}

	public static class Application {
		public static int loadedLevel => Engine.current;
		public static string loadedLevelName => Engine.SceneName(Engine.current);
		public static void LoadLevel(string name) => Engine.next = name;
		public static void LoadLevel(int index) => Engine.next = Engine.SceneName(index);
		/// <summary>
		/// Logs the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		/// <summary>
		/// Unlike the Unity player, this only sets the flag; Engine.Run and the host loop stop when
		/// they see it.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
	}

	public class AsyncOperation {
		internal string scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class HideInInspector : Attribute { }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Quaternion rotation = Quaternion.identity;
		public bool useGravity = true;
		public void MoveRotation(Quaternion rot) => rotation = rot;
	}

	public class Collider : Component { public bool isTrigger; }
	public class Collision { }

	public class Camera : Behaviour {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) => integers[name] = value;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// playOnAwake is never acted on in this stub: isPlaying stays false until Play is called,
		/// unlike Unity, which starts a source that has a clip when it is enabled.
		/// </summary>
		public bool loop, playOnAwake = true;
		bool paused;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; paused = false; }
		public void Stop() => isPlaying = paused = false;
		public void Pause() { paused = isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying |= paused; paused = false; }
		public void PlayOneShot(AudioClip c) { }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }

	public class Image : Behaviour {
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static AsyncOperation LoadSceneAsync(string name) => Engine.loading = new AsyncOperation { scene = name };
	}
}
