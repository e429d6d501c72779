using Xunit;

public class TaskTests
{
    /// <summary>
    /// Tasks and Month are whole click commands passed first after the login; Chests is a path
    /// prefix that takes a chest index appended.
    /// </summary>
    const string Tasks = "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/TaskBtn";
    const string Month = "click UI Root/MainPanel(Clone)/MenuBtn/btn_monthSign";
    const string Chests = "UI Root/TaskPanel(Clone)/DailyTaskContent/ActiveContainer/bg_bar/";

    [Fact]
    public void FinishedTaskClaimSendsItsIdAndAnUnfinishedOneGoesWhereItPoints()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            // Daily row 0 is finished, so tips_get claims it with 9501 and task id 2001, and a
            // reward panel opens. After that panel is closed, achievement row 1 is unfinished, and
            // its button jumps to the screen it points to.
            string screen = run.PlayLoggedIn(Tasks, "wait 1",
                "click UI Root/TaskPanel(Clone)/DailyTaskContent/ScrollView/0/tips_get", "wait 4", "show UI Root",
                "click UI Root/RewardPanel(Clone)/btn_ok", "click UI Root/TaskPanel(Clone)/Tag/btn_achivement", "wait 0.5",
                "click UI Root/TaskPanel(Clone)/AchivementContent/ScrollView/1/button", "wait 1", "show UI Root");
            Assert.Contains("recv type=2 id=9501 {1: 2001}", run.ServerLog);
            Assert.Contains("[UILabel: Goldx500]", screen);
            Assert.Contains("[UILabel: Task 2003]", screen);
            // The jump is checked by the store panel appearing under UI Root.
            Assert.Contains("StorePanel(Clone)", screen);
        }
    }

    [Fact]
    public void ReachedActivityChestIsClaimedAndOpens()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            string screen = run.PlayLoggedIn(Tasks, "wait 1",
                "click " + Chests + "0", "wait 4", "show UI Root/RewardPanel(Clone)", "show " + Chests + "0");
            // Chest 0 is sent as 30 in field 1, not as its index.
            Assert.Contains("recv type=2 id=9503 {1: 30}", run.ServerLog);
            Assert.Contains("[UILabel: Jewelsx20]", screen);
            // After the claim, the chest's sprite changes from the _b state to the _a state; an
            // unreached chest keeps _b, as the next test checks.
            Assert.Contains("0 [UISprite: rwbaoxiang_a]", screen);
        }
    }

    [Fact]
    public void ChestAboveTheActivityPointsSendsNothing()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            string screen = run.PlayLoggedIn(Tasks, "wait 1",
                "click " + Chests + "1", "wait 1", "show " + Chests + "1");
            Assert.DoesNotContain("id=9503", run.ServerLog);
            Assert.Contains("1 [UISprite: rwbaoxiang_b]", screen);
        }
    }

    [Fact]
    public void MonthlyReSignAndCumulativeBoxAreSentAndShown()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            string screen = run.PlayLoggedIn(Month, "wait 1",
                "click UI Root/MonthPanel(Clone)/content/left/Scroll View/SignGrid(Clone)#1", "wait 0.5",
                "click UI Root/SignInfoPanel(Clone)/SkinPanel2/button", "wait 0.5", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 4",
                "show UI Root/RewardPanel(Clone)", "click UI Root/RewardPanel(Clone)/btn_ok", "wait 0.5",
                "click UI Root/MonthPanel(Clone)/content/box1", "wait 0.5", "click UI Root/RewardPanel(Clone)/btn_ok", "wait 4",
                "show UI Root/MonthPanel(Clone)");
            // Re-signing slot #1 after confirming the dialogue sends 3511 with 2 and 2; claiming
            // box1 then sends 3517 with 5.
            Assert.Contains("recv type=2 id=3511 {1: 2, 2: 2}", run.ServerLog);
            Assert.Contains("recv type=2 id=3517 {1: 5}", run.ServerLog);
            Assert.Contains("[UILabel: Pet Food 1x2]", screen);
            // After the re-sign, the month count reads 6 and box1 shows its claimed sprite.
            Assert.Contains("[UILabel: Signed in 6 days this month]", screen);
            Assert.Contains("box1 [UISprite: baoxiangk_d]", screen);
        }
    }

    [Fact]
    public void MonthlyBoxChosenWhileAnotherShowsKeepsItsButton()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            string screen = run.PlayLoggedIn(Month, "wait 1", "click UI Root/MonthPanel(Clone)/content/box1", "wait 0.5",
                "click UI Root/MonthPanel(Clone)/content/box2", "wait 0.5", "click UI Root/RewardPanel(Clone)/btn_ok", "wait 0.5",
                "show UI Root/FeedBackPanel(Clone)");
            // box2, chosen while box1's reward panel is up, still leads to its own requirement
            // notice once that panel's OK is clicked.
            Assert.Contains("Sign in 10 days to open this box", screen);
        }
    }

    [Fact]
    public void MonthlyBoxNotReachedIsRefused()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            string screen = run.PlayLoggedIn(Month, "wait 1",
                "click UI Root/MonthPanel(Clone)/content/box2", "wait 0.5", "click UI Root/RewardPanel(Clone)/btn_ok", "wait 0.5",
                "show UI Root/FeedBackPanel(Clone)");
            // box2 needs 10 sign-ins, more than the role has, so its OK only shows the notice and
            // no 3517 is sent.
            Assert.DoesNotContain("id=3517", run.ServerLog);
            Assert.Contains("Sign in 10 days to open this box", screen);
        }
    }

    [Fact]
    public void WeeklyTaskClaimSendsDayAndTaskAndALockedDayShowsItsRewards()
    {
        using (Run run = new Run("login.json", "tasks.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/btn_weekSign", "wait 1",
                "click UI Root/WeekSignPanel(Clone)/content/right/Scroll View/0/resultBtn", "wait 4",
                "show UI Root/RewardPanel(Clone)", "show UI Root/WeekSignPanel(Clone)/content/right",
                "click UI Root/RewardPanel(Clone)/btn_ok", "click UI Root/WeekSignPanel(Clone)/top/day3", "wait 1",
                "show UI Root/WeekRewardInfoPanel(Clone)");
            // Claiming the first weekly task sends the day, 2, and the task, 101.
            Assert.Contains("recv type=2 id=3530 {1: 2, 2: 101}", run.ServerLog);
            Assert.Contains("[UILabel: Goldx300]", screen);
            // The pattern allows \r\n or \n between lines, so it holds on either line ending, and
            // it ties the 5/5 label to the row named 2.
            Assert.Matches(@"2\r?\n\s+txt_desc \[UILabel: Reach level 5\(5/5\)\]", screen);
            // Clicking the locked day3 opens its reward info panel, which lists the rank reward.
            Assert.Contains("[UILabel: Rank 2-10]", screen);
        }
    }
}
