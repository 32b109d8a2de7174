// Stand-in for the Unity engine's value types, services and plain components (namespace
// UnityEngine): time runs by frames, input comes from the host, scenes load through the host,
// PlayerPrefs live in a text file and nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 operator *(float d, Vector3 v)
		{
			return new Vector3(d * v.x, d * v.y, d * v.z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static float Lerp(float from, float to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return from + (to - from) * t;
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return min < max ? random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	/// <summary>
	/// Game time: every frame the host runs adds one deltaTime.
	/// </summary>
	public static class Time
	{
		public static float deltaTime = 1f / EngineHost.FRAME_RATE;
		public static float time;

		public static float realtimeSinceStartup { get { return time; } }
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// Keys and the mouse button are down for the one frame after the host presses them.
	/// </summary>
	public static class Input
	{
		internal static KeyCode? keyDown;
		internal static bool mouseDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static bool isPlaying { get { return true; } }

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The scene loads at the end of the frame, through EngineHost.sceneLoader.
		/// </summary>
		public static void LoadLevel(int level)
		{
			EngineHost.pendingLevel = level;
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.hasQuit = true;
		}
	}

	/// <summary>
	/// The host may set the size; it starts as a 1280 x 720 screen.
	/// </summary>
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// Finds a registered prefab, or reads Resources/path.txt beside the program as a TextAsset.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (!assets.TryGetValue(path, out asset) && type == typeof(TextAsset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
				if (File.Exists(file))
				{
					asset = new TextAsset { name = path, text = File.ReadAllText(file) };
					assets[path] = asset;
				}
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		/// <summary>
		/// Drops the text assets read so far; registered prefabs stay.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
			foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(assets))
			{
				if (pair.Value is TextAsset)
				{
					assets.Remove(pair.Key);
				}
			}
		}
	}

	/// <summary>
	/// Writes the log to standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("error: " + message);
		}
	}

	/// <summary>
	/// Values kept as key=value lines in a file, read on first use and written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		private static Dictionary<string, string> values;

		/// <summary>
		/// The stand-in's own: keep the values in another file from now on.
		/// </summary>
		public static void UseFile(string file)
		{
			path = file;
			values = null;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return int.Parse(GetString(key, defaultValue.ToString()));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values())
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}

		private static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int at = line.IndexOf('=');
						values[line.Substring(0, at)] = line.Substring(at + 1);
					}
				}
			}
			return values;
		}
	}

	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing aloud: it keeps which clip plays and whether it is muted.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		private bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
	}

	/// <summary>
	/// Named clips that play for their length in game time; the first is the default clip.
	/// </summary>
	public class Animation : Behaviour
	{
		public List<AnimationState> clips = new List<AnimationState>();
		private float playingUntil = -1f;

		public AnimationState this[string name]
		{
			get { return clips.Find(c => c.name == name); }
		}

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public bool Play()
		{
			return clips.Count > 0 && Play(clips[0].name);
		}

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				playingUntil = Time.time + state.length;
			}
			return state != null;
		}
	}

	/// <summary>
	/// A straight line between two keys, held flat outside them.
	/// </summary>
	public class AnimationCurve
	{
		private float startTime;
		private float startValue;
		private float endTime;
		private float endValue;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { startTime = timeStart, startValue = valueStart, endTime = timeEnd, endValue = valueEnd };
		}

		public float Evaluate(float time)
		{
			return Mathf.Lerp(startValue, endValue, (time - startTime) / (endTime - startTime));
		}
	}

	public class GUITexture : Behaviour
	{
	}

	/// <summary>
	/// Taps reach only objects whose collider is enabled.
	/// </summary>
	public class BoxCollider : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
