// Stand-in for UnityEngine: Application and SceneManagement (scene loads by name or build index, after the frame).
namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }
		public static NetworkReachability internetReachability { get { return EngineHost.internetReachability; } }
		public static int loadedLevel { get { return EngineHost.activeSceneIndex; } }
		public static string loadedLevelName { get { return EngineHost.activeSceneName; } }
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Only name is set here; Unity's Scene also has buildIndex, path and isLoaded.
	/// </summary>
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeSceneName }; }
	}
}
