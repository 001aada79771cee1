// Stand-in for the Unity engine's runtime services (not Unity itself): Time, PlayerPrefs (kept in
// memory for the run), AudioListener, Debug, Application, WaitForSeconds, AsyncOperation and
// SceneManager, with only the members the game's scripts call. Host.cs runs the frames and scenes.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)Host.now;
	}

	public static class PlayerPrefs
	{
		internal static readonly System.Collections.Generic.Dictionary<string, int> ints = new System.Collections.Generic.Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static bool HasKey(string key) => ints.ContainsKey(key);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Write(message?.ToString());
		public static void LogError(object message) => Host.Write("Error: " + message);
	}

	public static class Application
	{
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class AsyncOperation
	{
		public bool allowSceneActivation;
		public bool isDone { get; internal set; }
	}

	public sealed class ExecuteInEditMode : Attribute
	{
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
		public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
		public static void LoadScene(string sceneName) => Host.Load(sceneName);

		//	Loads on the next frame; the operation is done from then on...
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation operation = new AsyncOperation();
			Host.asyncLoads.Add((sceneName, operation));
			return operation;
		}
	}
}
