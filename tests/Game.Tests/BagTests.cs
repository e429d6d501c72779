/*
 * Exercises the bag screen: listing items, using single items and stacks, selling, and buying
 * slots, plus the item source link from the pet screen. Most tests build their commands with
 * InBag, which opens the pack and switches to its middle tab, and with Grid, which taps a cell of
 * the first row. The results are judged from the ids and item keys in the server receive log and
 * from the label text in the screen dump.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class BagTests
{
    /// <summary>
    /// Root path of the pack panel. Every other constant and Grid is built from it by string
    /// concatenation.
    /// </summary>
    const string Pack = "UI Root/PackPanel(Clone)";
    const string Open = "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/PackBtn";
    const string Items = "click " + Pack + "/Tag/btn_middle";
    const string Sure = "click " + Pack + "/InfoWidger/btn_sure";

    /// <summary>
    /// Puts the fixed opening sequence before the given commands: open the bag, wait 1, click
    /// btn_middle, wait 0.5. With no commands, only those four remain.
    /// </summary>
    static string[] InBag(params string[] commands)
    {
        return new[] { Open, "wait 1", Items, "wait 0.5" }.Concat(commands).ToArray();
    }

    /// <summary>
    /// Addresses only row0 of the scroll view. For example, Grid("02") gives "click UI
    /// Root/PackPanel(Clone)/Container/ScrollView/wrap/row0/02".
    /// </summary>
    static string Grid(string name)
    {
        return "click " + Pack + "/Container/ScrollView/wrap/row0/" + name;
    }

    [Fact]
    public void BagListsTheItemsAndShowsTheChosenOne()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            string screen = run.PlayLoggedIn(InBag(Grid("02"), "show " + Pack));
            Assert.Contains("icon [UISprite: item_icon_4101]", screen);
            Assert.Contains("num [UILabel: x5]", screen);
            Assert.Contains("txt_name [UILabel: [ffedd5]Gold Bag[-]]", screen);
            Assert.Contains("txt_num [UILabel: Count: 5]", screen);
            Assert.Contains("txt_des [UILabel: Desc of Gold Bag]", screen);
        }
    }

    [Fact]
    public void UsingAStackSendsTheCountChosenInPackUsePanel()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            // The stack in cell 02 goes through PackUsePanel, and btn_usemore there sends the
            // count shown on its label. The test expects 5 for "i5", both in field 2 of 7501 and
            // in the Label text.
            string screen = run.PlayLoggedIn(InBag(Grid("02"), Sure, "wait 0.5", "show UI Root/PackUsePanel(Clone)",
                "click UI Root/PackUsePanel(Clone)/btn_usemore", "wait 3", "show UI Root"));
            Assert.Contains("recv type=2 id=7501 {1: \"i5\", 2: 5}", run.ServerLog);
            Assert.Contains("Label [UILabel: 使用5个]", screen);
            Assert.Contains("num [UILabel: x4]", screen);
        }
    }

    [Fact]
    public void UsingASingleGiftBoxSendsItAtOnceAndShowsTheReward()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            // Cell 00 goes straight from the sure button to RewardPanel with a count of 1, with no
            // PackUsePanel step between them.
            string screen = run.PlayLoggedIn(InBag(Grid("00"), Sure, "wait 3", "show UI Root/RewardPanel(Clone)"));
            Assert.Contains("recv type=2 id=7501 {1: \"i4\", 2: 1}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Pet Food 1x2]", screen);
        }
    }

    [Fact]
    public void SellingAStackSendsTheMaxCountAndRaisesTheGold()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            // btn_max is clicked before btn_sell, so field 2 of 7503 carries the maximum: 2 for
            // "i6". The sell panel is shown in between to read the price label.
            string screen = run.PlayLoggedIn(InBag(Grid("03"), Sure, "wait 0.5", "click UI Root/PackSellPanel(Clone)/btn_max",
                "show UI Root/PackSellPanel(Clone)", "click UI Root/PackSellPanel(Clone)/btn_sell", "wait 3", "show UI Root"));
            Assert.Contains("recv type=2 id=7503 {1: \"i6\", 2: 2}", run.ServerLog);
            Assert.Contains("txt_money [UILabel: 售价:10]", screen);
            Assert.Contains("txt_gold [UILabel: 1210]", screen);
        }
    }

    [Fact]
    public void BuyingBagSlotsRaisesTheCapacity()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            string screen = run.PlayLoggedIn(InBag("click " + Pack + "/Bottom/packNum/btn_add", "wait 0.5", "show UI Root/PackAddCountPanel(Clone)",
                "click UI Root/PackAddCountPanel(Clone)/btn_buy", "wait 3", "show " + Pack + "/Bottom"));
            Assert.Contains("recv type=2 id=7509 {}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: 20]", screen);
            Assert.Contains("txt_num [UILabel: 1/60]", screen);
        }
    }

    [Fact]
    public void BuyingBagSlotsWithTooFewJewelsIsRefused()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            // The add-and-buy pair runs twice on the same fixture. The first buy is answered
            // normally, and the second has to end on the feedback panel.
            string add = "click " + Pack + "/Bottom/packNum/btn_add", buy = "click UI Root/PackAddCountPanel(Clone)/btn_buy";
            string screen = run.PlayLoggedIn(InBag(add, "wait 0.5", buy, "wait 3", add, "wait 0.5", buy, "wait 0.3", "show UI Root/FeedBackPanel(Clone)"));
            // Exactly one 7509 may appear, which proves the second buy was never sent to the
            // server.
            Assert.Single(Regex.Matches(run.ServerLog, "recv type=2 id=7509"));
            Assert.Contains("content [UILabel: 钻石不足！]", screen);
        }
    }

    [Fact]
    public void ItemSourcesListTheSummonAndItsGoButtonOpensSummonPanel()
    {
        using (Run run = new Run("login.json", "bag.json"))
        {
            // Starts from the pet screen, not the bag. There btn_train opens ItemOutputInfoPanel,
            // and that panel's go button has to lead to SummonPanel.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/PetBtn", "wait 1", "click UI Root/PetManagerPanel(Clone)/btn_train", "wait 1",
                "show UI Root/ItemOutputInfoPanel(Clone)", "click UI Root/ItemOutputInfoPanel(Clone)/Scroll View/ItemOutputSprite(Clone)/btn_go", "wait 1", "show UI Root");
            Assert.Contains("recv type=1 id=397", run.ServerLog);
            Assert.Contains("txt_itemName [UILabel: [e59bf5]Pet 3 Fragment[-]]", screen);
            Assert.Contains("txt_desc [UILabel: Get it by summoning]", screen);
            // The two leading spaces are part of the match, so SummonPanel must appear at that
            // indentation in the UI Root dump.
            Assert.Contains("  SummonPanel(Clone)", screen);
        }
    }
}
