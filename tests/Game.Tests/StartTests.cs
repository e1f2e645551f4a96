/*
 * Runs the game's start scene on the frame loop up to the server list, then checks what it left in
 * the shared user state and the login UI. RunStart resets that state, installs the SDK account
 * "tester" and points the start's URLs at one host. It returns one line per milestone reached and
 * reports whether the list was reached. One test serves a platform server and follows the list
 * into the server picker, one points at a port where nothing listens, and one fades a single logo
 * on its own.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The start on the frame loop, from scene 0 to the parsed server list, through the
    // host's scenes and prefabs (StartScene) with the SDK and platform server stand-ins.
    public class StartTests
    {
        static List<string> RunStart(string platformHost, float seconds, out bool listed)
        {
            EngineLoop.Reset();
            // Cleared so the later check reads the setting loaded in this run, not one left from
            // an earlier test.
            AssetUpdate.streamingSetting = null;
            UserInfoManager.Instance.ClearData();
            UserInfoManager.Instance.UID = string.Empty;
            PlatformSdk.Install("tester");
            // Both URLs go to the same host.
            StartScene.PointUrls(platformHost, platformHost);
            StartScene.Build();
            EngineLoop.LoadScene(0);
            List<string> lines = new List<string>();
            // Run reports each milestone through lines.Add and returns whether the server list was
            // reached within the given seconds.
            listed = StartScene.Run(seconds, lines.Add);
            return lines;
        }

        [Fact]
        public void StartReachesTheServerListOfThePlatformServer()
        {
            bool listed;
            List<string> lines;
            // The server is disposed after the run; the assertions below read state the run has
            // already stored.
            using (PlatformServer server = PlatformServer.Start())
            {
                lines = RunStart(server.Url, 12f, out listed);
            }

            Assert.True(listed, string.Join("\n", lines));
            // One line per milestone means every milestone was reached.
            Assert.Equal(StartScene.Milestones.Length, lines.Count);
            Assert.Equal(1, AssetUpdate.streamingSetting.Major);
            Assert.True(AssetUpdate.streamingSetting.HasAsset("UIRoot"));

            // the SDK stand-in's account, signed in at the platform server stand-in
            UserInfoManager user = UserInfoManager.Instance;
            Assert.Equal("tester", user.UID);
            Assert.True(user.AccountId > 0);
            Assert.False(string.IsNullOrEmpty(user.LoginKey));
            // The server list keeps the order it was served in: ids 1, then 2.
            Assert.Equal(new[] { 1, 2 }, user.ServerList.ConvertAll(s => s.serverId));
            Assert.Equal("Local 1", user.ServerList[0].serverName);
            Assert.Equal(9001, user.ServerList[0].serverPort);
            Assert.Single(user.CreateUserList);

            // the last server is selected and shown in the login window
            Assert.Equal(2, user.SelectServerInfo.serverId);
            Transform login = GameObject.Find("UIRoot").transform.Find("LoginUI/UIIntro/LoginWindow/LoginServer");
            Assert.Equal("Local 2", login.Find("LB_Server").GetComponent<UILabel>().text);
            // The state labels are exclusive: server 2 is in state 2, so only LB_State2 shows.
            Assert.True(login.Find("LB_State2").gameObject.activeSelf);
            Assert.False(login.Find("LB_State1").gameObject.activeSelf);

            // the choose button opens the server picker: one tab for both servers, selected, and
            // their cells; its close button hides it
            UICamera.Notify(login.Find("LB_Choose").gameObject, "OnClick", null);
            // Ten frames let the picker build its tab and cells after the click.
            for (int i = 0; i < 10; i++) EngineLoop.Step();
            Assert.Equal("tabs 微信1-2区 (selected); servers Local 1 (state 1), Local 2 (state 2)", StartScene.PickerText());
            Assert.DoesNotContain(EngineLoop.LoggedErrors, e => e.Contains("Exception"));
            Transform select = login.root.Find("LoginUI/UISelectServer");
            UICamera.Notify(select.Find("Window/Btn_Close").gameObject, "OnClick", null);
            Assert.False(select.gameObject.activeSelf);
        }

        [Fact]
        public void LastLogoFadesOutOverItsOutDuration()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("Logo");
            // The object is kept inactive until _logos is set, so the controller cannot start with
            // no logos.
            go.SetActive(false);
            UISprite sprite = new GameObject("Logo0").AddComponent<UISprite>();
            sprite.alpha = 0f;
            go.AddComponent<LogoController>()._logos = new[] { new LogoController.ShwoLogo { Logo = sprite.gameObject, InDuration = 0.2f, OutDuration = 1f } };
            go.SetActive(true);

            // At 0.7 s the logo is expected to be partway through its fade, so alpha is only
            // checked against a 0.3 to 0.7 band that allows for frame steps.
            EngineLoop.RunSeconds(0.7f);
            Assert.InRange(sprite.alpha, 0.3f, 0.7f);
            // 1.5 s in total is past InDuration plus OutDuration, 1.2 s, so the fade must have
            // reached 0.
            EngineLoop.RunSeconds(0.8f);
            Assert.Equal(0f, sprite.alpha);
        }

        [Fact]
        public void WithoutThePlatformServerTheStartStopsWithoutAList()
        {
            bool listed;
            // FreePort gives a local port with nothing listening on it, so the post gets no
            // answer.
            List<string> lines = RunStart("http://127.0.0.1:" + PlatformServer.FreePort() + "/", 8f, out listed);

            Assert.False(listed);
            // signed in through the SDK, but nothing answered the post
            Assert.Equal(StartScene.Milestones.Length - 1, lines.Count);
            // No list was parsed, so ServerList stays empty.
            Assert.Empty(UserInfoManager.Instance.ServerList);
            Transform intro = GameObject.Find("UIRoot").transform.Find("LoginUI/UIIntro");
            Assert.True(intro.gameObject.activeSelf);
            // The intro stays up, but the login window never opens without a list.
            Assert.False(intro.Find("LoginWindow").gameObject.activeSelf);
            Assert.DoesNotContain(EngineLoop.LoggedErrors, e => e.Contains("Exception"));
        }
    }
}
