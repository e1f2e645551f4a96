// Stand-in for the game's hot-update file host (Urls.hotfixHost): the folder Assets/HotfixHost of
// the checkout, read over file:// by the WWW stand-in. It holds what the game fetches from there:
// Android/config/<channel>/v_0_1_0_1/ with gameconfigure.txt and the server's asset version list,
// and Android/rm/<channel>/v_0_1_0_1/<version>/<name>.ab, the assets that list names.
using UnityEngine;

public static class HotfixHost
{
    /// <summary>The folder's address, ending in '/', e.g. "file:///work/main/Assets/HotfixHost/".</summary>
    public static string Url
    {
        get { return "file://" + Application.dataPath + "/HotfixHost/"; }
    }
}
