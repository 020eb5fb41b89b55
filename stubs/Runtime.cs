// Stand-in for the Unity engine's runtime services: Time, Screen, Input (set by the host), PlayerPrefs
// (kept in memory), Debug (the console), WWW (a real HTTP GET) and SystemLanguage.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain writable fields fixed at 800 by 480, whereas in Unity they are read-only
		/// properties of the actual display.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>What the player does, as the host sets it; a button pressed or released lasts one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static Touch[] touches = new Touch[0];
		public static string buttonDown, buttonUp;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Any name other than the one the host set gives false here, whereas Unity throws for a
		/// button that is not set up in its input manager.
		/// </summary>
		public static bool GetButtonDown(string name) { return buttonDown == name; }
		public static bool GetButtonUp(string name) { return buttonUp == name; }

		internal static void EndFrame() { buttonDown = buttonUp = null; }

		internal static void Clear()
		{
			EndFrame();
			touches = new Touch[0];
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>A GET on a background task; error is null on success, set for a failed connection or an error status.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task request;

		public WWW(string url)
		{
			request = Task.Run(async () =>
			{
				try
				{
					using var response = await client.GetAsync(url);
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
			});
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get; private set; }
		public string text { get; private set; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}
}
