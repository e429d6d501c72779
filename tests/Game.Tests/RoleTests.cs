using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RoleTests
{
    /// <summary>
    /// Widget paths are full paths from UI Root. Right and Skills extend Role, so renaming one
    /// level changes every path below it.
    /// </summary>
    const string Role = "UI Root/RolePanel(Clone)";
    const string Right = Role + "/RightWidget";
    const string Skills = Right + "/SkiAbContaine";

    static string[] OpenRole(params string[] commands)
    {
        // The one-second wait after the RoleBtn click lets the panel open before the caller's
        // commands address its widgets.
        return new[] { "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/RoleBtn", "wait 1" }.Concat(commands).ToArray();
    }

    [Fact]
    public void RolePanelShowsTheAttributesAndTheWornEquipment()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string screen = run.PlayLoggedIn(OpenRole("show " + Role));
            Assert.Contains("recv type=1 id=397", run.ServerLog);
            Assert.Contains("icon [UISprite: item_icon_1001]", screen);
            Assert.Contains("Label [UILabel: Archer]", screen);
            Assert.Contains("Label [UILabel: Lv.10]", screen);
            // Output lines are joined with AppendLine, which writes \r\n on Windows, so carriage
            // returns are stripped before matching. The eight-space indent pins the value label as
            // the line straight after the Attack label.
            Assert.Contains("Attack [UILabel: Physical attack]\n        Label [UILabel: 113]", screen.Replace("\r", ""));
        }
    }

    [Fact]
    public void WearingFromRoleEquipListSendsTheItemAndFillsTheSlot()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            // The list opened from slot 1 is dumped before its first entry's btn_change is
            // clicked. The three-second wait lets the reply arrive before the role panel is
            // dumped.
            string screen = run.PlayLoggedIn(OpenRole("click " + Role + "/LeftWidget/Equips/1", "wait 1", "show UI Root/RoleEquipList(Clone)",
                "click UI Root/RoleEquipList(Clone)/CurEquipExistSV/0/btn_change", "wait 3", "show " + Role));
            Assert.Contains("recv type=2 id=7505 {1: \"i11\"}", run.ServerLog);
            Assert.Contains("txt_name [UILabel: [8bd5ce]Bow 2[-]]", screen);
            Assert.Contains("icon [UISprite: item_icon_1011]", screen);
            // Physical attack rises from 113 in the first test to 160 once Bow 2 is worn, so the
            // attribute refresh after the reply is checked as well.
            Assert.Contains("Attack [UILabel: Physical attack]\n        Label [UILabel: 160]", screen.Replace("\r", ""));
        }
    }

    [Fact]
    public void AnEmptySlotWithNothingToWearOpensNoList()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string screen = run.PlayLoggedIn(OpenRole("click " + Role + "/LeftWidget/Equips/2", "wait 1", "show UI Root"));
            // With nothing to wear, no request may be sent, and the whole UI Root dump must still
            // hold the role panel and no equip list.
            Assert.DoesNotContain("recv type=2 id=7505", run.ServerLog);
            Assert.Contains("RolePanel(Clone)", screen);
            Assert.DoesNotContain("RoleEquipList(Clone)", screen);
        }
    }

    [Fact]
    public void BetterGearFromMailOpensFastEquipPanelWhoseButtonWearsIt()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_mail", "wait 1", "click UI Root/MailPanel(Clone)/btn_Get", "wait 3",
                "show UI Root/FastEquipPanel(Clone)", "click UI Root/FastEquipPanel(Clone)/RoleEquipItem/btn_change", "wait 3", "show UI Root");
            Assert.Contains("recv type=2 id=7505 {1: \"i13\"}", run.ServerLog);
            Assert.Contains("txt_name [UILabel: [ffedd5]Armor 1[-]]", screen);
            // Only the final show UI Root dump is searched, because the earlier show of
            // FastEquipPanel prints the panel's name. If no UI Root text were printed at all,
            // Substring(-1) would throw and fail the test.
            Assert.DoesNotContain("FastEquipPanel(Clone)", screen.Substring(screen.LastIndexOf("UI Root")));
        }
    }

    [Fact]
    public void SkillsAreLearnedAssignedAndLevelledUp()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string screen = run.PlayLoggedIn(OpenRole("click " + Right + "/Tag/btn_middle", "wait 0.5", "click " + Skills + "/btn_lock", "wait 0.5",
                "click UI Root/RoleLockSkillPanel(Clone)/ScrollView/skill0/btn", "wait 3", "show UI Root/RoleLockSkillPanel(Clone)",
                "click UI Root/RoleLockSkillPanel(Clone)/mask", "wait 0.5", "click " + Skills + "/grid/2", "wait 0.5", "show UI Root/RoleChangeSkillPanel(Clone)",
                "click UI Root/RoleChangeSkillPanel(Clone)/ScrollView/skill0/btn", "wait 3", "click " + Skills + "/grid/1/btn", "wait 3", "show " + Skills));
            Assert.Contains("recv type=2 id=1001 {1: 102}", run.ServerLog);
            // The map repeats field 1 once per entry: (1, 101) and then (2, 102).
            Assert.Contains("recv type=2 id=1005 {1: {1: 1, 2: 101}, 1: {1: 2, 2: 102}}", run.ServerLog);
            Assert.Contains("recv type=2 id=1003 {1: 1}", run.ServerLog);
            Assert.Contains("empty [UILabel: No skills to learn]", screen);
            Assert.Contains("txt_other [UILabel: Change]", screen);
            Assert.Contains("name [UILabel: Skill 102]", screen);
            Assert.Contains("lv [UILabel: Lv.2]", screen);
            Assert.Contains("txt_sp [UILabel: 1]", screen);
        }
    }

    [Fact]
    public void LevellingUpASkillWithTooFewPointsSendsNothing()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string screen = run.PlayLoggedIn(OpenRole("click " + Right + "/Tag/btn_middle", "wait 0.5", "click " + Skills + "/grid/1/btn", "wait 3",
                "click " + Skills + "/grid/1/btn", "wait 1", "show " + Skills));
            // Assert.Single on the match collection requires exactly one level-up request. The
            // first click sends it; the second, made with too few points, must not.
            Assert.Single(Regex.Matches(run.ServerLog, "recv type=2 id=1003"));
            Assert.Contains("txt_sp [UILabel: 3]", screen);
        }
    }

    [Fact]
    public void ChangingOccupationWithATaskUndoneIsRefused()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string screen = run.PlayLoggedIn(OpenRole("click " + Right + "/Tag/btn_down", "wait 0.5", "click " + Right + "/ProContainer/btn_sure", "wait 0.5",
                "show UI Root/FeedBackPanel(Clone)"));
            // The trailing space keeps the match to id 5 alone, so a logged id=501 would not count
            // as a change request.
            Assert.DoesNotContain("recv type=2 id=5 ", run.ServerLog);
            Assert.Contains("content [UILabel: Class tasks not done]", screen);
        }
    }

    [Fact]
    public void ATaskGoButtonLeadsToItsJobAndThenTheChangeSendsTheNextOccupation()
    {
        using (Run run = new Run("login.json", "role.json"))
        {
            string task = Right + "/ProContainer/OccupationYes/container/RoleTaskItem(Clone)";
            // The go button leads to the smelt panel. After smelting and closing that panel, the
            // role panel is reopened from the main menu and the change is confirmed. Six seconds
            // pass for the change panel to appear, then its Collider is clicked to dismiss it.
            string screen = run.PlayLoggedIn(OpenRole("click " + Right + "/Tag/btn_down", "wait 0.5", "show " + Right + "/ProContainer", "click " + task + "/go", "wait 1",
                "click UI Root/SmeltPanel(Clone)/SmeltWidget/btn_smelt", "wait 4", "click UI Root/SmeltPanel(Clone)/window1/Top/btn_close", "wait 1",
                "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/RoleBtn", "wait 1", "click " + Right + "/Tag/btn_down", "wait 0.5",
                "click " + Right + "/ProContainer/btn_sure", "wait 6", "show UI Root/ZhuanZhiPanel(Clone)",
                "click UI Root/ZhuanZhiPanel(Clone)/Collider", "wait 1", "show " + Right + "/ProContainer"));
            Assert.Contains("recv type=2 id=7511 {1: \"i11\"}", run.ServerLog);
            Assert.Contains("recv type=2 id=5 {1: 2}", run.ServerLog);
            Assert.Contains("describe [UILabel: Smelt 1 equipment]", screen);
            // Line endings are normalised as in the first test, and model_3(Clone) must be the
            // next line under huo.
            Assert.Contains("huo\n      model_3(Clone)", screen.Replace("\r", ""));
            Assert.Contains("txt_max [UILabel: Highest class reached]", screen);
            Assert.Contains("icon [UISprite: occ_icon_2_m]", screen);
        }
    }
}
