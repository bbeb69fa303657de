// Stand-in for the Unity engine's services the scripts call: prefs kept in memory, and what a player
// would see or hear (texts, sounds, scenes, pages, analytics) printed, one line each.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in this dictionary for the process, whereas Unity writes them to disk
		/// and keeps them between runs.
		/// </summary>
		private static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;

		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("[log] " + message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
	}

	/// <summary>A phone's screen in portrait; nothing is rendered on it.</summary>
	public static class Screen
	{
		public static int width => 1080;

		public static int height => 1920;
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>No renderer stands behind the screen, so there are no pixels to read.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// The position is ignored here, whereas Unity uses it to place a temporary source.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("[sound] " + clip.name);
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active.localUser;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();

		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		private string value;

		public string text
		{
			get => value;
			set
			{
				this.value = value;
				Console.WriteLine($"[text] {gameObject.name}: {value}");
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		private static string active;

		public static Scene GetActiveScene() => new Scene { name = active };

		/// <summary>
		/// The name becomes active at once in this stub, whereas Unity finishes loading a scene in
		/// the next frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			active = sceneName;
			Console.WriteLine("[scene] " + sceneName);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName) => Console.WriteLine("[analytics] " + customEventName);
	}
}
