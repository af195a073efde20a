// Stand-in for the Unity engine's platform services: PlayerPrefs (kept in memory), Application,
// Debug, AndroidJavaObject, Social with its SocialPlatforms types, SceneManager, and the UI namespace.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static IEnumerable<KeyValuePair<string, object>> All => saved;

		public static int GetInt (string key) => saved.TryGetValue (key, out object value) && value is int i ? i : 0;

		public static void SetInt (string key, int value) => saved [key] = value;

		public static string GetString (string key) => saved.TryGetValue (key, out object value) && value is string s ? s : "";

		public static void SetString (string key, string value) => saved [key] = value;
	}

	public static class Application
	{
		public static void OpenURL (string url) => Engine.Print ("opens " + url);

		public static void Quit ()
		{
			Engine.Print ("quits");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Print (message.ToString ());
	}

	public class AndroidJavaObject
	{
		public void Call (string methodName, params object[] args) => Engine.Print ("android: " + methodName);
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser => Active.localUser;

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) => Active.ReportProgress (achievementID, progress, callback);

		public static void ReportScore (long score, string board, Action<bool> callback) => Active.ReportScore (score, board, callback);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress (string achievementID, double progress, Action<bool> callback);

		void ReportScore (long score, string board, Action<bool> callback);
	}

	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
		public static void LoadScene (int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
	}
}

namespace UnityEngine.UI
{
	/// <summary>The UI namespace's text, which the scripts name but do not use.</summary>
	public class Text : Behaviour
	{
		public string text = "";
	}
}
