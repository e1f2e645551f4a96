using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The skill directing and its post effects, through the survival hero's grenade. The
    // hero's MSHeroData row names its grenade skill, which the factory spawns from the "MSSkill"
    // pool; the player presses the HUD's grenade button (MSHeroController.OnPress_SubWeaponFire),
    // HeroSkillState throws the skill's bullet, whose TriggerDirecting turns on the skill row's hit
    // directing from the scene's DirectingManager when it hits: the blur, with the camera shake it
    // chains, and the blur's post effect on the main camera.
    public class SkillDirectingTests
    {
        [Fact]
        public void TheSurvivalHerosGrenadeHitsAndItsDirectingsSwitchTheirPostEffect()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                SurvivalScene.Build();
                EngineLoop.LoadScene(SurvivalScene.Level);
                string end = SurvivalScene.Play(60f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == SurvivalScene.Won, log);
                // thrown from the hero's hands, wherever the hero stopped
                lines = lines.ConvertAll(l => l.StartsWith("grenade thrown from (") && l.EndsWith(", 49)") ? "grenade thrown from the hands" : l);
                BattleStartTests.InOrder(lines, log, "the player presses the grenade button", "grenade thrown from the hands",
                    "grenade hits enemy Rebel 90101001 for 200", "directing 1 (HitCameraShake1, DirectingHitCameraShake) on",
                    "directing 10 (HitBlur, DirectingBlur) on", "the camera shakes", "directing 1 (HitCameraShake1, DirectingHitCameraShake) off",
                    "post effect PP_RadialBlurMobile on: the main camera draws into its texture, the image camera shows it", "directing 10 (HitBlur, DirectingBlur) off",
                    "post effect PP_RadialBlurMobile off (drawn down to depth -1.50)", "survival cleared");
            });
        }
    }
}
