// Stand-in for the Unity engine's core types that the game's scripts call: value types, time,
// random numbers, input, the log, saved preferences (a text file), resources, textures, animation
// and audio components, coroutine yields, the device's movie player (Handheld) and the social
// platform (Social). Each does its member's work in the plainest form, reporting through the log
// what the device would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using EngineHost;
using StbImageSharp;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color operator /(Color c, float d) => new Color(c.r / d, c.g / d, c.b / d, c.a / d);
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color black => new Color(0, 0, 0);
	}

	public struct Rect
	{
		public float width, height;
		public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		// The upper bound is excluded.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Input
	{
		// True for the frame in which the host pressed the button.
		public static bool GetButtonDown(string buttonName) => Engine.buttonsDown.Contains(buttonName);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.Add(message?.ToString());
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public static class Application
	{
		// The GAME_DATA environment variable points the data folder elsewhere.
		public static string persistentDataPath => Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA") ?? "data");
	}

	/// <summary>Kept in prefs.txt in the data folder, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		// Read again at each start of the app.
		internal static Dictionary<string, string> values;

		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string[] p in File.ReadAllLines(FilePath).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)))
							values[p[0].Trim()] = p[1].Trim();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) =>
			Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);
	}

	public static class Resources
	{
		// No art ships here: a blank placeholder named by its path.
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
	}

	public class Font : Object { }

	public class Sprite : Object
	{
		// The part of the texture that rect cuts out, named by its size.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { name = rect.width + "x" + rect.height };
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public static class ImageConversion
	{
		// Decodes the file's bytes (PNG, JPEG...) and takes the picture's size; false when they are no picture.
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			try
			{
				ImageResult image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
				tex.width = image.Width;
				tex.height = image.Height;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>Keeps its parameters so the screen can show them.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<string> triggers = new List<string>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public void SetTrigger(string name) => triggers.Add(name);

		internal override void Cloned()
		{
			bools = new Dictionary<string, bool>(bools);
			triggers = new List<string>(triggers);
		}

		public override string ToString() =>
			string.Join(" ", bools.Select(p => p.Key + "=" + p.Value).Concat(triggers.Select(t => "trigger " + t)));
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Debug.Log("sound: " + gameObject.name);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal float resume;
	}

	public enum FullScreenMovieControlMode { CancelOnInput }
	public enum FullScreenMovieScalingMode { AspectFill }

	/// <summary>The device's full-screen movie player.</summary>
	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) =>
			Debug.Log("movie player plays " + path);
	}

	/// <summary>The social platform: the best score per leaderboard, and its achievements list.</summary>
	public static class Social
	{
		internal static Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			Debug.Log("score " + score + " reported to " + board);
			callback(true);
		}

		public static void ShowAchievementsUI() => Debug.Log("achievements list opened");
	}
}
