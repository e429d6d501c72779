/*
 * Checks the main screen after login: role info, red points, the next unlock hint, the offline
 * reward, the notice, music settings, gift codes, the new pet egg, online reward pushes and the
 * new role tutorial. Fixtures layered after main.json switch the server answers to refusals or
 * online pushes. main-guide.json takes the place of main.json for the tutorial. Commands expands a
 * "watch" marker into repeated dumps, so tips that close themselves are caught. The music test
 * calls PlayLoggedIn twice on one Run to see a saved value read back.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class MainTests
{
    const string Main = "UI Root/MainPanel(Clone)";
    /// <summary>
    /// Clicking the player icon border brings up GameSettingPanel, and the settings and code
    /// buttons are reached from there.
    /// </summary>
    const string Icon = "click " + Main + "/MenuBtn/playerInfo/IconBorder";

    /// <summary>The commands given, each "watch" made ten shows of the screen half a second apart, so
    /// tips that close themselves are seen while open.</summary>
    static string[] Commands(params string[] commands)
    {
        List<string> all = new List<string>();
        foreach (string command in commands)
        {
            if (command != "watch")
            {
                all.Add(command);
                continue;
            }
            // Each "watch" adds twenty commands, five seconds of half-second waits in all. Other
            // commands pass through unchanged and keep their order.
            for (int i = 0; i < 10; i++)
            {
                all.Add("wait 0.5");
                all.Add("show UI Root");
            }
        }
        return all.ToArray();
    }

    [Fact]
    public void MainScreenShowsRoleRedPointsNextUnlockOfflineRewardAndNotice()
    {
        using (Run run = new Run("login.json", "main.json"))
        {
            // The offline reward tip has closed by the end of the login; shown by its path, it keeps its text.
            string screen = run.PlayLoggedIn("show UI Root", "show UI Root/AtkChangePanel(Clone)", "click " + Main + "/BG/bgTop/btn_mail", "wait 0.5", "show UI Root");
            // This type 1 entry is matched exactly, hex bytes included, while the bag test checks
            // only its id.
            Assert.Contains("recv type=1 id=397 hex=0006746573746572", run.ServerLog);
            Assert.Contains("NickName [UILabel: Hero]", screen);
            Assert.Contains("money [UILabel: 1200]", screen);
            Assert.Contains("txt_value [UILabel: 10/500]", screen);
            // A point child must sit on the line after TeamBtn. The pattern accepts either line
            // ending and any indentation.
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
            // The pattern needs btn_music with an empty UISpriteSelf value and a state line right
            // after it.
            string muted = @"btn_music \[UISpriteSelf: \]\r?\n\s+state";
            string setting = "UI Root/SettingPanel(Clone)";
            string first = run.PlayLoggedIn(Icon, "wait 0.5", "click UI Root/GameSettingPanel(Clone)/btn_setting", "wait 0.5",
                "show " + setting, "click " + setting + "/content/btn_music", "show " + setting, "click " + setting + "/mask", "wait 0.5");
            // The first play dumps the setting panel before and after the music click. Exactly one
            // of those dumps may match, so the click changed the state.
            Assert.Single(Regex.Matches(first, muted));
            // A second PlayLoggedIn on the same Run reopens the setting panel and must read the
            // music state back. btn_sound is checked in the same empty-sprite form, followed by
            // mask.
            string second = run.PlayLoggedIn(Icon, "wait 0.5", "click UI Root/GameSettingPanel(Clone)/btn_setting", "wait 0.5", "show " + setting);
            Assert.Matches(muted, second);
            Assert.Matches(@"btn_sound \[UISpriteSelf: \]\r?\n\s+mask", second);
        }
    }

    [Fact]
    public void CdKeySendsTheCodeAndShowsTheReward()
    {
        using (Run run = new Run("login.json", "main.json"))
        {
            string screen = run.PlayLoggedIn(Icon, "wait 0.5", "click UI Root/GameSettingPanel(Clone)/btn_code", "wait 0.5",
                "type UI Root/CDKeyPanel(Clone)/content/inp_code GIFT2024", "click UI Root/CDKeyPanel(Clone)/btn_ok", "wait 3", "show UI Root");
            Assert.Contains("recv type=2 id=10501 {1: \"GIFT2024\"}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Goldx500]", screen);
        }
    }

    [Fact]
    public void EmptyCdKeyIsRefused()
    {
        // main-refused.json makes the server refuse. The empty code is still sent as "", and the
        // error text shows with no RewardPanel.
        using (Run run = new Run("login.json", "main.json", "main-refused.json"))
        {
            string screen = run.PlayLoggedIn(Commands(Icon, "wait 0.5", "click UI Root/GameSettingPanel(Clone)/btn_code", "wait 0.5",
                "click UI Root/CDKeyPanel(Clone)/btn_ok", "watch"));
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
            // The egg panel is dumped 0.3 after the egg is clicked, and its timer must read zeros.
            // The claim button sends id 9, and both pets appear as rewards.
            string screen = run.PlayLoggedIn("click " + egg + "/RewardEgg/img", "wait 0.3", "show " + egg,
                "click " + egg + "/RewardPanel/btn", "wait 3", "show UI Root");
            Assert.Contains("recv type=2 id=9 {}", run.ServerLog);
            Assert.Contains("txt_timer [UILabel: 00:00:00]", screen);
            Assert.Contains("txt_value [UILabel: Pet 2x1]", screen);
            Assert.Contains("txt_value [UILabel: Pet 3x1]", screen);
            // Across both dumps in the screen text, the NewPetPackagePanel name may occur just
            // once.
            Assert.Single(Regex.Matches(screen, "NewPetPackagePanel"));
        }
    }

    [Fact]
    public void RefusedNewPetPackageKeepsTheEgg()
    {
        using (Run run = new Run("login.json", "main.json", "main-refused.json"))
        {
            string egg = Main + "/NewPetPackagePanel(Clone)";
            string screen = run.PlayLoggedIn(Commands("click " + egg + "/RewardEgg/img", "wait 0.3", "click " + egg + "/RewardPanel/btn", "watch"));
            Assert.Contains("recv type=2 id=9 {}", run.ServerLog);
            Assert.Contains("content [UILabel: Already claimed]", screen);
            // After the refusal, the egg panel must still have its RewardPanel child, and the
            // claimed pet must not appear.
            Assert.Matches(@"NewPetPackagePanel\(Clone\)\r?\n\s+RewardPanel", screen);
            Assert.DoesNotContain("Pet 3x1", screen);
        }
    }

    [Fact]
    public void OnlineRewardPushShowsTheTips()
    {
        using (Run run = new Run("login.json", "main.json", "main-online.json"))
        {
            // After a wait of 2, three watches add fifteen more seconds of dumps to catch the tips
            // from the pushed 6011.
            string screen = run.PlayLoggedIn(Commands("wait 2", "watch", "watch", "watch"));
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
            string pack = Main + "/MenuBtn/Horizontal/Container/PackBtn";
            // The intro's StartTip is tapped first. Then a PackBtn click outside the guide's event
            // mask is rejected and no PackPanel opens. After that, two clickWidget taps move the
            // guide on, and the second one brings up FightPanel.
            string screen = run.PlayLoggedIn("wait 2", "show UI Root/FirstIntroducePanel(Clone)",
                "click UI Root/FirstIntroducePanel(Clone)/StartTip", "wait 0.5", "show " + guide, "click " + pack, "wait 0.5",
                "click " + guide + "/clickWidget", "wait 0.5", "show " + guide,
                "click " + guide + "/clickWidget", "wait 1", "show " + guide, "show UI Root");
            // The two step reports differ only in their last #-separated part, 1_3 and then 1_4.
            Assert.Contains("recv type=2 id=11 {1: \"8_0#9_0#1_3\"}", run.ServerLog);
            Assert.Contains("recv type=2 id=11 {1: \"8_0#9_0#1_4\"}", run.ServerLog);
            Assert.Contains("tipLabel1 [UILabel: Intro line 1]", screen);
            Assert.Contains("content [UILabel: Story 1: welcome.]", screen);
            Assert.Matches(@"clickWidget\r?\n\s+arrow", screen);
            Assert.Contains("FightPanel(Clone)", screen);
            Assert.Contains("content [UILabel: Story 2: fight the boss when its button shows.]", screen);
            Assert.Contains("[player] not in the event mask: " + pack, screen);
            Assert.DoesNotContain("PackPanel", screen);
        }
    }
}
