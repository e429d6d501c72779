/*
 * Plays scripted UI sessions on the activity screens and checks what the test server received and
 * what was on screen. Each test opens a Run with login.json and activity.json. It passes
 * PlayLoggedIn a command list built by Open, made of clicks on a path, waits of some seconds, and
 * shows of a path. It then asserts on run.ServerLog and on the text PlayLoggedIn returns. The
 * using block disposes the Run once the asserts are done.
 */
using System.Collections.Generic;
using Xunit;

public class ActivityTests
{
    /// <summary>
    /// Both prefixes end in '/', so a child name can be appended directly, as in Land + "land1".
    /// </summary>
    const string Land = "UI Root/PlantTreeMainPanel(Clone)/", Tree = "UI Root/PlantTreePanel(Clone)/";

    /// <summary>MainPanel's fight button, the activity slot of ChallengePanel, then the given commands.</summary>
    static string[] Open(string activityId, params string[] commands)
    {
        // activityId is the name of a child under ChallengePanel's Scroll View ("1" and "2" here).
        // The wait after each click gives the next panel time to appear before the caller's
        // commands run.
        List<string> all = new List<string> { "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FightBtn", "wait 1", "click UI Root/ChallengePanel(Clone)/Scroll View/" + activityId, "wait 1" };
        all.AddRange(commands);
        return all.ToArray();
    }

    [Fact]
    public void FlyingChessBuysARollMovesAndRefusesWhenNoneAreLeft()
    {
        using (Run run = new Run("login.json", "activity.json"))
        {
            string screen = run.PlayLoggedIn(Open("1", "click UI Root/FlyingChessPanel(Clone)/btn_start", "wait 0.5",
                "show UI Root/DialogueTipsPanel(Clone)/content", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 7",
                "show UI Root/RewardPanel(Clone)/itemContent", "click UI Root/RewardPanel(Clone)/btn_ok",
                "click UI Root/FlyingChessPanel(Clone)/btn_start", "wait 0.5", "show UI Root/FeedBackPanel(Clone)"));
            Assert.Contains("recv type=2 id=2003 {}", run.ServerLog);
            Assert.Contains("recv type=2 id=2001 {}", run.ServerLog);
            // btn_start is clicked twice, but the regex count requires 2003 to have been received
            // exactly once. The second click must therefore end at the feedback panel checked
            // below rather than send another request.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.ServerLog, "recv type=2 id=2003"));
            Assert.Contains("Buy a roll for 100 jewels? (1 left today)", screen);
            Assert.Contains("[UILabel: Goldx150]", screen);
            Assert.Contains("content [UILabel: No rolls left]", screen);
        }
    }

    [Fact]
    public void PlantingATreeWithAPetSendsLandTreeManureAndPet()
    {
        using (Run run = new Run("login.json", "activity.json"))
        {
            string screen = run.PlayLoggedIn(Open("2", "click " + Land + "land1", "wait 1", "click " + Tree + "content/outline", "wait 1",
                "show UI Root/ChoosePetPanel(Clone)", "click UI Root/ChoosePetPanel(Clone)/Scroll View/0", "wait 1",
                "click " + Tree + "btn_plant", "wait 4", "show " + Land + "land1"));
            // The whole payload is matched literally, so both the field numbers and their values
            // (all 1 in this run) must agree.
            Assert.Contains("recv type=2 id=2005 {1: 1, 2: 1, 3: 1, 4: 1}", run.ServerLog);
            Assert.Contains("txt_addtion [UILabel: Bonus +8]", screen);
            // The regex accepts \r\n or \n and any indentation between land1, its time child and
            // txt_time. The label only has to start with 29, so the exact time left may vary.
            Assert.Matches(@"land1\r?\n\s+time\r?\n\s+txt_time \[UILabel: 29", screen);
        }
    }

    [Fact]
    public void SpeedUpHarvestAndOpeningLandWithJewelsAreSentAndShown()
    {
        using (Run run = new Run("login.json", "activity.json"))
        {
            string screen = run.PlayLoggedIn(Open("2", "click " + Land + "land2", "wait 0.5", "click UI Root/DialogueTipsPanel(Clone)/btn_yes",
                "wait 4", "show " + Land + "land2", "click " + Land + "land2", "wait 4", "show UI Root/RewardPanel(Clone)/itemContent",
                "click UI Root/RewardPanel(Clone)/btn_ok", "click " + Land + "land3", "wait 1", "click UI Root/PlantTreeConfirmPanel(Clone)/right/btn_buy",
                "wait 4", "show UI Root"));
            // \d+ leaves the second field of 2007 open, since the test does not fix that number.
            Assert.Matches(@"recv type=2 id=2007 \{1: 2, 2: \d+\}", run.ServerLog);
            Assert.Contains("recv type=2 id=2009 {1: 2}", run.ServerLog);
            Assert.Contains("recv type=2 id=2011 {1: 3}", run.ServerLog);
            Assert.Contains("txt_time [UILabel: Ready to harvest]", screen);
            Assert.Contains("[UILabel: Goldx100]", screen);
            Assert.Contains("content [UILabel: Land unlocked]", screen);
        }
    }

    [Fact]
    public void LandBossIsFoughtInTheIdleBattleAndItsWinOpensTheLand()
    {
        using (Run run = new Run("login.json", "activity.json"))
        {
            // The 40-second wait leaves room for the battle to finish before the whole UI Root is
            // dumped.
            string screen = run.PlayLoggedIn(Open("2", "click " + Land + "land3", "wait 1", "click UI Root/PlantTreeConfirmPanel(Clone)/left/btn_fighting",
                "wait 40", "show UI Root"));
            Assert.Contains("recv type=2 id=6501 {1: 4, 5: {1: 3}}", run.ServerLog);
            Assert.Contains("recv type=2 id=6503 {1: 4, 5: {1: 1}}", run.ServerLog);
            Assert.Contains("content [UILabel: Land unlocked]", screen);
            Assert.Matches(@"land3\r?\n\s+open\r?\n\s+txt_desc \[UILabel: Tap to plant\]", screen);
        }
    }

    [Fact]
    public void EggTreeWithoutAGuardPetIsRefused()
    {
        using (Run run = new Run("login.json", "activity.json"))
        {
            // Unlike the planting test, no pet is chosen before btn_plant; the tree is the child
            // named 4 under leftBg.
            string screen = run.PlayLoggedIn(Open("2", "click " + Land + "land1", "wait 1", "click " + Tree + "leftBg/4", "wait 0.5",
                "click " + Tree + "btn_plant", "wait 0.5", "show UI Root/FeedBackPanel(Clone)"));
            // Matching only "id=2005" rules out a request with that id and any payload, which is
            // the one the planting test expects.
            Assert.DoesNotContain("id=2005", run.ServerLog);
            Assert.Contains("content [UILabel: Choose a pet first]", screen);
        }
    }
}
