/*
 * End-to-end login tests: each one builds a Run from server data files, plays a scene with player
 * commands (wait, show, click, type, key), and checks two outputs: the returned screen text and
 * the Run's ServerLog of HTTP requests and messages. The update tests first write a version and a
 * file list into the persistent data folder, so the patch check has local state to compare
 * against. Log lines are matched as literal text, so any change in message ids, payload bytes or
 * label text fails these tests.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Hashes the whole file into 32 lowercase hex characters, two per byte, which is the form
    /// written into files.txt and compared after the download.
    /// </summary>
    static string Md5(string file)
    {
        using (MD5 md5 = MD5.Create())
        {
            return string.Concat(md5.ComputeHash(File.ReadAllBytes(file)).Select(b => b.ToString("x2")));
        }
    }

    [Fact]
    public void UpdateDownloadsTheChangedFilesAndLoadsLoginSDK()
    {
        using (Run run = new Run("login.json"))
        {
            string patch = Path.Combine(Run.Root, "tests", "Game.Tests", "data", "patch", "Android", "1");
            // Sets up the local state: notice.txt is listed with its real patch hash, so it counts
            // as current, while levels.txt is listed with hash 0, which cannot match, so the test
            // expects only levels.txt to be fetched.
            File.WriteAllText(Path.Combine(run.DataDir, "version"), "1#0");
            File.WriteAllText(Path.Combine(run.DataDir, "files.txt"), "notice.txt|" + Md5(Path.Combine(patch, "notice.txt")) + "|17\nlevels.txt|0|8");
            // The confirm dialog is shown before OkBtn is clicked, so its prompt text lands in
            // screen; the second wait gives the download and the LoginSDK scene time to appear.
            string screen = run.Play("Update", "wait 8", "show UI Root/confrim", "click UI Root/confrim/OkBtn", "wait 8", "show UI Root");
            Assert.Contains("http GET /Android/1/levels.txt 200", run.ServerLog);
            Assert.DoesNotContain("/Android/1/notice.txt", run.ServerLog);
            Assert.Contains("是否更新", screen);
            Assert.Contains("LoginSDKPanel", screen);
            Assert.Equal(Md5(Path.Combine(patch, "levels.txt")), Md5(Path.Combine(run.DataDir, "levels.txt")));
        }
    }

    [Fact]
    public void UpdateStopsWhenTheVersionFileFails()
    {
        // The patch folder holds no Android/version, so the patch server answers 404.
        using (Run run = new Run(Path.Combine("patch", "Android"), new[] { "login.json" }))
        {
            string screen = run.Play("Update", "wait 8", "show UI Root");
            // Without an answer for the version file, the update must not move on, so no
            // LoginSDKPanel may appear.
            Assert.Contains("http GET /Android/version 404", run.ServerLog);
            Assert.DoesNotContain("LoginSDKPanel", screen);
        }
    }

    [Fact]
    public void DeveloperLoginSendsTheAccountAndShowsTheMainPanel()
    {
        using (Run run = new Run("login.json"))
        {
            string screen = run.PlayLoggedIn("show UI Root");
            Assert.Contains("recv type=1 id=397 hex=0006746573746572", run.ServerLog);
            Assert.Contains("MainPanel(Clone)", screen);
        }
    }

    [Fact]
    public void RefusedLoginShowsTheTip()
    {
        using (Run run = new Run("refused.json"))
        {
            string screen = run.Play("Login", "wait 1", "type UI Root/LoginPanel/Input nobody", "click UI Root/LoginPanel/LoginBtn", "wait 6", "show UI Root");
            // This is the same message id as the accepted login; the payload differs because
            // another name is typed. The refusal is expected as a tip label, with no main panel.
            Assert.Contains("recv type=1 id=397 hex=00066E6F626F6479", run.ServerLog);
            Assert.Contains("Tips [UILabel: 登陆失败,编码5]", screen);
            Assert.DoesNotContain("MainPanel(Clone)", screen);
        }
    }

    [Fact]
    public void SdkLoginSendsTheSignCodeAndShowsTheMainPanel()
    {
        using (Run run = new Run("login.json"))
        {
            string screen = run.Play("LoginSDK", "wait 6", "click UI Root/LoginSDKPanel/btn_enterGame", "wait 8", "show UI Root");
            Assert.Contains("platform {\"msgId\":106", run.ServerLog);
            Assert.Contains("recv type=1 id=2 hex=000431303030000674657374657200", run.ServerLog);
            Assert.Contains("MainPanel(Clone)", screen);
        }
    }

    [Fact]
    public void RefusedSdkLoginCanBeTriedAgain()
    {
        using (Run run = new Run("refused.json"))
        {
            run.Play("LoginSDK", "wait 6", "click UI Root/LoginSDKPanel/btn_enterGame", "wait 4", "click UI Root/LoginSDKPanel/btn_enterGame", "wait 4");
            // Two login messages show that the button works again after a refusal; the space after
            // the id keeps longer ids that start with 2 from counting.
            Assert.Equal(2, Regex.Matches(run.ServerLog, "recv type=1 id=2 ").Count);
        }
    }

    [Fact]
    public void EnterGameShowsTheRoleFromTheSnapshot()
    {
        using (Run run = new Run("login.json"))
        {
            string screen = run.PlayLoggedIn("show UI Root/MainPanel(Clone)/MenuBtn");
            // The role labels must be filled from the snapshot message the server sends, and no
            // exception line may appear.
            Assert.Contains("sent type=2 id=1 SmPlayerRoleIntoGame", run.ServerLog);
            Assert.Contains("NickName [UILabel: Hero]", screen);
            Assert.Contains("Level [UILabel: 30]", screen);
            Assert.Contains("money [UILabel: 1200]", screen);
            Assert.DoesNotContain("[exception]", screen);
        }
    }

    [Fact]
    public void CreateRoleSendsNameAndGenderAndShowsTheMainPanel()
    {
        using (Run run = new Run("login.json", "newrole.json"))
        {
            string screen = run.PlayLoggedIn("type UI Root/RoleCreatePanel(Clone)/Input Lina", "click UI Root/RoleCreatePanel(Clone)/btn_girl",
                "click UI Root/RoleCreatePanel(Clone)/btn_sure", "wait 4", "show UI Root");
            // Clicking btn_girl is expected to put 2 in field 2, beside the name in field 1.
            Assert.Contains("recv type=2 id=3 {1: \"Lina\", 2: 2}", run.ServerLog);
            Assert.Contains("NickName [UILabel: Lina]", screen);
            Assert.DoesNotContain("RoleCreatePanel(Clone)", screen);
        }
    }

    [Fact]
    public void CreateRoleRefusesAnEmptyName()
    {
        using (Run run = new Run("login.json", "newrole.json"))
        {
            string screen = run.PlayLoggedIn("type UI Root/RoleCreatePanel(Clone)/Input", "click UI Root/RoleCreatePanel(Clone)/btn_sure", "wait 1", "show UI Root");
            // The space after the id keeps id=397, the login message that PlayLoggedIn also
            // produces, from matching; an empty name must send no create message at all.
            Assert.DoesNotContain("id=3 ", run.ServerLog);
            Assert.Contains("RoleCreatePanel(Clone)", screen);
            Assert.DoesNotContain("MainPanel(Clone)", screen);
        }
    }

    [Fact]
    public void LogoutSends3AndReturnsToLoginSDK()
    {
        using (Run run = new Run("login.json"))
        {
            string screen = run.Play("LoginSDK", "wait 6", "click UI Root/LoginSDKPanel/btn_enterGame", "wait 8", "click UI Root/MainPanel(Clone)/MenuBtn/playerInfo/IconBorder",
                "wait 1", "click UI Root/GameSettingPanel(Clone)/btn_logout", "wait 3", "show UI Root");
            // The pattern needs id=3 to end the line, so only a message with no payload counts,
            // and neither id=397 nor id=3 with a payload matches.
            Assert.Matches(@"recv type=1 id=3\r?\n", run.ServerLog);
            Assert.Contains("LoginSDKPanel", screen);
            Assert.DoesNotContain("MainPanel(Clone)", screen);
        }
    }

    [Fact]
    public void EscapeAsksAndQuits()
    {
        using (Run run = new Run("login.json"))
        {
            // Escape opens a confirm dialog; choosing yes must end the game, so the main panel is
            // gone from the final screen.
            string screen = run.PlayLoggedIn("key Escape", "wait 1", "show UI Root/DialogueTipsPanel(Clone)/content",
                "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 1", "show UI Root");
            Assert.Contains("content [UILabel: 你确定退出游戏吗?]", screen);
            Assert.DoesNotContain("MainPanel(Clone)", screen);
        }
    }

    [Fact]
    public void KickShowsTheReasonAndQuits()
    {
        using (Run run = new Run("login.json", "kicked.json"))
        {
            // With kicked.json added, the kick is expected during the wait; the server's message
            // is checked as logged hex, the reason as label text, and confirming the tip must
            // quit.
            string screen = run.PlayLoggedIn("wait 8", "show UI Root/TipsPanel(Clone)/content", "click UI Root/TipsPanel(Clone)/btn_yes", "wait 1", "show UI Root");
            Assert.Contains("sent type=1 id=4 hex=00000008", run.ServerLog);
            Assert.Contains("content [UILabel: Logged in elsewhere]", screen);
            Assert.DoesNotContain("MainPanel(Clone)", screen);
        }
    }
}
