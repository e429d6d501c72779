/*
 * Covers the fight screen reached from the main panel's vortex button: waves, boss challenges,
 * world map sweeps, quick battle, loot settings and patrol rewards. InFight and Sweep put the
 * shared navigation first, so each test lists only its own steps. Fixtures layered after
 * battle.json switch the boss outcome to a loss or a refusal. Each test checks the server receive
 * log and the screen dump.
 */
using System.Collections.Generic;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// The prefix ends in a slash, so the names appended straight after it, such as "buttons/..."
    /// or "chapter", form child paths.
    /// </summary>
    const string Fight = "UI Root/FightPanel(Clone)/rightUp/";

    /// <summary>MainPanel's vortex into FightPanel, then the given commands.</summary>
    static string[] InFight(params string[] commands)
    {
        // The wait of 2 after the vortex click comes before every caller's commands, so callers
        // can address FightPanel controls right away.
        List<string> all = new List<string> { "click UI Root/MainPanel(Clone)/BG/bgCenter/land/xunwo", "wait 2" };
        all.AddRange(commands);
        return all.ToArray();
    }

    [Fact]
    public void IdleBattleFightsTheWavesWithDamageFromTheTables()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            List<string> commands = new List<string>();
            // 24 rounds of "wait 0.5" give 12 seconds in all. FightManager is dumped after every
            // step, so the models, a damage number and a coin drop can each be caught in some
            // snapshot.
            for (int i = 0; i < 24; i++)
            {
                commands.Add("wait 0.5");
                commands.Add("show FightManager");
            }
            string screen = run.PlayLoggedIn(InFight(commands.ToArray()));
            Assert.Contains("model_3(Clone)", screen);
            Assert.Contains("model_11(Clone)", screen);
            Assert.Contains("model_2", screen);
            Assert.Contains("NormalNum(Clone) [UILabel: -", screen);
            Assert.Contains("item_coin(Clone)", screen);
        }
    }

    [Fact]
    public void BossWinSendsTheOutcomeAndShowsTheRewards()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            // The boss button is clicked after "wait 6". Then "wait 40" comes before RewardPanel
            // is read. Closing it with btn_ok comes before the chapter label, which must then read
            // Stage 8.
            string screen = run.PlayLoggedIn(InFight("wait 6", "click " + Fight + "buttons/btn_challengboss", "wait 40", "show UI Root",
                "click UI Root/RewardPanel(Clone)/btn_ok", "wait 1", "show " + Fight + "chapter"));
            // Only the prefix "{1: 1" is matched for 6501. In 6503, field 2 is {1: 1} here and {1:
            // 0} in the loss test.
            Assert.Contains("recv type=2 id=6501 {1: 1", run.ServerLog);
            Assert.Contains("recv type=2 id=6503 {1: 1, 2: {1: 1}}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Goldx500]", screen);
            Assert.Contains("chapterNum [UILabel: Stage 8]", screen);
        }
    }

    [Fact]
    public void BossLossSendsTheOutcomeAndShowsTheFailurePanel()
    {
        // battle_lost.json changes the outcome: 6503 ends with {1: 0}, and BattleFailurePanel
        // appears while RewardPanel must not.
        using (Run run = new Run("login.json", "battle.json", "battle_lost.json"))
        {
            string screen = run.PlayLoggedIn(InFight("wait 6", "click " + Fight + "buttons/btn_challengboss", "wait 40", "show UI Root"));
            Assert.Contains("recv type=2 id=6503 {1: 1, 2: {1: 0}}", run.ServerLog);
            Assert.Contains("BattleFailurePanel(Clone)", screen);
            Assert.DoesNotContain("RewardPanel(Clone)", screen);
        }
    }

    [Fact]
    public void BossRefusedShowsTheServerText()
    {
        using (Run run = new Run("login.json", "battle.json", "battle_refused.json"))
        {
            // Only half a second passes after the challenge before the server's refusal text must
            // be on screen.
            string screen = run.PlayLoggedIn(InFight("wait 6", "click " + Fight + "buttons/btn_challengboss", "wait 0.5", "show UI Root"));
            Assert.Contains("recv type=2 id=6501 {1: 1", run.ServerLog);
            Assert.Contains("content [UILabel: Operation failed]", screen);
        }
    }

    [Fact]
    public void WorldMapChapterPointOpensItsSweepPanel()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            string screen = run.PlayLoggedIn(InFight("click " + Fight + "buttons/btn_checkmap", "wait 1", "show UI Root/WorldMapPanel(Clone)",
                "click UI Root/WorldMapPanel(Clone)/Scroll View/map/ChapterPoint(Clone)", "wait 1", "show UI Root/SweepingPanel(Clone)"));
            Assert.Contains("txt_CrossName [UILabel: Stage 10]", screen);
            Assert.Contains("Label [UILabel: Stage 5]", screen);
            Assert.Contains("icon [UISprite: monster_icon_23]", screen);
        }
    }

    /// <summary>
    /// Goes from the map to the chapter point and then to the sweep confirm panel, where count is
    /// typed into inp_count before confirming. The string is typed as given, so both "2" and "0"
    /// reach the input.
    /// </summary>
    static string[] Sweep(string count)
    {
        return InFight("click " + Fight + "buttons/btn_checkmap", "wait 1", "click UI Root/WorldMapPanel(Clone)/Scroll View/map/ChapterPoint(Clone)", "wait 1",
            "click UI Root/SweepingPanel(Clone)/btn_sweepping", "wait 1", "type UI Root/SweepingConfirmPanel(Clone)/content/inp_count " + count,
            "click UI Root/SweepingConfirmPanel(Clone)/btn_sweepping", "wait 0.5", "show UI Root");
    }

    [Fact]
    public void SweepSendsTheChapterAndCountAndShowsTheDrops()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            string screen = run.PlayLoggedIn(Sweep("2"));
            // Field 2 of 6001 equals the typed count of 2.
            Assert.Contains("recv type=2 id=6001 {1: 1, 2: 2}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Goldx900]", screen);
        }
    }

    [Fact]
    public void SweepOfNoTimesSendsNothing()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            string screen = run.PlayLoggedIn(Sweep("0"));
            // With a typed count of 0, no 6001 is sent at all, and the prompt asking for a count
            // is shown.
            Assert.DoesNotContain("id=6001", run.ServerLog);
            Assert.Contains("content [UILabel: Choose how many sweeps]", screen);
        }
    }

    [Fact]
    public void QuickBattleShowsWhatItGained()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            string screen = run.PlayLoggedIn(InFight("click " + Fight + "buttons/btn_fastbattle", "wait 1", "click UI Root/QuickBattlePanel(Clone)/btn_ok", "wait 1", "show UI Root"));
            Assert.Contains("recv type=2 id=6003 {}", run.ServerLog);
            Assert.Contains("Quick battle done: 700 exp, 1500 gold, 2 equipment", screen);
        }
    }

    [Fact]
    public void LootSettingsSendTheChosenQualitiesAndKeepThem()
    {
        const string content = "UI Root/BattleSettingPanel(Clone)/content/";
        using (Run run = new Run("login.json", "battle.json"))
        {
            string screen = run.PlayLoggedIn(InFight("click " + Fight + "buttons/btn_setup", "wait 1", "click " + content + "option_white/btn_check",
                "click " + content + "option_blue/btn_check", "click " + content + "btn_save", "wait 1", "click " + Fight + "buttons/btn_setup", "wait 1",
                "show " + content + "option_blue"));
            // Field 1 is logged twice, once for each value, after the two toggles were clicked and
            // saved.
            Assert.Contains("recv type=2 id=6005 {1: 2, 1: 3}", run.ServerLog);
            // The settings panel is reopened after saving, and option_blue must still show its
            // toggle on.
            Assert.Contains("btn_check [UIToggle: on]", screen);
        }
    }

    [Fact]
    public void PatrolRewardShowsTheDropsAndRestartsTheCountdown()
    {
        using (Run run = new Run("login.json", "battle.json"))
        {
            // The reward button is clicked twice, with the screen dumped between the two clicks.
            string screen = run.PlayLoggedIn(InFight("click " + Fight + "searchReward/btn_searchReward", "wait 2", "show UI Root",
                "click " + Fight + "searchReward/btn_searchReward", "wait 1"));
            // Only one 6009 may appear, so the second click, made after the reward, sends nothing.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.ServerLog, "recv type=2 id=6009 \\{\\}"));
            Assert.Contains("txt_value [UILabel: Goldx300]", screen);
            Assert.Contains("count [UILabel: 1/5]", screen);
            // Only the prefix up to the first seconds digit is matched, so any later digits pass.
            Assert.Contains("time [UILabel: 9分5", screen);
        }
    }
}
