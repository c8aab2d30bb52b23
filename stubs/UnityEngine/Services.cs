// Stand-in for the engine's prefs, input, camera, audio, sprites, logging and platform calls: what the player
// would see or hear is printed as one line. The leaderboard service is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Kept in a plain text file in the working folder, written on each Set.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) => Values.TryGetValue("int " + key, out var v) ? int.Parse(v) : 0;

		public static string GetString(string key) => Values.TryGetValue("string " + key, out var v) ? v : "";

		public static void SetInt(string key, int value) => Set("int " + key, value.ToString());

		public static void SetString(string key, string value) => Set("string " + key, value);

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel(string name) => Host.nextScene = name;

		public static void OpenURL(string url) => Console.WriteLine("Open " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>One finger, held or lifted by the host: mouse button 0 and one touch in the Moved phase.</summary>
	public static class Input
	{
		static Vector2? finger;

		public static void Hold(float x, float y) => finger = new Vector2(x, y);

		public static void Release() => finger = null;

		public static bool GetMouseButton(int button) => button == 0 && finger != null;

		public static Vector3 mousePosition => finger == null ? Vector3.zero : new Vector3(finger.Value.x, finger.Value.y, 0);

		public static int touchCount => finger == null ? 0 : 1;

		public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Moved, position = finger.Value };
	}

	/// <summary>A plain orthographic camera: a 720×1280 px screen shows y −5…5 around the origin.</summary>
	public class Camera
	{
		const float UnitsPerPixel = 10f / 1280;

		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 360) * UnitsPerPixel, (p.y - 640) * UnitsPerPixel, p.z);
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;

		public void Play()
		{
			if (!mute)
				Console.WriteLine("Sound " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound " + clip.name);
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public static class Social
	{
		public static void ShowLeaderboardUI() => Console.WriteLine("Leaderboard shown");
	}
}
