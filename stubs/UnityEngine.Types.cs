// Stand-in for the Unity engine (UnityEngine), not the engine itself: time, input, saved
// preferences, the application, cameras, animation, particles and the value types that the game's
// scripts call, with only those members.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Player.FrameTime times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Static, so it is kept across scene loads.</summary>
		public static float timeScale = 1f;
		internal static float time;
	}

	public enum KeyCode { Escape }

	public enum SystemLanguage { English, Vietnamese }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && Player.escapeDown;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>Leaves out max.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Application
	{
		/// <summary>From the machine's LANG: vi gives Vietnamese, anything else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("vi") ? SystemLanguage.Vietnamese : SystemLanguage.English; }
		}

		public static int loadedLevel { get { return Player.loadedLevel; } }
		public static string loadedLevelName { get { return Player.loadedLevelName; } }

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Player.levelToLoad = index;
		}

		/// <summary>
		/// Unity ends the player here; this stub only logs, saves the prefs and sets Player.quit,
		/// which stops Program's input loop.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerPrefs.Save();
			Player.quit = true;
		}

		/// <summary>
		/// Only logs the URL, where Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in the file that the setting PLAYERPREFS_FILE names (PlayerPrefs.txt by default), read
	/// at first use, written on Save and on Quit: a line a key, its type, name and value.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FileName
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FileName))
					foreach (string line in File.ReadAllLines(FileName))
					{
						string[] part = line.Split('\t');
						if (part[0] == "i") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
						else if (part[0] == "f") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
						else values[part[1]] = part[2];
					}
				return values;
			}
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(FileName, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720, where Unity reports the real screen or window size;
		/// WorldToScreenPoint scales by these values.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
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
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, width, height); }
	}

	public struct LayerMask
	{
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { mask = mask }; }
	}

	/// <summary>An orthographic camera; Camera.main is the first enabled one tagged MainCamera.</summary>
	public sealed class Camera : Behaviour
	{
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Player.Objects())
				{
					var cam = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float halfWidth = orthographicSize * w / h;
			Vector3 c = transform.position;
			return new Vector3(rect.x * Screen.width + (p.x - c.x + halfWidth) / (2 * halfWidth) * w,
				rect.y * Screen.height + (p.y - c.y + orthographicSize) / (2 * orthographicSize) * h, p.z - c.z);
		}
	}

	/// <summary>Plays nothing: it keeps the parameters that the game sets.</summary>
	public sealed class Animator : Behaviour
	{
		Dictionary<string, bool> bools;
		public float speed = 1f;
		public void Play(string stateName) { }
		public void Play(string stateName, int layer) { }
		public void Play(string stateName, int layer, float normalizedTime) { }
		public void SetBool(string name, bool value) { (bools = bools ?? new Dictionary<string, bool>())[name] = value; }
		public bool GetBool(string name) { return bools != null && bools.TryGetValue(name, out bool value) && value; }
	}

	/// <summary>Alive until its duration has passed since it was enabled.</summary>
	public sealed class ParticleSystem : Component
	{
		public float duration = 1f;
		float enabledAt;

		void OnEnable()
		{
			enabledAt = Time.time;
		}

		/// <summary>
		/// withChildren is ignored and no particles are counted: the system is alive only by the
		/// time passed since OnEnable, where Unity's IsAlive asks whether it still emits or has
		/// live particles.
		/// </summary>
		public bool IsAlive(bool withChildren)
		{
			return Time.time - enabledAt < duration;
		}
	}

	public sealed class Renderer : Component
	{
		public int sortingOrder;
	}

	public sealed class AudioClip : Object { }

	public sealed class AnimationClip : Object { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
