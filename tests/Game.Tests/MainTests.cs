using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class MainTests
{
    const string Main = "UI Root/MainPanel(Clone)";
    static readonly string[] Login = { "wait 1", "type UI Root/LoginPanel/Input tester", "click UI Root/LoginPanel/LoginBtn" };

    static string Dump(Run run, string screen, [System.Runtime.CompilerServices.CallerMemberName] string name = "")
    {
        System.IO.File.WriteAllText("/tmp/hB/" + name + ".txt", screen + "\n=====\n" + run.ServerLog);
        return screen;
    }

    static string[] After(params string[] commands)
    {
        List<string> all = new List<string>(Login);
        all.AddRange(commands);
        return all.ToArray();
    }

    [Fact]
    public void MainScreenShowsRoleRedPointsNextUnlockOfflineRewardAndNotice()
    {
        using (Run run = new Run("login.json", "main.json"))
        {
            string screen = Dump(run, run.Play("Login", After("wait 2", "show UI Root", "wait 3", "click " + Main + "/BG/bgTop/btn_mail", "wait 1", "show UI Root")));
            Assert.Contains("recv type=1 id=397 hex=0006746573746572", run.ServerLog);
            Assert.Contains("NickName [UILabel: Hero]", screen);
            Assert.Contains("money [UILabel: 1200]", screen);
            Assert.Contains("txt_value [UILabel: 10/500]", screen);
            Assert.Matches(@"TeamBtn\r?\n\s+point", screen);
            Assert.Contains("txt_open [UILabel: 主角6级开启]", screen);
            Assert.Contains("获得金币：800", screen);
            Assert.Contains("text [UILabel: Server maintenance at noon]", screen);
            Assert.Contains("MailPanel(Clone)", screen);
        }
    }

    [Fact]
    public void MusicToggleIsSavedAndReadBackOnTheNextStart()
    {
        using (Run run = new Run("login.json", "main.json"))
        {
            string[] open = { "wait 4", "click " + Main + "/MenuBtn/playerInfo/IconBorder", "wait 0.5", "click UI Root/GameSettingPanel(Clone)/btn_setting", "wait 0.5" };
            string muted = @"btn_music \[UISpriteSelf: \]\r?\n\s+state";
            string first = run.Play("Login", After(open[0], open[1], open[2], open[3], open[4], "show UI Root/SettingPanel(Clone)",
                "click UI Root/SettingPanel(Clone)/content/btn_music", "show UI Root/SettingPanel(Clone)", "click UI Root/SettingPanel(Clone)/mask", "wait 0.5"));
            Assert.Single(Regex.Matches(first, muted));
            string second = run.Play("Login", After(open[0], open[1], open[2], open[3], open[4], "show UI Root/SettingPanel(Clone)"));
            Assert.Matches(muted, second);
            Assert.Matches(@"btn_sound \[UISpriteSelf: \]\r?\n\s+mask", second);
        }
    }

    [Fact]
    public void CdKeySendsTheCodeAndShowsTheReward()
    {
        using (Run run = new Run("login.json", "main.json"))
        {
            string screen = Dump(run, run.Play("Login", After("wait 4", "click " + Main + "/MenuBtn/playerInfo/IconBorder", "wait 0.5",
                "click UI Root/GameSettingPanel(Clone)/btn_code", "wait 0.5", "type UI Root/CDKeyPanel(Clone)/content/inp_code GIFT2024",
                "click UI Root/CDKeyPanel(Clone)/btn_ok", "wait 0.5", "show UI Root/RewardPanel(Clone)")));
            Assert.Contains("recv type=2 id=10501 {1: \"GIFT2024\"}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Goldx500]", screen);
        }
    }

    [Fact]
    public void EmptyCdKeyIsRefused()
    {
        using (Run run = new Run("login.json", "main.json", "main-refused.json"))
        {
            string screen = Dump(run, run.Play("Login", After("wait 4", "click " + Main + "/MenuBtn/playerInfo/IconBorder", "wait 0.5",
                "click UI Root/GameSettingPanel(Clone)/btn_code", "wait 0.5", "click UI Root/CDKeyPanel(Clone)/btn_ok", "wait 0.3", "show UI Root")));
            Assert.Contains("recv type=2 id=10501 {1: \"\"}", run.ServerLog);
            Assert.Contains("content [UILabel: Enter a valid gift code]", screen);
            Assert.DoesNotContain("RewardPanel(Clone)", screen);
        }
    }

    [Fact]
    public void NewPetPackageEggClaimsThePet()
    {
        using (Run run = new Run("login.json", "main.json"))
        {
            string egg = Main + "/NewPetPackagePanel(Clone)";
            string screen = Dump(run, run.Play("Login", After("wait 4", "click " + egg + "/RewardEgg/img", "wait 0.3", "show " + egg,
                "click " + egg + "/RewardPanel/btn", "wait 0.5", "show UI Root")));
            Assert.Matches(new Regex(@"^recv type=2 id=9$", RegexOptions.Multiline), run.ServerLog);
            Assert.Contains("txt_timer [UILabel: 00:00:00]", screen);
            Assert.Contains("txt_value [UILabel: Pet 2x1]", screen);
            Assert.Contains("txt_value [UILabel: Pet 3x1]", screen);
            Assert.Equal(1, Regex.Matches(screen, "NewPetPackagePanel").Count);
        }
    }

    [Fact]
    public void OnlineRewardPushShowsTheTips()
    {
        using (Run run = new Run("login.json", "main.json", "main-online.json"))
        {
            List<string> commands = new List<string>(After("wait 3"));
            for (int i = 0; i < 20; i++)
            {
                commands.Add("wait 0.5");
                commands.Add("show UI Root");
            }
            string screen = Dump(run, run.Play("Login", commands.ToArray()));
            Assert.Contains("sent type=2 id=6011", run.ServerLog);
            Assert.Contains("content [UILabel: 获得经验*60  金币*40]", screen);
        }
    }

    [Fact]
    public void NewRoleTutorialRunsItsStepsAndReportsThem()
    {
        using (Run run = new Run("login.json", "main-guide.json"))
        {
            string guide = "UI Root/GuidePanel(Clone)";
            string screen = Dump(run, run.Play("Login", After("wait 8", "show UI Root/FirstIntroducePanel(Clone)",
                "click UI Root/FirstIntroducePanel(Clone)/StartTip", "wait 0.5", "show " + guide,
                "click " + guide + "/clickWidget", "wait 0.5", "show " + guide,
                "click " + guide + "/clickWidget", "wait 1", "show UI Root")));
            Assert.Contains("recv type=2 id=11 {1: \"8_0#9_0#1_3\"}", run.ServerLog);
            Assert.Contains("recv type=2 id=11 {1: \"8_0#9_0#1_4\"}", run.ServerLog);
            Assert.Contains("tipLabel1 [UILabel: Intro line 1]", screen);
            Assert.Contains("content [UILabel: Story 1: welcome.]", screen);
            Assert.Matches(@"clickWidget\r?\n\s+arrow", screen);
            Assert.Contains("FightPanel(Clone)", screen);
            Assert.Contains("content [UILabel: Story 2: fight the boss when its button shows.]", screen);
        }
    }
}
