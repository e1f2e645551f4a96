using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("EngineLoop")]
    public class HotUpdateTests : IDisposable
    {
        // GLuaBehaviour's flag is protected: a subclass sets it back between tests
        class LuaFlag : GLuaBehaviour
        {
            /// <summary>
            /// initialize is static, so without this a test would start out seeing Lua already
            /// initialized by an earlier test.
            /// </summary>
            public static void Clear() { initialize = false; }
        }

        /// <summary>
        /// Captured per test instance, so that Dispose can put back the host that a test replaces.
        /// </summary>
        readonly string hotfixHost = Urls.hotfixHost;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder for
        /// downloads and persistent data.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "hotupdate-" + Guid.NewGuid().ToString("N"));
        AssetUpdate update;

        public HotUpdateTests()
        {
            EngineLoop.Reset();
            LuaFlag.Clear();
            GGameManager.gameConfig = null;
            Application.persistentDataPath = Path.Combine(temp, "persistent");
            new GameObject("GGameManager").AddComponent<GGameManager>();
            GameObject go = new GameObject("AssetUpdate");
            // The object stays inactive while the fields below are set, so the component sees all
            // of them once it is activated.
            go.SetActive(false);
            update = go.AddComponent<AssetUpdate>();
            // The array is sized by UpdateState.Num, but only the NetTips slot is filled; the
            // other slots stay null.
            update.ObjState = new Transform[(int)UpdateState.Num];
            update.ObjState[(int)UpdateState.NetTips] = new GameObject("NetTips").transform;
            update.noticeTxt = new GameObject("Notice").transform;
            update.DownloadAssetTip = new GameObject("DownloadAssetTip").transform;
            update.NetTipBtn = new GameObject("Retry").AddComponent<UIButton>();
            update.DownProgress = new GameObject("Progress").AddComponent<UIProgressBar>();
            go.SetActive(true);
            UserInfoManager.Instance.SelectServerInfo = new LoginData.ServerInfo();
            // One step lets the freshly activated component run its start-up before the test body
            // begins.
            EngineLoop.Step();
        }

        public void Dispose()
        {
            LuaFlag.Clear();
            EngineLoop.Reset();
            Urls.hotfixHost = hotfixHost;
            // DirectoryNotFoundException is an IOException, so a test that never created the
            // folder does not fail here.
            try { Directory.Delete(temp, true); } catch (IOException) { }
        }

        [Fact]
        public void EnterGameReadsTheConfigurationChecksVersionsAndRunsLuaMain()
        {
            Urls.hotfixHost = HotfixHost.Url;
            AssetUpdate.streamingSetting = new AssetsXml();
            // Entries take the form name&…&version&size, as the theory below varies them. Here
            // UIRoot is bundled at version 1, and the saved settings stay empty.
            AssetUpdate.streamingSetting.Parse("1#0#UIRoot&0&1&0#");
            AssetUpdate.persistentSetting = new AssetsXml();

            GGameManager.Instance.FinishedIntro();
            // Waits at most 30 frames. The asserts below report the failure if Lua never starts.
            EngineLoop.RunUntil(() => GLuaBehaviour.Initialize, 30);

            Assert.Equal("Notice", GGameManager.gameConfig.NoticeTitle);
            // The served version list gives UIRoot version 2, which is newer than the bundled
            // version 1.
            Assert.Equal(2, AssetUpdate.serverSetting.GetVesion("UIRoot"));
            Assert.True(GLuaBehaviour.Initialize);
        }

        // CheckVersion through Helper.CompareString(bundled, saved, server): 2 downloads; 1 keeps the
        // saved entry and 0 the bundled one, so nothing is saved.
        [Theory]
        [InlineData(1, 2, 3, true)]  // newer than the saved one: downloaded
        [InlineData(1, 2, 2, false)] // same as the saved one
        [InlineData(1, 0, 2, true)]  // nothing saved, newer than the bundled one: downloaded
        [InlineData(1, 0, 1, false)] // nothing saved, same as the bundled one
        public void ServerVersionDecidesTheDownload(int bundled, int saved, int server, bool downloaded)
        {
            // The trailing slash matters because every path below is built by plain concatenation.
            string host = Path.Combine(temp, "host") + "/";
            // The download is fetched from a folder named after the server's version number, for
            // example host/3/Icon.ab.
            Directory.CreateDirectory(host + server);
            File.WriteAllText(host + server + "/Icon.ab", "icon " + server);
            File.WriteAllText(host + "AssetVersion.ab", "1#0#Icon&0&" + server + "&6#");
            AssetUpdate.streamingSetting = new AssetsXml();
            AssetUpdate.streamingSetting.Parse("1#0#Icon&0&" + bundled + "&6#");
            AssetUpdate.persistentSetting = new AssetsXml();
            // A saved version of 0 stands for no saved entry, so the persistent settings stay
            // empty in that case.
            if (saved > 0) AssetUpdate.persistentSetting.Parse("1#0#Icon&2&" + saved + "&6#");

            update.CheckAndUpdateVersion("file://" + host + "AssetVersion.ab", "file://" + host);
            EngineLoop.RunUntil(() => GLuaBehaviour.Initialize, 30);

            Assert.True(GLuaBehaviour.Initialize);
            // Tracing the rows: (1,2,3) downloads, so Icon becomes 3. (1,2,2) keeps the saved 2.
            // (1,0,1) has nothing saved, so the lookup gives 0.
            Assert.Equal(downloaded ? server : saved, AssetUpdate.persistentSetting.GetVesion("Icon"));
            // Only a download writes the new Icon entry into the settings saved under
            // AppConst.LuaProName.
            Assert.Equal(downloaded, PlayerPrefs.GetString(AppConst.LuaProName).Contains("Icon&2&" + server + "&6#"));
        }

        [Fact]
        public void CancellingTheLargeDownloadOnMobileDataDownloadsNothing()
        {
            string host = Path.Combine(temp, "host") + "/";
            Directory.CreateDirectory(host + "3");
            File.WriteAllText(host + "3/Icon.ab", "icon 3");
            // The server entry's size is large here, unlike the 6 in the theory, so that a carrier
            // network calls for the download prompt.
            File.WriteAllText(host + "AssetVersion.ab", "1#0#Icon&0&3&2000000#");
            AssetUpdate.streamingSetting = new AssetsXml();
            AssetUpdate.streamingSetting.Parse("1#0#Icon&0&1&6#");
            AssetUpdate.persistentSetting = new AssetsXml();
            update.SizeTip = new GameObject("SizeTip").AddComponent<UILabel>();
            // The carrier network is restored to LAN in finally, so that later tests do not
            // inherit the mobile-data state.
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            try
            {
                update.CheckAndUpdateVersion("file://" + host + "AssetVersion.ab", "file://" + host);
                // The prompt must appear before anything is fetched. Cancelling it is what the
                // rest of the test checks.
                Assert.True(EngineLoop.RunUntil(() => update.DownloadAssetTip.gameObject.activeSelf, 30));
                update.OnCancelDownloadNotWifi();
                EngineLoop.Run(30);

                Assert.False(GLuaBehaviour.Initialize);
                Assert.Equal(0, AssetUpdate.persistentSetting.GetVesion("Icon"));
                // After the cancel, the network tip is left showing and nothing was saved.
                Assert.True(update.ObjState[(int)UpdateState.NetTips].gameObject.activeSelf);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        [Fact]
        public void MissingHostFolderShowsTheNetworkTip()
        {
            // The folder is never created, so the configuration request fails.
            Urls.hotfixHost = "file://" + Path.Combine(temp, "missing") + "/";

            GGameManager.Instance.FinishedIntro();
            EngineLoop.Run(5);

            // The constructor cleared the configuration, so null here means the failed load set
            // nothing.
            Assert.Null(GGameManager.gameConfig);
            Assert.True(update.ObjState[(int)UpdateState.NetTips].gameObject.activeSelf);
            Assert.False(GLuaBehaviour.Initialize);
        }
    }
}
