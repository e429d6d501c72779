/*
 * Drives the tower flow in fresh Runs seeded with login.json and tower.json. Enter opens the
 * tower, scrolls the floor list and goes in, and Boss adds the confirmed boss challenge; each
 * helper appends the test's own commands. The tests check the logged tower and fight requests and
 * the labels printed afterwards.
 */
using System.Linq;
using Xunit;

public class TowerTests
{
    const string Main = "UI Root/MainPanel(Clone)/BG/bgTop/btn_fengmo", Tower = "UI Root/TowerMainPanel(Clone)/";
    /// <summary>
    /// The path keeps the space in Scroll View, as the widget is named.
    /// </summary>
    const string Rows = "UI Root/TowerSpacePanel(Clone)/Choose/Scroll View/";

    static string[] Enter(params string[] then)
    {
        // Dragging row 1 onto row 0 scrolls the list before btn_into. The txt_num dump taken first
        // is what the tries-left checks read.
        return new[] { "click " + Main, "wait 1", "show UI Root/TowerIntoPanel(Clone)/descBg/txt_num", "click UI Root/TowerIntoPanel(Clone)/tower/btn_space", "wait 1",
            "drag " + Rows + "1 " + Rows + "0", "wait 0.5", "show UI Root/TowerSpacePanel(Clone)/btn_into", "click UI Root/TowerSpacePanel(Clone)/btn_into", "wait 1" }.Concat(then).ToArray();
    }

    static string[] Boss(params string[] then)
    {
        return Enter(new[] { "click " + Tower + "btn_boss", "wait 0.5", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 1" }.Concat(then).ToArray());
    }

    [Fact]
    public void SpaceEntersTheChosenFloor()
    {
        using (Run run = new Run("login.json", "tower.json"))
        {
            string screen = run.PlayLoggedIn(Enter("show " + Tower + "btn_return"));
            Assert.Contains("recv type=2 id=3540 {1: 3}", run.ServerLog);
            Assert.Contains("txt_num [UILabel: Tries left: 3]", screen);
            Assert.Contains("txt_price [UILabel: 20]", screen);
            Assert.Contains("txt_Desc [UILabel: Floor 3]", screen);
        }
    }

    [Fact]
    public void ChallengeWithoutTriesIsRefused()
    {
        // tower-spent.json is given as a third replies file, and with it the tries label is
        // expected to read 0.
        using (Run run = new Run("login.json", "tower.json", "tower-spent.json"))
        {
            // btn_challenge is pressed straight from the entry panel, without going through Enter.
            string screen = run.PlayLoggedIn("click " + Main, "wait 1", "click UI Root/TowerIntoPanel(Clone)/descBg/btn_challenge", "wait 0.3", "show UI Root");
            Assert.DoesNotContain("id=3540", run.ServerLog);
            Assert.Contains("txt_num [UILabel: Tries left: 0]", screen);
            Assert.Contains("content [UILabel: No tries left]", screen);
            Assert.DoesNotContain("TowerMainPanel", screen);
        }
    }

    [Fact]
    public void BossFightEndsWithRewardsAndTheTowerShowsScoreLogAndFloorRewards()
    {
        using (Run run = new Run("login.json", "tower.json"))
        {
            // The 55-second wait lets the boss fight end before its rewards are dumped. The tower
            // is then reopened to read the score, the system log and, through btn_challge, the
            // floor rewards.
            string screen = run.PlayLoggedIn(Boss("wait 55", "show UI Root/RewardPanel(Clone)", "click UI Root/RewardPanel(Clone)/btn_ok",
                "click UI Root/FightPanel(Clone)/down/btn_back", "wait 0.5", "click " + Main, "wait 1", "show " + Tower + "txt_jifen",
                "show " + Tower + "systemInfo", "click " + Tower + "btn_challge", "wait 0.5", "show UI Root/TowerRewardPanel(Clone)"));
            Assert.Contains("recv type=2 id=6501 {1: 3, 4: \"\"}", run.ServerLog);
            // Only the start of field 4 is fixed, so its contents are left unchecked.
            Assert.Contains("recv type=2 id=6503 {1: 3, 4: {1: ", run.ServerLog);
            Assert.Contains("recv type=2 id=3545 {}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Gem Shard 1x2]", screen);
            Assert.Contains("txt_jifen\n  txt_value [UILabel: 20]", screen);
            Assert.Contains("Rival found Gem", screen);
            Assert.Contains("txt_value [UILabel: Pet Food 1x1]", screen);
        }
    }

    [Fact]
    public void BossIsRefusedWhileATowerFightRuns()
    {
        using (Run run = new Run("login.json", "tower.json"))
        {
            // Backing out of a running fight and asking for the boss again must be refused in the
            // game.
            string screen = run.PlayLoggedIn(Boss("click UI Root/FightPanel(Clone)/down/btn_back", "wait 0.5", "click " + Main, "wait 1",
                "click " + Tower + "btn_boss", "wait 0.5", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 0.3", "show UI Root/FeedBackPanel(Clone)"));
            // The trailing space keeps the match to id 6501 itself, so exactly one boss request
            // may be logged.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.ServerLog, "id=6501 "));
            Assert.Contains("content [UILabel: A battle is already under way]", screen);
        }
    }
}
