/*
 * Describes shop commodities and draws one of them as a clickable tile. StoreInfo holds only a
 * commodity id. Every other property re-reads the "commodityTemplate" row for that id and parses
 * one column, so a bad cell fails only when that property is read. StoreGrid.InitGird binds a
 * StoreInfo and sets the tile's labels and icons by currency type. A click opens a confirm dialog
 * whose callback, BuyGoldClick, either places an SDK order or sends a purchase message after a
 * local balance check. The tile also listens for "UpdatePurchaseNum" events carrying [commodityId,
 * remaining count] so it can refresh its purchase-limit label.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using com.talneria.game.logic.messages.ShopMessage;

/// <summary>
/// Lightweight handle on one commodity row. It is created with only id set, so it can be built
/// cheaply per tile and per purchase reply.
/// </summary>
public class StoreInfo{
    //商店数据
    //id 商品类型 货币类型 价格 货币类型 icon 商品名称 描述 商品icon 商品图片id 商品数量 首次赠送的商品 赠送的商品数量
    
	public int id { get; set; }
    public int itemType
    {
        get
        {
            // Parsed with int.Parse, so an empty or non-numeric cell throws here rather than
            // yielding a default.
            var value = GetValue("商品类型");
            var intValue = int.Parse(value);
            return intValue;
        }
    }
    /// 货币类型 1人民币 2钻石 3声望 4首领积分
    public int storeType
    {
        get
        {
            // Reads the same column as needMoneyType, so the two properties always agree.
            var value = GetValue("购买货币类型");
            var intValue = int.Parse(value);
            return intValue;
        }
    }
    public int price
    {
        get
        {
            var value = GetValue("购买价格");
            var intValue = int.Parse(value);
            return intValue;
        }
    }
    /// <summary>
    /// 商品需要消耗代币的类型
    /// 1-人民币，2-钻石，3-竞技场声望，4-首领积分
    /// </summary>
    public int needMoneyType
    {
        get
        {
            // StoreGrid switches on this value with cases 1 to 4; any other value leaves the
            // tile's money area as it was and makes a purchase click do nothing after the limit
            // check.
            var value = GetValue("购买货币类型");
            return int.Parse(value);
        }
    }
    /// <summary>
    /// 商品信息
    /// 必须
    /// </summary>
    public GiveInfo item
    {
        get
        {
            // The cell holds either "itemId#count" for an item or a plain number for a resource
            // amount.
            var value = GetValue("商品数量");
            GiveInfo giveInfo = new GiveInfo();
            // Only a '#' after the first character counts as the item form. "1005#3" gives type 3,
            // itemID 1005, num 3. A cell starting with '#' falls to the else branch, and int.Parse
            // throws there.
            if (value.IndexOf("#") > 0)
            {
                
                giveInfo.type = 3;
                var values = value.Split('#');
                giveInfo.itemID = int.Parse(values[0]);
                giveInfo.num = int.Parse(values[1]);
            }
            else//资源类型
            {
                // Resource form: there is no item id, and the type comes from the commodity's own
                // itemType column. For example, "500" gives num 500 with type itemType, while "0"
                // or a negative value gives type -1, which StoreGrid treats as "nothing to give".
                giveInfo.itemID = -1;
                giveInfo.num = int.Parse(value);
                if (giveInfo.num > 0)
                {
                    giveInfo.type = this.itemType;
                }
                else
                {
                    giveInfo.type = -1;
                }
            }
            return giveInfo;
        }
    }
    /// <summary>
    /// 第一次购买赠送的商品
    /// </summary>
    public GiveInfo giveItem
    {
        get
        {
            GiveInfo giveInfo = new GiveInfo();
            var value = GetValue("第一次购买赠送的商品");
            // Same parsing rules as item, applied to the first-purchase bonus column, so "0"
            // yields type -1 and hides the bonus on currency types 2 to 4.
            if (value.IndexOf("#") > 0)//道具类型
            {

                giveInfo.type = 3;
                var values = value.Split('#');
                giveInfo.itemID = int.Parse(values[0]);
                giveInfo.num = int.Parse(values[1]);
            }
            else//资源类型
            {
                giveInfo.itemID = -1;
                giveInfo.num = int.Parse(value);
                if (giveInfo.num > 0)
                {
                    giveInfo.type = this.itemType;
                }
                else
                {
                    giveInfo.type = -1;
                }
            }
            return giveInfo;
        }
    }
    /// <summary>
    /// 购买次数限制（-1表示无次数限制）
    /// 必须
    /// </summary>
    public int frequency
    {
        get
        {
            // StoreGrid and StorePanel treat only values above zero as limited, so 0 behaves like
            // -1 (unlimited) everywhere in these files.
            var value = GetValue("购买次数限制");
            var intVal = int.Parse(value);
            return intVal;
        }
    }
    public string name
    {
        get
        {
            return GetValue("礼包名称");
        }
    }
    public string icon
    {
        get
        {
            return GetValue("礼包图标");
        }
    }
    public string desc
    {
        get
        {
            return GetValue("desc");
        }
    }
    /// <summary>
    /// 根据Key获取商品配置内容
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    private string GetValue(string key)
    {
        // Looks the row up again on every call, keyed on the string form of id and taking the
        // first match. One tile render therefore performs many table lookups. Column keys must
        // match the table headers character for character.
        var rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("commodityTemplate", "商品ID", id.ToString());
        return ConfigDataHelper.GetInstance().GetValue(rd, key);
    }
    /// <summary>
    /// 根据商店编号获取商品列表生成主键列表
    /// </summary>
    /// <returns></returns>
    public static List<StoreInfo> GetInfoByStoreType(int storeType)
    {
        List<StoreInfo> list = new List<StoreInfo>();
        // Returns every commodity row whose shop column equals storeType. Their order decides tile
        // order, because StorePanel lays tiles out by list index.
        List<RowData> rows = ConfigDataHelper.GetInstance().getRowDataByKeyValue("commodityTemplate", "商店ID", storeType.ToString());
        for (int i = 0; i < rows.Count; i++)
        {
            StoreInfo p = new StoreInfo();
            // Only the id is copied; all other values stay in the table and are read lazily
            // through GetValue.
            p.id = int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "商品ID"));
            list.Add(p);
        }
        return list;
    }
}

/// <summary>
/// One shop tile. It is reused by StorePanel across tabs, so InitGird must reset every visual it
/// touches for any currency type.
/// </summary>
public class StoreGrid : MonoBehaviour
{
    /// <summary>
    /// Set only by InitGird. OnClickThis, OnRefreshGrid and BuyGoldClick all dereference it, so
    /// they assume InitGird has run on this tile first.
    /// </summary>
    private StoreInfo data;
    private UILabel txt_money;
    private UILabel txt_givingDesc;
    private UILabel txt_givingNum;
    private UILabel txt_title;
    private GameObject giving;

    private UISprite img_moneyIcon;
    private UISprite img_itemIcon;
    private UISprite img_givingIcon;

    private UISprite img_outline;
    private UISprite img_icon;
    private UISprite img_chips;

    private UISprite frequencyBg;
    private UILabel txt_frequency;

    private void Awake()
    {
        // Child paths are fixed. If a child is missing, FindChild returns null and the chained
        // GetComponent throws here in Awake.
        txt_money = transform.FindChild("img_botton/txt_money").GetComponent<UILabel>();
        txt_givingDesc = transform.FindChild("giving/Label").GetComponent<UILabel>();
        txt_givingNum = transform.FindChild("giving/txt_value").GetComponent<UILabel>();
        txt_title = transform.FindChild("txt_name").GetComponent<UILabel>();
        img_moneyIcon = transform.FindChild("img_botton/img_money").GetComponent<UISprite>();
        img_itemIcon = transform.FindChild("icon").GetComponent<UISprite>();
        img_givingIcon = transform.FindChild("giving/Sprite").GetComponent<UISprite>();
        giving = transform.FindChild("giving").gameObject;

        img_outline = transform.FindChild("img_outline").GetComponent<UISprite>();
        img_icon = transform.FindChild("img_outline/img_icon").GetComponent<UISprite>();
        img_chips = transform.FindChild("img_outline/img_chips").GetComponent<UISprite>();

        frequencyBg = transform.FindChild("frequencyBg").GetComponent<UISprite>();
        txt_frequency = frequencyBg.transform.FindChild("txt_frequency").GetComponent<UILabel>();
    }

    private void OnEnable()
    {
        // Plain assignment replaces any earlier click handler, so re-enabling the tile never
        // stacks duplicate handlers.
        UIEventListener.Get(gameObject).onClick = OnClickThis;
        // Subscribed while enabled and removed in OnDisable. Tiles hidden by StorePanel stop
        // reacting to purchase-count events.
        MessageCenter.GetInstance().AddEventListener("UpdatePurchaseNum", OnRefreshGrid);
    }

    private void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("UpdatePurchaseNum", OnRefreshGrid);
    }

    /// <summary>
    /// 点击这个格子
    /// </summary>
    /// <param name="go"></param>
    void OnClickThis(GameObject go)
    {
        // Passes BuyGoldClick as the dialog's confirm callback, so nothing is bought until the
        // player confirms. The commodity name is substituted into the client-language text.
        DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112), StringUtil.replaceString(StringUtil.readClientLanguage(1421), data.name), BuyGoldClick, StringUtil.readClientLanguage(1422), StringUtil.readClientLanguage(2));
    }

    /// <summary>
    /// 刷新购买值
    /// </summary>
    /// <param name="obj"></param>
    private void OnRefreshGrid(object obj)
    {
        // StorePanel posts this payload as [commodityId, remaining count]. Tiles for other
        // commodities, and unlimited ones, ignore it.
        int[] arr = obj as int[];
        if (arr != null && data.id == arr[0] && data.frequency > 0)
        {
            frequencyBg.gameObject.SetActive(true);
            txt_frequency.text = StringUtil.replaceString(StringUtil.readClientLanguage(1423), arr[1]);
        }
    }

    /// <summary>
    /// 点击购买按钮
    /// </summary>
    /// <param name="go"></param>
    void BuyGoldClick(object go)
    {
        // Re-checks the limit from GlobalDataManager.storeData at click time. A missing purchase
        // record counts as zero remaining, so the purchase stops with a feedback message.
        if (this.data.frequency > 0)//限时购买
        {
            var purchaseNum = GlobalDataManager.storeData.GetPurchaseById(this.data.id);
            if (purchaseNum == null || purchaseNum.commodityNum <= 0)
            {
                FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1424), 1f);
                return;
            }
        }
        switch (this.data.needMoneyType)
        {
            case 1://充值
                {
                    var itemId = this.data.id;

                    // dbStr is serialised to a string and nested inside the outer object. The
                    // outer object carries the raw price under "rmb" and the commodity id as a
                    // string under "shopId".
                    JsonData data = new JsonData();
                    JsonData dbStr = new JsonData();
                    dbStr["shopItemId"] = itemId;
                    dbStr["num"] = 1;
                    data["rmb"] = this.data.price;
                    data["dbStr"] = dbStr.ToJson();
                    string shopId = this.data.id.ToString();
                    data["shopId"] = shopId;

                    // These static fields are filled before addOrder is called, with goodCount
                    // taken from the commodity's item amount, so they describe this order when the
                    // SDK side runs.
                    PelvavoPayObject.productId = this.data.id.ToString();
                    PelvavoPayObject.goodCount = this.data.item.num;
                    PelvavoPayObject.productName = this.data.name;
                    PelvavoPayObject.amount = (int)this.data.price;
                    SDKManager.instance.addOrder(data.ToJson(), shopId);
                }
                break;
            case 2://钻石
                {
                    // The balance check happens only on the client. The reply to this message is
                    // handled by StorePanel.OnBuyCallBack, which is registered for the reply id
                    // used here.
                    if (GlobalDataManager.roleData.moneyJewel >= this.data.price)
                    {
                        CmPurchaseCommodity cm = new CmPurchaseCommodity();
                        cm.commodityId = this.data.id;
                        SocketManager.GetInstance().SendMessage(11001, 2, cm, 11002);
                    }
                    else
                    {
                        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(3), 1f);
                    }
                }
                break;
            case 3://声望
                {
                    // Same flow as the type 2 case, but the balance comes from
                    // competitiveData.GetHonour().
                    if (GlobalDataManager.competitiveData.GetHonour() >= this.data.price)
                    {
                        CmPurchaseCommodity cm = new CmPurchaseCommodity();
                        cm.commodityId = this.data.id;
                        SocketManager.GetInstance().SendMessage(11001, 2, cm, 11002);
                    }
                    else
                    {
                        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1425), 1f);
                    }
                }
                break;
            case 4://首领积分
                {
                    // Same flow again, checked against towerData.bossIntegral.
                    if (GlobalDataManager.towerData.bossIntegral >= this.data.price)
                    {
                        CmPurchaseCommodity cm = new CmPurchaseCommodity();
                        cm.commodityId = this.data.id;
                        SocketManager.GetInstance().SendMessage(11001, 2, cm, 11002);
                    }
                    else
                    {
                        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1721), 1f);
                    }
                }
                break;
        }
    }


    /// <summary>
    /// 初始化购买格子
    /// </summary>
    /// <param name="info"></param>
    public void InitGird(StoreInfo info)
    {
        this.data = info;
        txt_title.text = info.name;
        if (info.needMoneyType == 1)
        {
            // Integer division, so a price of 680 shows as "6" and anything under 100 shows as
            // "0". The type 1 case below then prefixes a client-language string.
            txt_money.text = (info.price / 100).ToString();
        }
        else
        {
            txt_money.text = info.price.ToString();
        }
        // The bonus count is written for every tile, even when the switch below hides the giving
        // group.
        txt_givingNum.text = info.giveItem.num.ToString();

        img_itemIcon.spriteName = info.icon;
        img_itemIcon.MakePixelPerfect();

        SetIcon(img_givingIcon, info.giveItem);

        // Turned back on for every bind, because a reused tile may have hidden it for a previous
        // commodity.
        giving.SetActive(true);

        if (info.frequency > 0)
        {
            this.frequencyBg.gameObject.SetActive(true);
            var commodity = GlobalDataManager.storeData.GetPurchaseById(info.id);
            // A missing purchase record is treated as zero remaining, which shows the alternative
            // text instead of a count.
            int count = commodity != null ? commodity.commodityNum : 0;
            if (count > 0)
            {
                txt_frequency.text = StringUtil.replaceString(StringUtil.readClientLanguage(1423), count);
            }
            else
            {
                txt_frequency.text = StringUtil.readClientLanguage(1426);
            }
        }
        else
        {
            this.frequencyBg.gameObject.SetActive(false);
        }

        switch (info.needMoneyType)
        {
            case 1://充值
                {
                    // For type 1, the bonus is hidden when storeData.data already contains this
                    // commodity id, whatever the bonus column holds.
                    if (GlobalDataManager.storeData.data.Contains(info.id))
                    {
                        giving.SetActive(false);
                    }
                    img_itemIcon.gameObject.SetActive(true);
                    img_outline.gameObject.SetActive(false);
                    this.img_moneyIcon.gameObject.SetActive(false);
                    // txt_money.text already holds the price divided by 100 from above, so the
                    // prefix goes in front of that value.
                    txt_money.text = StringUtil.readClientLanguage(1427) + txt_money.text;
                }
                break;
            case 2://钻石
                {
                    // data is the same object as info here, because it was assigned at the top of
                    // the method.
                    if (data.giveItem.type == -1)
                    {
                        giving.SetActive(false);
                    }
                    img_itemIcon.gameObject.SetActive(true);
                    img_outline.gameObject.SetActive(false);

                    this.img_moneyIcon.gameObject.SetActive(true);
                    MineUtil.SetSprite(this.img_moneyIcon, "atlaes_icon|NewIconAtlas", "xianyu");
                }
                break;
            case 3://声望
                {
                    if (data.giveItem.type == -1)
                    {
                        giving.SetActive(false);
                    }
                    img_itemIcon.gameObject.SetActive(false);
                    img_outline.gameObject.SetActive(true);
                    // Item is built from the item form's itemID. For a resource-form cell that id
                    // is -1.
                    Item item = new Item(info.item.itemID);
                    MineUtil.SetSprite(img_outline, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality(item.Quality));
                    MineUtil.SetSprite(img_icon, "atlaes_icon|NewIconAtlas", item.Icon);
                    // The chips marker is set on or off on every bind, so a reused tile does not
                    // keep it from an earlier item.
                    img_chips.gameObject.SetActive(item.IsChips());

                    this.img_moneyIcon.gameObject.SetActive(true);
                    MineUtil.SetSprite(this.img_moneyIcon, "atlaes_icon|NewIconAtlas", "rongyuzhi");
                }
                break;
            case 4://首领积分
                {
                    if (data.giveItem.type == -1)
                    {
                        giving.SetActive(false);
                    }
                    img_itemIcon.gameObject.SetActive(false);
                    img_outline.gameObject.SetActive(true);
                    Item item = new Item(info.item.itemID);
                    MineUtil.SetSprite(img_outline, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality(item.Quality));
                    MineUtil.SetSprite(img_icon, "atlaes_icon|NewIconAtlas", item.Icon);
                    img_chips.gameObject.SetActive(item.IsChips());

                    this.img_moneyIcon.gameObject.SetActive(true);
                    MineUtil.SetSprite(this.img_moneyIcon, "atlaes_icon|NewIconAtlas", "shengwangtubiao");
                }
                break;
        }
    }

    /// <summary>
    /// 设置坐上角的图标
    /// </summary>
    private void SetIcon(UISprite icon, GiveInfo info)
    {
        // Types 1 and 2 set a sprite. Type 3, -1 and any other value leave the icon showing
        // whatever it had before.
        switch (info.type)
        {
            case 1://钻石
                {
                    MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "xianyu");
                }
                break;
            case 2://元宝
                {
                    MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "qianbi");
                }
                break;
            case 3://道具
                {

                }
                break;
        }
    }
}
