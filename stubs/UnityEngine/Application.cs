// Stand-in for Unity's Application and SceneManager: the build's scene list and scene loads (through the engine), the data and persistent folders, platform (LinuxPlayer), internet reachability from this machine (or an override the host or a test sets), OpenURL (printed), Quit, the log event.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		// The project's folder: the nearest folder above the program that holds Assembly-CSharp.csproj.
		static string ProjectRoot()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Assembly-CSharp.csproj"))) return d.FullName;
			return Directory.GetCurrentDirectory();
		}

		public static string dataPath
		{
			get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(ProjectRoot(), "data"); }
		}

		// A folder that GAME_PERSISTENT_PATH can point elsewhere (the tests use a fresh temporary one).
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH") ?? Path.Combine(ProjectRoot(), "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// A test (or a host program) may set it to stand for the machine's network; null, the default, follows the machine.
		public static NetworkReachability? internetReachabilityOverride;

		public static NetworkReachability internetReachability
		{
			get
			{
				if (internetReachabilityOverride.HasValue) return internetReachabilityOverride.Value;
				return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}

		public static string loadedLevelName
		{
			get { return Engine.ActiveScene; }
		}

		public static int loadedLevel
		{
			get { return Engine.Scenes.IndexOf(Engine.ActiveScene); }
		}

		public static int levelCount
		{
			get { return Engine.Scenes.Count; }
		}

		public static bool CanStreamedLevelBeLoaded(int levelIndex)
		{
			return levelIndex >= 0 && levelIndex < Engine.Scenes.Count;
		}

		public static bool CanStreamedLevelBeLoaded(string levelName)
		{
			return Engine.Scenes.Contains(levelName);
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(Engine.Scenes[index]);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Engine.Quit();
		}

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			logMessageReceived?.Invoke(condition, stackTrace, type);
		}

		internal static void ResetLog()
		{
			logMessageReceived = null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.ActiveScene, buildIndex = Engine.Scenes.IndexOf(Engine.ActiveScene) };
		}

		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.RequestLoad(Engine.Scenes[sceneBuildIndex]);
		}
	}
}
