/*
 * Wraps Unity's Application API in static members, most of them one-line pass-throughs that read
 * or set platform, network, path, frame-rate and scene state on each call. A few members compute
 * their result. AppContentPath builds a platform-specific location for bundled read-only content.
 * isApplePlatform groups three platform values. The network checks compare the reachability enum.
 * Three flags return fixed constants. The class holds no fields, so every read reflects
 * Application at the moment of the call.
 */
using UnityEngine;

public class AppUtil
{
    public static string unityVersion(){
        return Application.unityVersion;
    }

    public static bool NetAvailable {
        get {
            // Both carrier data and local area network count as available; only NotReachable gives
            // false.
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }

    public static bool IsWifi {
        get {
            // Only ReachableViaLocalAreaNetwork gives true, so a device on mobile data gets false
            // here but true from NetAvailable.
            return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }


    public static string AppContentPath()
    {
        string path = string.Empty;
        // Each result ends in a slash, so callers append file names directly.
        switch (Application.platform)
        {
        	case RuntimePlatform.Android:
        	        path = "jar:file://" + Application.dataPath + "!/assets/";
            		break;
        	case RuntimePlatform.IPhonePlayer:
        		path = Application.dataPath + "/Raw/";
        		break;
        	default:
      			// Every other platform, editors included, uses dataPath plus /StreamingAssets/.
      			path = Application.dataPath + "/StreamingAssets/";
      			break;
        }

        return path;
    }

    public static bool isApplePlatform
    {
        get
        {
            // Only the iOS player and the macOS editor and player count; any other platform value
            // returns false.
            return Application.platform == RuntimePlatform.IPhonePlayer
                   || Application.platform == RuntimePlatform.OSXEditor
                   || Application.platform == RuntimePlatform.OSXPlayer;
        }
    }

    public static int internetReachability() {
        // Returns the enum's underlying value: 0 for NotReachable, 1 for carrier data, 2 for local
        // area network.
        return (int) Application.internetReachability;
    }


    public static int platform {
        get {
            // Raw RuntimePlatform number, so callers compare against the enum's numeric values.
            return (int) Application.platform;
        }
    }






    public static bool isEditor {
        get {
            return Application.isEditor;
        }
    }

    public static bool isMobilePlatform
    {
        get
        {
            return Application.isMobilePlatform;
        }
    }

    public static bool isLoadingLevel
    {
        get
        {
            return Application.isLoadingLevel;
        }
    }

    public static string persistentDataPath
    {
        get
        {
            return Application.persistentDataPath;
        }
    }

    public static string dataPath
    {
        get
        {
            return Application.dataPath;
        }
    }

    public static string streamingAssetsPath
    {
        get
        {
            return Application.streamingAssetsPath;
        }
    }

    public static bool UseBehavior
    {
        get
        {
            // Constant flags: callers checking UseBehavior or UseSDK always take the enabled
            // branch, and UseGrowthy the disabled one.
            return true;
        }
    }

    public static bool UseGrowthy
    {
        get
        {
            return false;
        }
    }


    public static bool UseSDK
    {
        get
        {
            return true;
        }
    }



    public static string temporaryCachePath
    {
        get
        {
            return Application.temporaryCachePath;
        }
    }

    public static bool runInBackground
    {
        get
        {
            return Application.runInBackground;
        }
        set
        {
            Application.runInBackground = value;
        }
    }

    public static int targetFrameRate
    {
        get
        {
            return Application.targetFrameRate;
        }
        set
        {
            // Writes straight through to Application; CameraResolutionHelper.Awake sets 30
            // directly, so whichever write comes later wins.
            Application.targetFrameRate = value;
        }
    }


    //仅用于打包环境
    public static bool isPlayer {
        get {
            // Simply the negation of isEditor.
            return !Application.isEditor;
        }
    }

    public static bool isPlaying {
        get {
            return Application.isPlaying;
        }
    }

    public static bool isWebPlayer {
        get {
            return Application.isWebPlayer;
        }
    }

    public static int levelCount {
        get {
            return Application.levelCount;
        }
    }

    public static int loadedLevel {
        get {
            return Application.loadedLevel;
        }
    }

    public static string loadedLevelName {
        get {
            return Application.loadedLevelName;
        }
    }

    /// <summary>
    /// ById variants take a build index; the others take a scene name.
    /// </summary>
    public static void LoadLevelById(int index) {
        Application.LoadLevel(index);
    }

    public static void LoadLevel(string name) {
        Application.LoadLevel(name);
    }

    /// <summary>
    /// Additive loads keep the current scene's objects and add the new scene's.
    /// </summary>
    public static void LoadLevelAdditiveById(int index) {
        Application.LoadLevelAdditive(index);
    }

    public static void LoadLevelAdditive(string name) {
        Application.LoadLevelAdditive(name);
    }

    /// <summary>
    /// The returned AsyncOperation lets callers poll or yield for progress and completion.
    /// </summary>
    public static AsyncOperation LoadLevelAdditiveAsyncById(int index) {
        return Application.LoadLevelAdditiveAsync(index);
    }

    public static AsyncOperation LoadLevelAdditiveAsync(string levelName) {
        return Application.LoadLevelAdditiveAsync(levelName);
    }

    public static AsyncOperation LoadLevelAsyncById(int index) {
        return Application.LoadLevelAsync(index);
    }

    public static AsyncOperation LoadLevelAsync(string levelName) {
        return Application.LoadLevelAsync(levelName);
    }

    /// <summary>
    /// Yields a 0 to 1 fraction of how much of the level has streamed in.
    /// </summary>
    public static float GetStreamProgressForLevelById(int levelIndex ) {
        return Application.GetStreamProgressForLevel(levelIndex);
    }

    public static float GetStreamProgressForLevel(string levelName ) {
        return Application.GetStreamProgressForLevel(levelName);
    }

    public static void OpenURL(string url) {
        Application.OpenURL(url);
    }

    public static void Quit() {
        Application.Quit();
    }

    public static void RegisterLogCallback(LuaInterface.LuaFunction callback) {
    }
}
