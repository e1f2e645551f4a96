/*
 * Checks the C# SoundController against the Lua bundle's sound logic, with a hand-built
 * MasterAudio in the scene. Each test starts a LuaScriptMgr, adds groups by name and lets one
 * frame run so the controller starts. It then calls the controller and reads the play and mute
 * state of each group's first AudioSource. The Lua state is destroyed in finally, and the second
 * test also turns back on the shared settings it switched off.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The Lua bundle's SoundController, which the C# SoundController hands every sound to.
    public class SoundTests
    {
        // The game's sound object: MasterAudio with its music bus, and a group per name with one variation.
        static void AddMasterAudio(params string[] groups)
        {
            GameObject audio = new GameObject("MasterAudio", typeof(MasterAudio));
            MasterAudio.CreateBus("BGM");
            foreach (string name in groups)
            {
                GameObject group = new GameObject(name, typeof(MasterAudioGroup));
                group.transform.SetParent(audio.transform);
                // Only groups whose name contains bgm go on the BGM bus; the rest get no bus.
                group.GetComponent<MasterAudioGroup>().busName = name.Contains("bgm") ? "BGM" : null;
                GameObject variation = new GameObject(name, typeof(SoundGroupVariation));
                variation.transform.SetParent(group.transform);
                // 44100 mono samples at 44100 Hz make a one-second clip, long enough to still be
                // playing when it is checked.
                variation.AddComponent<AudioSource>().clip = AudioClip.Create(name, 44100, 1, 44100, false);
            }
        }

        static AudioSource Source(string group)
        {
            // Reads the first variation, the only one AddMasterAudio makes for each group.
            return MasterAudio.GrabGroup(group).groupVariations[0].VarAudio;
        }

        [Fact]
        public void StageMusicPlaysUntilTheBossFightsMusicReplacesIt()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                AddMasterAudio("bgm_ingame", "boss_bgm");
                SoundController sound = new GameObject("Sound").AddComponent<SoundController>();
                // One frame lets the SoundController's start-up run before it is called.
                EngineLoop.Step();

                // As the survival mode starts it: the stage's music on the music bus.
                sound.GameBgmStart();
                Assert.True(Source("bgm_ingame").isPlaying);
                // DoString returns the chunk's results; element 0 is the name Lua recorded as the
                // current music.
                Assert.Equal("bgm_ingame", lua.DoString("return SoundController.bgm")[0]);
                // As a boss starts to fight: its music in place of the stage's; then all music off.
                sound.BossBattleBGM();
                Assert.False(Source("bgm_ingame").isPlaying);
                Assert.True(Source("boss_bgm").isPlaying);
                sound.BgmOff();
                Assert.False(Source("boss_bgm").isPlaying);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void SettingOffMutesTheMusicAndSilencesUnitSounds()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                // Adds a Rebel entry whose Die sound is the e_death_01 group, so Get has something
                // to play.
                lua.DoString("require('Data/SoundData').units['Rebel'] = { Die = { 'e_death_01' } }");
                AddMasterAudio("bgm_ingame", "e_death_01");
                SoundController sound = new GameObject("Sound").AddComponent<SoundController>();
                EngineLoop.Step();
                sound.Get("Rebel", "Die");
                Assert.True(Source("e_death_01").isPlaying);

                // The sound is stopped by hand so the later check cannot pass on the first,
                // still-playing clip.
                Source("e_death_01").Stop();
                SettingsDataHandler.Instance.SetBgm(false);
                SettingsDataHandler.Instance.SetEffect(false);
                // SetSound applies the switched-off settings before the next calls.
                sound.SetSound();
                sound.Get("Rebel", "Die");
                sound.GameBgmStart();
                Assert.False(Source("e_death_01").isPlaying);
                // The music is muted rather than left unstarted, while the effect sound is not
                // played at all.
                Assert.True(Source("bgm_ingame").mute);
            }
            finally
            {
                // SettingsDataHandler.Instance is shared, so both switches are turned back on for
                // later tests.
                SettingsDataHandler.Instance.SetBgm(true);
                SettingsDataHandler.Instance.SetEffect(true);
                lua.Destroy();
            }
        }
    }
}
