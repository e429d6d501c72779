using System.Text.RegularExpressions;
using Xunit;

public class SocialTests
{
    /// <summary>
    /// Path prefixes end in a slash so a child name can be appended; TrimEnd('/') turns a prefix
    /// back into the panel itself for a show.
    /// </summary>
    const string Mail = "UI Root/MailPanel(Clone)/";
    const string Chat = "UI Root/ChatPanel(Clone)/OpenPanel/";
    const string Friend = "UI Root/FriendPanel(Clone)/";
    /// <summary>
    /// The first row of the friend list, the one the friend tests act on.
    /// </summary>
    const string Row = Friend + "Middle/FriendSV/0/item0/";
    /// <summary>
    /// The embedded newline makes WriteLine send this as two command lines: a one-second wait, then
    /// a print of the collapsed chat strip. Repeating it samples the strip as newer lines rotate
    /// through.
    /// </summary>
    const string Strip = "wait 1\nshow UI Root/MainPanel(Clone)/MenuBtn/ChatHidePanel";

    [Fact]
    public void MailListFollowsThePushAndReadingShowsTheContent()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            // Opens mail, selects the second row (Scroll View/1), then prints the whole mail
            // panel.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_mail", "wait 3",
                "click " + Mail + "content/Scroll View/1", "wait 0.5", "show " + Mail.TrimEnd('/'));
            // Selecting a mail sends request 9001 with that mail's id, m1, in field 1.
            Assert.Contains("recv type=2 id=9001 {1: \"m1\"}", run.ServerLog);
            Assert.Contains("txt_mailTitle [UILabel: Arena reward]", screen);
            Assert.DoesNotContain("Server notice", screen);
            Assert.Contains("txt_value [UILabel: Here are some goods for you.]", screen);
            Assert.Contains("txt_value [UILabel: Goldx500]", screen);
        }
    }

    [Fact]
    public void MailCollectAllSendsTheIdsAndMarksThemTaken()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_mail", "wait 3",
                "click " + Mail + "content/Scroll View/1", "wait 0.3", "click " + Mail + "btn_Get", "wait 3", "show " + Mail + "mailContent");
            // Collect All sends a single 9002 request with field 1 repeated once per mail id, here
            // m3 then m1.
            Assert.Contains("recv type=2 id=9002 {1: \"m3\", 1: \"m1\"}", run.ServerLog);
            // After the reply, the selected mail shows the claimed state and still lists its
            // attachment.
            Assert.Contains("txt_value [UILabel: Claimed]", screen);
            Assert.Contains("txt_value [UILabel: Gem Shard 1x2]", screen);
        }
    }

    [Fact]
    public void MailCollectAllWithNothingLeftIsRefused()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_mail", "wait 3",
                "click " + Mail + "btn_Get", "wait 3", "click " + Mail + "btn_Get", "wait 0.3", "show");
            // Assert.Single shows the second Collect All sent nothing, because nothing was left to
            // claim; the client refuses locally and shows the notice instead.
            Assert.Single(Regex.Matches(run.ServerLog, "recv type=2 id=9002"));
            Assert.Contains("content [UILabel: No attachments to claim]", screen);
        }
    }

    [Fact]
    public void WorldChatSendsTheTextAndShowsTheLines()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            // Sends a line on the world channel, prints the World list, then closes the window so
            // the strip samples below can catch the pushed lines.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/ChatHidePanel/btn_open", "wait 3",
                "type " + Chat + "bottom/Input Hello world", "click " + Chat + "bottom/btn_send", "wait 2", "show " + Chat + "World",
                "click " + Chat + "window1/Top/btn_close", "wait 1",
                Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip, Strip);
            // the strip shows each newer line for one 2 s tick; Alice's line comes 3 s (real) after the send
            // channelType is a ZigZag (sint32) field: world channel 2 is the raw varint 4
            Assert.Contains("recv type=2 id=1501 {1: 4, 2: \"Hello world\"}", run.ServerLog);
            // The echoed line carries the logged-in role's name as its sender.
            Assert.Contains("roleName [UILabel: Hero]", screen);
            Assert.Contains("content [UILabel: Hello world]", screen);
            Assert.Contains("content [UILabel: Alice：H", screen);
        }
    }

    [Fact]
    public void ChatOpenedAfterALineCameShowsIt()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            // Alice's line arrives 3 s (real) after the send, while the chat is closed
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/ChatHidePanel/btn_open", "wait 3",
                "type " + Chat + "bottom/Input Hello world", "click " + Chat + "bottom/btn_send", "wait 1",
                "click " + Chat + "window1/Top/btn_close", "wait 16",
                "click UI Root/MainPanel(Clone)/MenuBtn/ChatHidePanel/btn_open", "wait 1", "show " + Chat + "World");
            // At the --speed 4 that Run passes, Alice's 3 s real delay is 12 s of game clock,
            // which wait 1 plus wait 16 covers. The line must be in the World list on reopening,
            // so pushed lines are kept while no chat window is open.
            Assert.Contains("content [UILabel: Hi Hero]", screen);
        }
    }

    [Fact]
    public void MailWithFewerAttachmentsShowsOnlyItsOwn()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_mail", "wait 3",
                "click " + Mail + "content/Scroll View/1", "wait 0.5", "click " + Mail + "content/Scroll View/0", "wait 0.5",
                "show " + Mail + "mailContent");
            // Going from row 1, which has more attachments, to row 0 must clear the extra
            // attachment slots instead of leaving the earlier mail's item shown.
            Assert.DoesNotContain("Gem Shard 1x2", screen);
        }
    }

    [Fact]
    public void EmptyChatMessageIsRefused()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/ChatHidePanel/btn_open", "wait 3",
                "click " + Chat + "bottom/btn_send", "wait 0.3", "show");
            // An empty input is refused on the client side: no 1501 request reaches the server,
            // and a notice shows instead.
            Assert.DoesNotContain("id=1501", run.ServerLog);
            Assert.Contains("content [UILabel: 发送内容为空！]", screen);
        }
    }

    [Fact]
    public void FriendsRecommendAndApply()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "show " + Friend + "Middle", "click " + Friend + "Tag/btn_middle", "wait 0.5", "click " + Row + "btn_recommend", "wait 3",
                "show " + Friend + "Middle");
            // Opening the middle tab asks for recommendations with 8513 and an empty body; the
            // first row's button then applies with 8501 and that role's id, 2003.
            Assert.Contains("recv type=2 id=8513 {}", run.ServerLog);
            Assert.Contains("recv type=2 id=8501 {1: \"2003\"}", run.ServerLog);
            Assert.Contains("txt_name [UILabel: Alice]", screen);
            Assert.Contains("txt_name [UILabel: Carol]", screen);
            // After the reply, the row's button label switches to the applied text.
            Assert.Contains("Label [UILabel: 已申请]", screen);
        }
    }

    [Fact]
    public void FriendApplicationAccepted()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            // btn_down lists the applications, where the right button of the first row accepts;
            // btn_up then returns to the friend list so the new count can be read.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Friend + "Tag/btn_down", "wait 0.5", "show " + Friend + "Middle", "click " + Row + "askfor/btn_right", "wait 3",
                "click " + Friend + "Tag/btn_up", "wait 0.5", "show " + Friend + "bottom");
            Assert.Contains("recv type=2 id=8503 {1: \"2002\"}", run.ServerLog);
            Assert.Contains("txt_name [UILabel: Eve]", screen);
            // Accepting 2002 raises the friend count to 2 against the cap of 50.
            Assert.Contains("txt_count [UILabel: 好友数量：2/50]", screen);
        }
    }

    [Fact]
    public void FriendApplicationRefused()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Friend + "Tag/btn_down", "wait 0.5", "click " + Row + "askfor/btn_left", "wait 3", "show " + Friend.TrimEnd('/'));
            Assert.Contains("recv type=2 id=8505 {1: \"2002\"}", run.ServerLog);
            // Refusing lowers the application count to 1, and Bob no longer appears anywhere on
            // the panel.
            Assert.Contains("txt_count [UILabel: 申请数量：1/50]", screen);
            Assert.DoesNotContain("Bob", screen);
        }
    }

    [Fact]
    public void FriendProfileAndRemove()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Row + "icon", "wait 3", "show UI Root/SerachRolePanel(Clone)", "click UI Root/SerachRolePanel(Clone)/btn_remove", "wait 3",
                "show " + Friend + "bottom");
            // The row icon looks the friend up with request 7 (field 1 set to 1, field 2 the name)
            // and opens the profile panel. Its remove button sends 8507 with 2001, which leaves
            // zero friends.
            Assert.Contains("recv type=2 id=7 {1: 1, 2: \"Alice\"}", run.ServerLog);
            Assert.Contains("recv type=2 id=8507 {1: \"2001\"}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Remove friend]", screen);
            Assert.Contains("txt_count [UILabel: 好友数量：0/50]", screen);
        }
    }

    [Fact]
    public void FriendWhoJustWentOfflineShowsJustNow()
    {
        // friend-offline.json sends Alice's offline notice (offlineTime 0) after the recommend request,
        // a minute into the game.
        using (Run run = new Run("login.json", "social.json", "friend-offline.json"))
        {
            // The middle tab is opened before going back to the friend list because the offline
            // notice is pushed only after the recommend request.
            string screen = run.PlayLoggedIn("wait 60", "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Friend + "Tag/btn_middle", "wait 3", "click " + Friend + "Tag/btn_up", "wait 0.5", "show " + Row + "txt_timer");
            Assert.Contains("txt_timer [UILabel: 上次登录：刚刚]", screen);
        }
    }

    [Fact]
    public void FriendSearchWithNoNameIsRefused()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Friend + "Tag/btn_middle", "wait 0.5", "click " + Friend + "Middle/Recommend/btn_find", "wait 0.3", "show");
            // The trailing space keeps "id=7" from matching longer ids such as id=7001 or
            // id=8501's neighbours.
            Assert.DoesNotContain("id=7 ", run.ServerLog);
            Assert.Contains("content [UILabel: 请输入角色名]", screen);
        }
    }

    [Fact]
    public void GiftSendsTheFriendAndTheFlowers()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Row + "btn_send", "wait 0.5", "click UI Root/FriendSendGiftPanel(Clone)/middle/giftItemML/btn_send", "wait 3",
                "show UI Root/FriendSendGiftPanel(Clone)/top");
            // The gift request 8509 carries the friend id and field 2 set to 1 for the giftItemML
            // choice.
            Assert.Contains("recv type=2 id=8509 {1: \"2001\", 2: 1}", run.ServerLog);
            // The panel top shows the value returned by the reply, here 13.
            Assert.Contains("txt_good [UILabel: 亲密度：13]", screen);
        }
    }

    [Fact]
    public void GiftWithTooFewJewelsIsRefused()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Row + "btn_send", "wait 0.5", "click UI Root/FriendSendGiftPanel(Clone)/bottom/giftItemBB/btn_send", "wait 0.3", "show");
            // The giftItemBB gift costs more than the role holds, so the client refuses before
            // sending and no 8509 appears.
            Assert.DoesNotContain("id=8509", run.ServerLog);
            Assert.Contains("content [UILabel: 金币不足]", screen);
        }
    }

    [Fact]
    public void FlowerLogListsTheEntries()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/FriendBtn", "wait 3",
                "click " + Friend + "bottom/record", "wait 3", "show UI Root/FriendFlowerLogPanel(Clone)");
            Assert.Contains("recv type=2 id=8511 {}", run.ServerLog);
            // Each entry is colour-tagged markup in the order giver, verb, receiver, amount, with
            // 我 standing for the logged-in role; one entry is checked in each direction.
            Assert.Contains("[548F14FF]Alice[-]  [8C3623FF]赠与[-]  [548F14FF]我[-]  [FF675BFF]9[-]", screen);
            Assert.Contains("[548F14FF]我[-]  [8C3623FF]赠与[-]  [548F14FF]Alice[-]  [FF675BFF]1[-]", screen);
        }
    }

    [Fact]
    public void RankingTabsListTheRoles()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_rank", "wait 3", "show UI Root/RankPanel(Clone)",
                "click UI Root/RankPanel(Clone)/tag/tag2", "wait 0.5", "show UI Root/RankPanel(Clone)/ScrollView");
            // Switching to tag2 reuses the list fetched on opening: Assert.Single shows that
            // request 7001, with an empty body, went out once for both tabs.
            Assert.Single(Regex.Matches(run.ServerLog, "recv type=2 id=7001 \\{\\}"));
            Assert.Contains("txt_roleName [UILabel: Dave]", screen);
            Assert.Contains("txt_desc [UILabel: 900]", screen);
            Assert.Contains("txt_rank [UILabel: 3]", screen);
        }
    }

    [Fact]
    public void ArenaRankingListsTheReply()
    {
        using (Run run = new Run("login.json", "social.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgBottom/btn_union", "wait 3",
                "click UI Root/CompetitivePanel(Clone)/LeftWidget/Btn_Rank", "wait 3", "show UI Root/RankPanel(Clone)");
            // The arena ranking is reached from the competitive panel and uses its own request,
            // 11501, but it fills the same RankPanel, including the own-rank label.
            Assert.Contains("recv type=2 id=11501 {}", run.ServerLog);
            Assert.Contains("txt_roleName [UILabel: Dave]", screen);
            Assert.Contains("txt_desc [UILabel: My rank]", screen);
        }
    }
}
