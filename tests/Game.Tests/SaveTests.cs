using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SaveTests
    {
        [Fact]
        public void SettingsAreSavedPerAccountAndReadBack()
        {
            EngineLoop.Reset();
            string temp = Path.Combine(Path.GetTempPath(), "savetests-" + Guid.NewGuid().ToString("N"));
            Application.persistentDataPath = temp;
            try
            {
                // Logging in (TempUtil.SettingDataReset from Lua) loads that account's file, writing defaults when there is none.
                TempUtil.SettingDataReset("player1");
                Assert.True(File.Exists(Path.Combine(temp, "Data", "player1", "SettingData.xml")));
                SettingsDataHandler settings = SettingsDataHandler.Instance;
                Assert.True(settings.GetBGMState());
                Assert.Equal(-1, settings.GetLoginCount());
                settings.SetBgm(false);
                settings.SetLoginCount(3);
                settings.AddEnteredStage(101);
                settings.setUserAccount("bob");

                // A new handler reads back what was saved; another account keeps its own defaults.
                SettingsDataHandler.GetSelfSettingData("player1");
                settings = SettingsDataHandler.Instance;
                Assert.False(TempUtil.SettingsDataHandler_GetBGMState());
                Assert.Equal(3, settings.GetLoginCount());
                Assert.True(settings.IsEnteredStage(101));
                Assert.False(settings.IsEnteredStage(102));
                Assert.Equal("bob", settings.getUserAccount());
                SettingsDataHandler.GetSelfSettingData("player2");
                Assert.True(SettingsDataHandler.Instance.GetBGMState());
                Assert.Equal(string.Empty, SettingsDataHandler.Instance.getUserAccount());
            }
            finally
            {
                // The handler stays in a static; player2's is all defaults, as a fresh start's.
                Directory.Delete(temp, true);
            }
        }
    }
}
