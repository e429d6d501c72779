/*
 * Drives the arena screens on a logged-in Run built from JSON fixtures, using scripted click, wait
 * and show commands. Each test checks the server's receive log and the screen text returned by
 * PlayLoggedIn. Each test opens its own Run in a using block, so it is disposed when the test
 * ends. The message ids and payload prefixes it matches pin down what the client sent.
 */
using Xunit;

public class ArenaTests
{
    /// <summary>
    /// Shared command that clicks the main panel's union button. The first test issues it twice:
    /// once to enter the competitive panel, and again after leaving the fight so the award label is
    /// read afresh.
    /// </summary>
    const string Union = "click UI Root/MainPanel(Clone)/BG/bgBottom/btn_union";

    [Fact]
    public void ChallengeFightsTheOpponentAndShowsTheOutcome()
    {
        using (Run run = new Run("login.json", "arena.json"))
        {
            // Order matters here. The wait of 30 comes before BattleCountPanel is shown, its ok
            // button and the fight's back button come next, and only then is the panel reopened
            // and txt_curraward read.
            string screen = run.PlayLoggedIn(Union, "wait 1", "show UI Root/CompetitivePanel(Clone)",
                "click UI Root/CompetitivePanel(Clone)/RightWidget/ScrollView/0/button", "wait 30", "show UI Root/BattleCountPanel(Clone)",
                "click UI Root/BattleCountPanel(Clone)/ResultBg/btn_ok", "click UI Root/FightPanel(Clone)/down/btn_back", "wait 0.5", Union, "wait 1",
                "show UI Root/CompetitivePanel(Clone)/LeftWidget/txt_curraward");
            Assert.Contains("recv type=2 id=11503 {}", run.ServerLog);
            Assert.Contains("recv type=2 id=6501 {1: 2, 3: {1: \"2001\"}}", run.ServerLog);
            // Only a prefix of this 6503 payload is matched, so the rest of the message is left
            // free.
            Assert.Contains("recv type=2 id=6503 {1: 2, 3: {1: ", run.ServerLog);
            Assert.Contains("txt_name [UILabel: Rival]", screen);
            Assert.Contains("txt_count [UILabel: 剩余挑战次数：5]", screen);
            Assert.Contains("img_result [UISprite: shengz]", screen);
            Assert.Contains("txt_value [UILabel: 150]", screen);
            Assert.Contains("txt_curraward [UILabel: 25]", screen);
        }
    }

    [Fact]
    public void WithoutAttemptsTheRandomBattleOffersAPurchaseThatStartsIt()
    {
        // The third fixture, arena-spent.json, is layered after arena.json. With it the count
        // label reads 0, and the battleground button leads to a purchase dialog instead of a
        // fight.
        using (Run run = new Run("login.json", "arena.json", "arena-spent.json"))
        {
            string screen = run.PlayLoggedIn(Union, "wait 1", "show UI Root/CompetitivePanel(Clone)/RightWidget/txt_count", "click UI Root/CompetitivePanel(Clone)/RightWidget/Btn_Battleground",
                "wait 0.5", "show UI Root/DialogueTipsPanel(Clone)/content", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 1");
            Assert.Contains("recv type=2 id=6505 {}", run.ServerLog);
            // Confirming the purchase must not send id 6501, the message the first test expects
            // when a challenge starts.
            Assert.DoesNotContain("id=6501", run.ServerLog);
            Assert.Contains("txt_count [UILabel: 剩余挑战次数：0]", screen);
            Assert.Contains("是否花费60仙玉购买挑战次数", screen);
            Assert.Contains("剩余购买次数：3次", screen);
        }
    }

    [Fact]
    public void BattleLogListsTheReportedBattles()
    {
        using (Run run = new Run("login.json", "arena.json"))
        {
            string screen = run.PlayLoggedIn(Union, "wait 1", "click UI Root/CompetitivePanel(Clone)/LeftWidget/Btn_FightLog", "wait 1", "show UI Root/BattleResultPanel(Clone)");
            Assert.Contains("recv type=2 id=12001 {1: 1}", run.ServerLog);
            Assert.Contains("txt_name [UILabel: Rival]", screen);
            Assert.Contains("img_result [UISprite: sheng]", screen);
            Assert.Contains("txt_name [UILabel: Second]", screen);
            Assert.Contains("txt_figthing [UILabel: Power: 320]", screen);
            Assert.Contains("img_result [UISprite: shibai]", screen);
        }
    }
}
