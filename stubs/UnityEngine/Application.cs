// Stand-in for the Unity engine: Application, the player's settings and paths and level loading.
// The player runs as an Android build; streamingAssetsPath is the checkout's Assets/StreamingAssets,
// persistentDataPath and temporaryCachePath are folders under the system's temp folder. Levels
// are the scenes registered with EngineLoop.RegisterScene, loaded at the end of the frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		French = 14,
		German = 15,
		Japanese = 22,
		Korean = 23,
		Russian = 30,
		Spanish = 34,
		Thai = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42
	}

	public sealed class Application
	{
		internal static int s_LoadedLevel;
		internal static string s_LoadedLevelName = "";
		static string s_Root;
		static string s_Persistent;
		static string s_Cache;

		// URLs handed to OpenURL, in order
		public static readonly List<string> OpenedURLs = new List<string>();

		static string Root
		{
			get
			{
				if (s_Root != null) return s_Root;
				foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
						if (File.Exists(Path.Combine(d.FullName, "Game.csproj"))) return s_Root = d.FullName;
				return s_Root = Directory.GetCurrentDirectory();
			}
		}

		static string TempDir(string name)
		{
			string p = Path.Combine(Path.GetTempPath(), "unity-standin", name);
			Directory.CreateDirectory(p);
			return p.Replace('\\', '/');
		}

		/// <summary>
		/// On Android, Unity gives a path inside the APK for this and for streamingAssetsPath; here
		/// both are plain folders under the nearest folder upward that holds Game.csproj.
		/// </summary>
		public static string dataPath { get { return Path.Combine(Root, "Assets").Replace('\\', '/'); } }
		public static string streamingAssetsPath { get { return Path.Combine(Root, "Assets", "StreamingAssets").Replace('\\', '/'); } }
		/// <summary>
		/// Settable here; in Unity it is read-only.
		/// </summary>
		public static string persistentDataPath
		{
			get { return s_Persistent ?? (s_Persistent = TempDir("persistent")); }
			set { s_Persistent = value; }
		}
		public static string temporaryCachePath { get { return s_Cache ?? (s_Cache = TempDir("cache")); } }

		/// <summary>
		/// Settable and defaulting to Android here, as are the language and reachability below;
		/// Unity reads these from the device and scripts can only read them.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// Fixed to false here; Unity gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isWebPlayer { get { return false; } }
		public static string unityVersion { get { return "5.0.0f4"; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		internal static bool s_Quitting;
		public static bool isQuitting { get { return s_Quitting; } }

		/// <summary>
		/// The process keeps running here; Unity's Quit closes the player.
		/// </summary>
		public static void Quit()
		{
			if (s_Quitting) return;
			s_Quitting = true;
			EngineLoop.SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}
		/// <summary>
		/// Only records the URL; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { OpenedURLs.Add(url); }

		// ---- levels ----
		public static int loadedLevel { get { return s_LoadedLevel; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static int levelCount { get { return EngineLoop.SceneCount; } }
		public static bool isLoadingLevel { get { return EngineLoop.IsLoading; } }
		public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }
		public static float GetStreamProgressForLevel(string levelName) { return 1f; }

		static int Index(string name)
		{
			int i = EngineLoop.SceneIndex(name);
			if (i < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered with EngineLoop.RegisterScene");
			return i;
		}

		public static void LoadLevel(int index) { EngineLoop.QueueLoad(index, false); }
		public static void LoadLevel(string name) { int i = Index(name); if (i >= 0) LoadLevel(i); }
		public static AsyncOperation LoadLevelAsync(int index) { return EngineLoop.QueueLoad(index, false); }
		public static AsyncOperation LoadLevelAsync(string levelName) { int i = Index(levelName); return i >= 0 ? LoadLevelAsync(i) : null; }
		public static void LoadLevelAdditive(int index) { EngineLoop.QueueLoad(index, true); }
		public static void LoadLevelAdditive(string levelName) { int i = Index(levelName); if (i >= 0) LoadLevelAdditive(i); }
		public static AsyncOperation LoadLevelAdditiveAsync(int index) { return EngineLoop.QueueLoad(index, true); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { int i = Index(levelName); return i >= 0 ? LoadLevelAdditiveAsync(i) : null; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;
		bool m_AllowSceneActivation = true;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
		public int priority { get; set; }
		public bool allowSceneActivation
		{
			get { return m_AllowSceneActivation; }
			set { m_AllowSceneActivation = value; }
		}
	}
}
