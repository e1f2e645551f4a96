using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The scenes' sound. The battle scene's SoundStart makes the game's MasterAudio from
    // the prefab Sound/NewMasterAudio; the stage's music, the hero's jump and shots and an enemy's
    // death (the bundle's Data/SoundData) play through its groups and the host tells each one.
    public class SceneSoundTests
    {
        [Fact]
        public void BattleOfStage11PlaysItsMusicJumpShotsAndDeathsThroughTheScenesMasterAudio()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                BattleScene.Build("1-1");
                EngineLoop.LoadScene(BattleScene.Level);
                string end = BattleScene.Play(60f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && MasterAudio.Instance != null, log);
                BattleStartTests.InOrder(lines, log, "sound: bgm_ingame", "hero jumps", "sound: e_jump_hero", "sound: w_shot_g",
                    "enemy Rebel 10101001 dies", "sound: e_death_01", "enemy RebelBazooka 10101002 dies", "sound: e_death_01");
                // the music plays on, on the music bus, through the battle
                Assert.True(MasterAudio.GrabGroup("bgm_ingame").groupVariations[0].IsPlaying, log);
            });
        }
    }
}
