// Stand-in for the Unity engine: the members the game calls, and Engine.Frame, one frame of the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.SocialPlatforms {
	public class LocalUser {
		public bool authenticated;

		public void Authenticate(Action<bool> callback) {
			authenticated = Social.signIn?.Invoke() == true;
			Debug.Log("Sign-in " + authenticated);
			callback(authenticated);
		}
	}
}

namespace UnityEngine {
	using SocialPlatforms;

	public static class Engine {
		public static List<Component> all = new(), fresh = new();
		static List<IEnumerator> routines = new();
		public static event Action tick;

		// Awake then Start of new components, Update, tick (tweens), then coroutines
		public static void Frame() {
			// In this stub every frame lasts exactly 1/60 s, while Unity measures the real frame
			// time.
			Time.unscaledDeltaTime = 1 / 60f;
			var n = fresh.ToArray();
			fresh.Clear();
			foreach (var c in n) Call(c, "Awake");
			foreach (var c in n) Call(c, "Start");
			foreach (var c in all.Except(fresh).ToArray()) Call(c, "Update");
			tick?.Invoke();
			foreach (var r in routines.ToArray()) {
				if (!r.MoveNext()) routines.Remove(r);
			}
		}

		public static void Run(IEnumerator r) {
			if (r.MoveNext()) routines.Add(r);
		}

		public static void Call(object o, string method, params object[] args) {
			o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, args);
		}

		// A fresh install: no objects, prefs or sign-in
		public static void Reset() {
			all.Clear();
			fresh.Clear();
			routines.Clear();
			PlayerPrefs.DeleteAll();
			Social.localUser = new();
			Social.boards.Clear();
		}
	}

	public class Object {
		public string name;

		public static implicit operator bool(Object o) => o != null;

		public static T FindObjectOfType<T>() where T : Object => Engine.all.OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object {
		public Transform transform;
		public List<Component> parts = new();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		// Awake and Start wait for the next frame
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this, name = name };
			parts.Add(c);
			Engine.all.Add(c);
			// Unity calls Awake during AddComponent, before it returns; this stub waits for the
			// next Frame.
			Engine.fresh.Add(c);
			return c;
		}

		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// A message that no component handles is dropped silently here, whereas Unity reports an
		/// error by default.
		/// </summary>
		public void SendMessage(string method, object value) {
			foreach (var c in gameObject.parts) Engine.Call(c, method, value);
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Transform parent;
		public Quaternion rotation;
	}

	public struct Quaternion {
		Vector3 e;

		public Quaternion(Vector3 euler) {
			e = euler;
		}

		/// <summary>
		/// Only z is wrapped into 0–360, so −90 reads as 270, while x and y come back as stored;
		/// Unity's eulerAngles wraps all three.
		/// </summary>
		public Vector3 eulerAngles => new Vector3(e.x, e.y, (e.z % 360 + 360) % 360);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;
		public static Vector3 operator *(float k, Vector3 a) => new Vector3(k * a.x, k * a.y, k * a.z);
	}

	public class Collider : Component {
		public bool enabled;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Debug.Log("Sound " + clip.name);
	}

	public class Camera : Component {
		public static Camera main => FindObjectOfType<Camera>();
	}

	// Kept in memory
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new();

		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => HasKey(key) ? (int)prefs[key] : 0;
		public static float GetFloat(string key) => HasKey(key) ? (float)prefs[key] : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public static class Time {
		public static float timeScale = 1, unscaledDeltaTime;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	// Set by the example
	public static class Input {
		public static bool held;
		public static Vector3 mousePosition;

		/// <summary>
		/// The button number is ignored and every button reads the one held flag, whereas Unity
		/// tracks each button separately.
		/// </summary>
		public static bool GetMouseButton(int button) => held;
	}

	public static class Screen {
		public static int width = 1080;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() => Debug.Log("Indicator on");
		public static void StopActivityIndicator() => Debug.Log("Indicator off");
	}

	public static class Social {
		public static LocalUser localUser = new();
		// Installed by the active platform
		public static Func<bool> signIn;
		public static Dictionary<string, long> boards = new();

		// Keeps each board's best score; fails when not signed in
		public static void ReportScore(long score, string board, Action<bool> callback) {
			var ok = localUser.authenticated;
			if (ok) boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
			Debug.Log($"Report {score} to {board}: {ok}");
			callback(ok);
		}

		public static void ShowLeaderboardUI() {
			foreach (var b in boards) Debug.Log($"Leaderboard {b.Key}: {b.Value}");
		}
	}
}
