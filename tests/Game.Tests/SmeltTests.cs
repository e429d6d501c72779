using Xunit;

public class SmeltTests
{
    const string Smelt = "UI Root/SmeltPanel(Clone)/";
    const string QiangHua = "UI Root/QiangHuaPanel(Clone)/";

    [Fact]
    public void SmeltSendsTheChosenEquipmentAndShowsTheGain()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // Items are picked by clicking a grid slot, choosing list entry 0 and closing the list
            // through its mask. This happens once before and once after a round trip through the
            // make tab and back.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_equip", "wait 0.5",
                "click " + Smelt + "SmeltWidget/Grid/0", "wait 0.3", "click UI Root/SmeltEquipList(Clone)/ScrollView/0",
                "click UI Root/SmeltEquipList(Clone)/mask", "click " + Smelt + "Tag/btn_down", "click " + Smelt + "Tag/btn_up",
                "click " + Smelt + "SmeltWidget/Grid/0", "wait 0.3", "click UI Root/SmeltEquipList(Clone)/ScrollView/0",
                "click UI Root/SmeltEquipList(Clone)/mask", "click " + Smelt + "SmeltWidget/btn_smelt", "wait 2.5",
                "show " + Smelt + "SmeltWidget", "show UI Root/FeedBackPanel(Clone)");
            // Field 1 appears twice, i1 then i5, so the pick made before the tab switch and the
            // one made after it are both sent in one request.
            Assert.Contains("recv type=2 id=7511 {1: \"i1\", 1: \"i5\"}", run.ServerLog);
            Assert.Contains("txt_max [UILabel: 熔炼值：180]", screen);
            // The FeedBackPanel gain of 60 is matched together with its colour tags as printed.
            Assert.Contains("熔炼值 [ED8A48FF]+60[-]", screen);
        }
    }

    [Fact]
    public void SmeltWithNothingChosenSendsNothing()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // Three list entries are clicked before the list closes, yet the test expects no smelt
            // request and the refusal message.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_equip", "wait 0.5",
                "click " + Smelt + "SmeltWidget/Grid/0", "wait 0.3", "click UI Root/SmeltEquipList(Clone)/ScrollView/0",
                "click UI Root/SmeltEquipList(Clone)/ScrollView/1", "click UI Root/SmeltEquipList(Clone)/ScrollView/2",
                "click UI Root/SmeltEquipList(Clone)/mask", "click " + Smelt + "SmeltWidget/btn_smelt", "wait 0.3",
                "show UI Root/FeedBackPanel(Clone)");
            Assert.DoesNotContain("id=7511", run.ServerLog);
            Assert.Contains("content [UILabel: 未放入装备!]", screen);
        }
    }

    [Fact]
    public void MakeSendsTheTypeAndShowsTheMadeEquipmentAndTheNewList()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // btn_down opens the make tab. After the one-second wait, the made item grid and
            // txt_max are dumped, then Tag/1 switches the list before Content is shown.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_equip", "wait 0.5",
                "click " + Smelt + "Tag/btn_down", "click " + Smelt + "SmeltMakewidget/btn_make", "wait 1",
                "show " + Smelt + "SmeltMakewidget/ItemGrid", "show " + Smelt + "SmeltMakewidget/txt_max",
                "click " + Smelt + "SmeltMakewidget/Tag/1", "show " + Smelt + "SmeltMakewidget/Content");
            // No type tab is clicked before btn_make, so field 1 is 1 with the tab's initial
            // selection.
            Assert.Contains("recv type=2 id=7513 {1: 1}", run.ServerLog);
            Assert.Contains("icon [UISprite: item_icon_1002]", screen);
            Assert.Contains("Label [UILabel: 20]", screen);
            // item_icon_1006 is expected in the Content dump taken after Tag/1.
            Assert.Contains("icon [UISprite: item_icon_1006]", screen);
        }
    }

    [Fact]
    public void MakeWithTooLittleSmeltSendsNothing()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_equip", "wait 0.5",
                "click " + Smelt + "Tag/btn_down", "click " + Smelt + "SmeltMakewidget/Tag/3",
                "click " + Smelt + "SmeltMakewidget/btn_make", "wait 0.3", "show UI Root/FeedBackPanel(Clone)");
            Assert.DoesNotContain("id=7513", run.ServerLog);
            Assert.Contains("content [UILabel: 熔炼值不足]", screen);
        }
    }

    [Fact]
    public void StrengthenSendsTheSlotAndShowsTheNewLevel()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // ShenBtn opens QiangHuaPanel, and btn_up is clicked with no slot chosen, so the
            // request names slot 1.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/ShenBtn", "wait 0.5",
                "click " + QiangHua + "ShengQuan/btn_up", "wait 1", "show " + QiangHua + "ShengQuan/TopItemL",
                "show " + QiangHua + "LeftGrid/1");
            Assert.Contains("recv type=2 id=7516 {1: 1}", run.ServerLog);
            // Both the top item and LeftGrid/1 must show the new +2 level.
            Assert.Contains("lv [UILabel: +2]", screen);
            Assert.Contains("Label [UILabel: +2]", screen);
        }
    }

    [Fact]
    public void StrengthenAboveTheRoleLevelSendsNothing()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // LeftGrid/2 is selected before btn_up, which per the test name would take it above
            // the role level.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/ShenBtn", "wait 0.5",
                "click " + QiangHua + "LeftGrid/2", "click " + QiangHua + "ShengQuan/btn_up", "wait 0.3",
                "show UI Root/FeedBackPanel(Clone)");
            Assert.DoesNotContain("id=7516", run.ServerLog);
            Assert.Contains("content [UILabel: 不能高于人物等级]", screen);
        }
    }

    [Fact]
    public void GemsInlayAndOpenASlot()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // On the gem tab, btn_use first acts on the default slot. Then LeftGrid/2 is selected
            // and btn_use is pressed again, which the log shows as the 7520 request for slot 2.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/ShenBtn", "wait 0.5",
                "click " + QiangHua + "Tag/btn_down", "click " + QiangHua + "ShiJing/btn_use", "wait 1",
                "show " + QiangHua + "ShiJing/Grid/1", "show " + QiangHua + "ShiJing/Exp",
                "click " + QiangHua + "LeftGrid/2", "click " + QiangHua + "ShiJing/btn_use", "wait 1",
                "show " + QiangHua + "ShiJing/btn_use");
            // Fields 1 and 2 are both 1, and field 3 nests a map of 2001 and 5.
            Assert.Contains("recv type=2 id=7522 {1: 1, 2: 1, 3: {1: 2001, 2: 5}}", run.ServerLog);
            Assert.Contains("recv type=2 id=7520 {1: 2}", run.ServerLog);
            Assert.Contains("atk [UILabel: 生命值+20]", screen);
            // 10/150 is read from the Exp dump taken after the inlay.
            Assert.Contains("Label [UILabel: 10/150]", screen);
            Assert.Contains("txt_value [UILabel: 使用]", screen);
        }
    }

    [Fact]
    public void OpeningAGemSlotWithoutAKeySendsNothing()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // Slot 2 is opened first and slot 3 is tried after it; per the test name, no key is
            // left for the second opening.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/ShenBtn", "wait 0.5",
                "click " + QiangHua + "Tag/btn_down", "click " + QiangHua + "LeftGrid/2", "click " + QiangHua + "ShiJing/btn_use", "wait 1",
                "click " + QiangHua + "LeftGrid/3", "click " + QiangHua + "ShiJing/btn_use", "wait 0.3",
                "show UI Root/FeedBackPanel(Clone)");
            // Only the request for slot 3 must be absent, since the earlier {1: 2} request for
            // slot 2 is expected to be logged.
            Assert.DoesNotContain("id=7520 {1: 3}", run.ServerLog);
            Assert.Contains("content [UILabel: 开启符不足]", screen);
        }
    }

    [Fact]
    public void RankUpSendsTheChosenMaterialsAndShowsTheNewRank()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // MiddleGrid/0 and MiddleGrid/3 each open QiangHuaItemPanel, where the first item's
            // btn_change fills that slot before btn_up submits.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/ShenBtn", "wait 0.5",
                "click " + QiangHua + "Tag/btn_middle", "click " + QiangHua + "ZiFu/MiddleGrid/0", "wait 0.3",
                "click UI Root/QiangHuaItemPanel(Clone)/ScrollView/QiangHuaItem(Clone)/btn_change",
                "click " + QiangHua + "ZiFu/MiddleGrid/3", "wait 0.3",
                "click UI Root/QiangHuaItemPanel(Clone)/ScrollView/QiangHuaItem(Clone)/btn_change",
                "click " + QiangHua + "ZiFu/btn_up", "wait 1", "show " + QiangHua + "ZiFu/TopItemL", "show UI Root/FeedBackPanel(Clone)");
            // Field 3 is absent from the map, and fields 2 and 4 carry the two chosen materials.
            Assert.Contains("recv type=2 id=7518 {1: 1, 2: 2102, 4: 2121}", run.ServerLog);
            Assert.Contains("lv [UILabel: 2阶]", screen);
            Assert.Contains("content [UILabel: 升阶成功]", screen);
        }
    }

    [Fact]
    public void RankUpWithoutAStoneSendsNothing()
    {
        using (Run run = new Run("login.json", "smelt.json"))
        {
            // btn_up is pressed with no material chosen.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/ShenBtn", "wait 0.5",
                "click " + QiangHua + "Tag/btn_middle", "click " + QiangHua + "ZiFu/btn_up", "wait 0.3",
                "show UI Root/FeedBackPanel(Clone)");
            Assert.DoesNotContain("id=7518", run.ServerLog);
            Assert.Contains("content [UILabel: 未选择升阶石]", screen);
        }
    }
}
