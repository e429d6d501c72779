using Xunit;

public class ShopTests
{
    [Fact]
    public void SummonSendsTheSummonIdAndShowsTheNewPetTheDropsAndCounts()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            // The pet panel is dismissed through its mask before the summon panel and its drop
            // info are dumped. The drop info's btn_ok is pressed before the last show.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_summon", "wait 3",
                "click UI Root/SummonPanel(Clone)/rightSummon/btn_summonOnce", "wait 7", "show UI Root/PetIntroducePanel(Clone)",
                "click UI Root/PetIntroducePanel(Clone)/mask", "wait 2", "show UI Root/SummonPanel(Clone)",
                "click UI Root/SummonPanel(Clone)/RewardPanel/DropInfo/btn_ok", "wait 0.3", "show");
            Assert.Contains("recv type=2 id=3501 {1: 3}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Defender]", screen);
            Assert.Contains("txt_value [UILabel: Pet 3x1]", screen);
            Assert.Contains("txt_value [UILabel: Gem Shard 1x3]", screen);
            Assert.Contains("txt_num [UILabel: 7次后必得神兽]", screen);
            // Per the expected text, summoning a pet already owned turns it into fragments.
            Assert.Contains("content [UILabel: You already own Pet 1, it became 1 fragments]", screen);
        }
    }

    [Fact]
    public void SummonTenWithTooFewJewelsIsRefused()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgTop/btn_summon", "wait 3",
                "click UI Root/SummonPanel(Clone)/rightSummon/btn_summonTen", "wait 0.5", "show");
            // Without the recv prefix this matches the id in either direction, so neither a
            // received nor a sent 3501 may appear.
            Assert.DoesNotContain("id=3501", run.ServerLog);
            Assert.Contains("content [UILabel: Not enough jewels]", screen);
        }
    }

    [Fact]
    public void BlackMarketBuySendsTheGoodsIdAndMarksItSold()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgCenter/btn_store", "wait 3",
                "click UI Root/BlackMarketPanel(Clone)/Grid/grid0", "wait 0.5", "click UI Root/BlackMarketSellPanel(Clone)/btn_sure", "wait 3",
                "show UI Root/BlackMarketPanel(Clone)/Grid/grid0", "show UI Root/MainPanel(Clone)/MenuBtn/MoneyIcon");
            Assert.Contains("recv type=2 id=10001 {1: 1}", run.ServerLog);
            // img_mask inside the grid0 dump is what marks the goods as sold.
            Assert.Contains("img_mask", screen);
            Assert.Contains("money [UILabel: 1100]", screen);
        }
    }

    [Fact]
    public void BlackMarketRefreshShowsTheNewGoods()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgCenter/btn_store", "wait 3",
                "click UI Root/BlackMarketPanel(Clone)/btn_refresh", "wait 3", "show UI Root/BlackMarketPanel(Clone)");
            // The refresh request carries an empty field map.
            Assert.Contains("recv type=2 id=10003 {}", run.ServerLog);
            Assert.Contains("txt_name [UILabel: [e59bf5]Rune Sword 2[-] X1]", screen);
            Assert.Contains("txt_momey [UILabel: 400]", screen);
        }
    }

    [Fact]
    public void BlackMarketRefreshWithTooFewJewelsOpensTheShop()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            // The first refresh succeeds. The second one, made without enough jewels, raises the
            // confirm dialogue, whose yes button should lead to the shop.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/BG/bgCenter/btn_store", "wait 3",
                "click UI Root/BlackMarketPanel(Clone)/btn_refresh", "wait 3", "click UI Root/BlackMarketPanel(Clone)/btn_refresh", "wait 0.5",
                "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 3", "show UI Root");
            // Exactly one refresh request may reach the server, so the second refresh must be
            // stopped in the game.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.ServerLog, "recv type=2 id=10003"));
            Assert.DoesNotContain("BlackMarketPanel(Clone)", screen);
            // Jewel Pack 1 in the dump shows that the shop opened in place of the black market.
            Assert.Contains("txt_name [UILabel: Jewel Pack 1]", screen);
        }
    }

    [Fact]
    public void ShopBuySendsTheCommodityIdAndShowsTheReward()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/MoneyIcon/addBtn", "wait 3",
                "click UI Root/StorePanel(Clone)/Grid/StoreGrid(Clone)", "wait 0.5", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 3",
                "show UI Root/RewardPanel(Clone)", "show UI Root/MainPanel(Clone)/MenuBtn/MoneyIcon");
            // Buying the first StoreGrid(Clone) entry, after confirming the dialogue, sends
            // commodity 201.
            Assert.Contains("recv type=2 id=11001 {1: 201}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Goldx1000]", screen);
            Assert.Contains("money [UILabel: 2200]", screen);
        }
    }

    [Fact]
    public void ShopBuyWithTooLittleHonourIsRefused()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            // Tag/2 switches tab before the first entry is bought.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/MoneyIcon/addBtn", "wait 3",
                "click UI Root/StorePanel(Clone)/Tag/2", "wait 0.5", "click UI Root/StorePanel(Clone)/Grid/StoreGrid(Clone)", "wait 0.5",
                "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 0.3", "show");
            Assert.DoesNotContain("id=11001", run.ServerLog);
            Assert.Contains("txt_name [UILabel: Arena Goods 1]", screen);
            Assert.Contains("content [UILabel: Not enough honour]", screen);
        }
    }

    [Fact]
    public void RechargeOrdersOnThePlatformButThePaymentStaysUnpaid()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            // Play is used with the LoginSDK scene, entering through btn_enterGame instead of the
            // typed developer login.
            string screen = run.Play("LoginSDK", "wait 4", "click UI Root/LoginSDKPanel/btn_enterGame", "wait 6",
                "click UI Root/MainPanel(Clone)/MenuBtn/DiamondIcon/addBtn", "wait 3", "click UI Root/StorePanel(Clone)/Grid/StoreGrid(Clone)", "wait 0.5",
                "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 3", "show UI Root/MainPanel(Clone)/MenuBtn/DiamondIcon");
            Assert.Contains("platform {\"msgId\":107,\"channelId\":\"1000\",\"playerId\":\"tester\"", run.ServerLog);
            // The shop id sits inside a JSON string in the logged body, so its quotes appear
            // escaped. Each \\\" in the literal stands for a backslash followed by a quote.
            Assert.Contains("\\\"shopId\\\":\\\"101\\\"", run.ServerLog);
            Assert.Contains("[sdk] pay price=600 name=Jewel Pack 1 count=1 order=", screen);
            Assert.Contains("-> not paid", screen);
            Assert.Contains("diamond [UILabel: 300]", screen);
            Assert.Contains("sent type=2 id=11400", run.ServerLog);
            // Any [exception] line in the game output fails the test, even though the flow ends
            // unpaid.
            Assert.DoesNotContain("[exception]", screen);
        }
    }

    [Fact]
    public void WeeklyPackBuySendsTheDayAndShowsItBought()
    {
        using (Run run = new Run("login.json", "shop.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/btn_weekSign", "wait 3",
                "click UI Root/WeekSignPanel(Clone)/content/left/sale", "wait 0.5", "click UI Root/WeekSignPanel(Clone)/content/right/saleContent/btn_buy",
                "wait 0.5", "click UI Root/DialogueTipsPanel(Clone)/btn_yes", "wait 3", "show UI Root/MainPanel(Clone)/MenuBtn/DiamondIcon");
            Assert.Contains("recv type=2 id=3535 {1: 1}", run.ServerLog);
            Assert.Contains("diamond [UILabel: 260]", screen);
        }
    }
}
