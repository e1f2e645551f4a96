using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    // The arena screen's HP bars follow the fighters, as the host runs --battle=pvp: the
    // bundle's UIPopupPVPBattle hooks each fighter's OnSetHP when it enters the floor, so each bar
    // shows its fighter's share of HP after each hit, down to 0 for the fallen. The player's
    // slug is of the rival slug's card (the same id on both sides), and each side keeps its own bar.
    public class ArenaHpBarTests
    {
        [Fact]
        public void EachFightersBarFollowsItsHitsDownToZeroForTheFallen()
        {
            BattleStartTests.InGame(() =>
            {
                LuaScriptMgr.Instance.DoString("require('Data/PvpTeam').slugs[2].configId = 102002");
                List<string> lines = new List<string>();
                PvpScene.Build();
                Assert.Equal(PvpScene.Won, PvpScene.Play(30f, lines.Add));

                string log = string.Join("\n", lines);
                BattleStartTests.InOrder(lines, log, "blue hero Marco bar 1", "red slug SV001 HP 1500 -> 1400 (hit for 100)", "red slug SV001 bar 0.93",
                    "blue hero Marco HP 900 -> 800 (hit for 100)", "blue hero Marco bar 0.89", "red slug SV001 dies", "red slug SV001 bar 0",
                    "blue slug SV001 bar 0.11", "red hero Marco dies", "red hero Marco bar 0");
            });
        }
    }
}
