/*
 * Inventory panel: three tabs each pull one item list from GlobalDataManager.packData, cut it into
 * rows of five and hand it to the UIWrapSelf scroller on the wrap. Clicking a grid slot moves the
 * shared selection icon, stores the slot's item as packData.selectItem and fills the info widget.
 * That stored item is what PackUsePanel and PackSellPanel read when a multi-count stack is used or
 * sold. Click handlers and MessageCenter observers for the server replies and pack events are
 * added in OnPanelEnable and removed the same way in OnPanelDisable. OnPanelEnable relies on the
 * tag list that GetTags builds in InitComponent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.talneria.game.logic.messages.ItemMessage;
using System.Linq;

/// <summary>
/// Works as a tabbed inventory view; selTagGo records the active tab so pack refresh events can
/// redraw the same tab.
/// </summary>
public class PackPanel : BasePanel {
    Item selectItem;
    string selectGridName;
    List<TagSelf> tags;

    Transform btn_close;
    Transform Container;
    Transform wrap;
    Transform infoWidget;
    Transform selectIcon;

    GameObject up;
    GameObject equip;
    GameObject normal;
    GameObject btn_sure;
    GameObject btn_add;

    UILabel txt_sure;
    UILabel txt_number;
    UILabel txt_jewel;
    UILabel txt_gold;

    /// <summary>
    /// Caches the child transforms once by fixed hierarchy paths, so renaming a node in the prefab
    /// breaks these lookups. It then builds the tag list that every later tab index refers to.
    /// </summary>
    protected override void InitComponent()
    {
        base.InitComponent();
        btn_close = transform.FindChild("window/Top/btn_close");
        Container = transform.FindChild("Container");
        wrap = transform.FindChild("Container/ScrollView/wrap");
        infoWidget = transform.FindChild("InfoWidger");
        selectIcon = transform.FindChild("SelectIcon");

        up = infoWidget.FindChild("up").gameObject;
        equip = infoWidget.FindChild("equip").gameObject;
        normal = infoWidget.FindChild("normal").gameObject;
        btn_sure = infoWidget.FindChild("btn_sure").gameObject;
        txt_sure = infoWidget.FindChild("btn_sure/txt_sure").GetComponent<UILabel>();

        btn_add = transform.FindChild("Bottom/packNum/btn_add").gameObject;
        txt_number = transform.FindChild("Bottom/packNum/txt_num").GetComponent<UILabel>();
        txt_jewel = transform.FindChild("Bottom/jewel/txt_jewel").GetComponent<UILabel>();
        txt_gold = transform.FindChild("Bottom/gold/txt_gold").GetComponent<UILabel>();
        selectItem = GlobalDataManager.packData.selectItem;
        selectGridName = GlobalDataManager.packData.selectGridName;
        GetTags();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // Uses plain assignment rather than += so each button holds exactly this one handler, and
        // the -= in OnPanelDisable clears it.
        for (var i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick = TouchTags;
        }

        // Every slot of every pre-built wrap row gets the same click handler; a slot's item is
        // found later through its PackGrid.
        for (var i = 0; i < wrap.childCount; i++)
        {
            for (var j = 0; j < wrap.GetChild(i).childCount; j++)
            {
                UIEventListener.Get(wrap.GetChild(i).GetChild(j).gameObject).onClick = ShowObjectInfo;
            }
        }

        UIEventListener.Get(btn_close.gameObject).onClick = ClosePanel;
        UIEventListener.Get(btn_sure).onClick = UseOrSellItem;
        UIEventListener.Get(btn_add).onClick = BuyPackCount;

        // 7510, 7504 and 7502 are the reply ids that BuyPackCount's child panel, the sell requests
        // (7503) and the use requests (7501) wait on.
        MessageCenter.GetInstance().addObsever(7510, 2, BuyPackCountCallBack);
        MessageCenter.GetInstance().addObsever(7504, 2, SellCallBack);
        MessageCenter.GetInstance().addObsever(7502, 2, UseCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdatePack", SmUpdatePack);
        MessageCenter.GetInstance().AddEventListener("UpdateRolePoint", CheckShowRedPoint);
        MessageCenter.GetInstance().AddEventListener("RefreshPackSelect", SelcetGridActive);

        // Runs after all handlers are in place and always opens on the first tab. This fills the
        // grid and selects its first slot.
        TouchTags(tags[0].go);
        UpdatePackBottom();
        IfPackIsFull();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        for (var i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick -= TouchTags;
        }

        for (var i = 0; i < wrap.childCount; i++)
        {
            for (var j = 0; j < wrap.GetChild(i).childCount; j++)
            {
                UIEventListener.Get(wrap.GetChild(i).GetChild(j).gameObject).onClick -= ShowObjectInfo;
            }
        }

        UIEventListener.Get(btn_close.gameObject).onClick -= ClosePanel;
        UIEventListener.Get(btn_sure).onClick -= UseOrSellItem;
        UIEventListener.Get(btn_add).onClick -= BuyPackCount;

        // The id, channel and handler must match the addObsever calls exactly, or the callbacks
        // stay registered after the panel closes.
        MessageCenter.GetInstance().removeObserver(7510, 2, BuyPackCountCallBack);
        MessageCenter.GetInstance().removeObserver(7504, 2, SellCallBack);
        MessageCenter.GetInstance().removeObserver(7502, 2, UseCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePack", SmUpdatePack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateRolePoint", CheckShowRedPoint);
        MessageCenter.GetInstance().RemoveEventListener("RefreshPackSelect", SelcetGridActive);
    }

    /// <summary>
    /// Redraws the tab chosen last in TouchTags and refreshes the counters. The selection resets to
    /// the first slot because UpdatePack reselects it.
    /// </summary>
    void SmUpdatePack(object o)
    {
        UpdatePack(selTagGo);
        UpdatePackBottom();
    }

    /// <summary>
    /// Tab index decides both the list and the packType passed on: tags[0] holds equipment (1),
    /// tags[1] normal items (2) and tags[2] gems (3). A go that matches no tag leaves the data
    /// unchanged but still reselects.
    /// </summary>
    void UpdatePack(GameObject go)
    {
        UIWrapSelf uiwrap = (UIWrapSelf)DLLManager.instance.AddComponent(wrap.gameObject, typeof(UIWrapSelf));
        List<Item> _items1;
        List<Item> _items2;
        List<Item> _items3;
        if (go == tags[0].go)
        {
            _items1 = GlobalDataManager.packData.GetPackEquips(false);
            uiwrap.UpdateData(ResolveList(_items1), 1);
        }
        else if (go == tags[1].go)
        {
            _items2 = GlobalDataManager.packData.GetPackNormals();
            uiwrap.UpdateData(ResolveList(_items2), 2);
        }
        else if (go == tags[2].go)
        {
            _items3 = GlobalDataManager.packData.GetPackGems();
            uiwrap.UpdateData(ResolveList(_items3), 3);
        }

        // After the data change, the first slot of the wrap's first child row is selected, so the
        // info widget never keeps showing an item from the previous tab.
        GameObject obj = wrap.GetChild(0).transform.GetChild(0).gameObject;
        ShowObjectInfo(obj);
    }

    void UpdatePackBottom()
    {
        // Shows the number of used slots against the current capacity, e.g. "23/40".
        txt_number.text = GlobalDataManager.packData.GetPackCount() + "/" + GlobalDataManager.packData.capacity;
        txt_jewel.text = GlobalDataManager.roleData.moneyJewel.ToString();
        txt_gold.text = GlobalDataManager.roleData.moneyGold.ToString();
    }

    void CheckShowRedPoint(object o)
    {
        CheckShowRedPoint();
    }

    /// <summary>
    /// The second tab (normal items) gets a red point at offset (50, 10) while
    /// FennovoRedPoint.CheckPackHaveGift is true, and loses it otherwise.
    /// </summary>
    void CheckShowRedPoint()
    {
        if (FennovoRedPoint.CheckPackHaveGift())
        {
            ResouceHelper.AddPoint(tags[1].go, new Vector2(50, 10));
        }
        else
        {
            ResouceHelper.RemovePoint(tags[1].go);
        }
    }

    /// <summary>
    /// Only a full pack opens the dialog. Its confirm callback opens MainPanel and then SmeltPanel
    /// on top, and only when GotoUitl.checkUICondition allows it.
    /// </summary>
    void IfPackIsFull()
    {
        if (FennovoRedPoint.CheckPackIsFull())
        {
            string content = StringUtil.readClientLanguage(1112);
            string subContent = StringUtil.readClientLanguage(10100);
            DialogueTipsPanel.instance.ShowPanel(content, subContent, (obj) =>
            {
                if (GotoUitl.checkUICondition(1000, true))
                {
                    UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
                    UIManager.instance.showPanel(PanelName.SmeltPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SmeltPanel));
                }
            }, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Splits the list into rows of at most five. For example, 12 items give rows of 5, 5 and 2,
    /// and 5 items give a single full row. An empty list never enters the loop and returns null,
    /// which UIWrapSelf treats as all slots empty.
    /// </summary>
    List<List<Item>> ResolveList(List<Item> _items)
    {
        List<List<Item>> llist = new List<List<Item>>();
        List<Item> list = new List<Item>();
        for (var i = 0; i < _items.Count; i++)
        {
            // A row is flushed only when the next item arrives, so a full last row is added by the
            // end-of-list check below instead.
            if (list.Count == 5)
            {
                llist.Add(list);
                list = new List<Item>();
            }

            list.Add(_items[i]);

            if (i == _items.Count - 1)
            {
                llist.Add(list);
                return llist;
            }
        }

        return null;
    }


    //**********************************************************************************
    //选中格子的处理

    void ShowObjectInfo(GameObject go)
    {
        // Keeps the clicked slot's name, moves the selection icon onto it and publishes its item
        // through packData so the use and sell panels see the same selection.
        selectGridName = go.name;
        SelcetGridActive(go);
        selectItem = GlobalDataManager.packData.selectItem = go.GetComponent<PackGrid>().item;
        // An empty slot hides every section of the info widget.
        if (selectItem == null)
        {
            SetInfoWidgerActive(0);
            return;
        }

        int type = selectItem.PageType;
        SetInfoWidgerActive(type);

        // Fills the shared header (quality frame, icon, coloured name, count) for any item. The
        // level line and the lower sections are set in SetInfoWidgerActive.
        up.transform.FindChild("outline").GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality(selectItem.Quality);
        MineUtil.SetSprite(up.transform.FindChild("icon").GetComponent<UISprite>(), "atlaes_icon|NewIconAtlas", selectItem.Icon);
        up.transform.FindChild("icon").gameObject.SetActive(true);

        selectItem.SetNameColor(up.transform.FindChild("txt_name").GetComponent<UILabel>(), string.Empty);
        up.transform.FindChild("txt_num").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10101, selectItem.Count);
    }

    /// <summary>
    /// Takes object because it also serves as the "RefreshPackSelect" listener, whose payload is
    /// the slot GameObject. Reparenting and resetting local position and scale make the single icon
    /// overlay that slot.
    /// </summary>
    void SelcetGridActive(object _go)
    {
        GameObject go = _go as GameObject;
        selectIcon.gameObject.SetActive(true);
        selectIcon.parent = go.transform;
        selectIcon.localPosition = Vector3.zero;
        selectIcon.localScale = Vector3.one;
    }

    /// <summary>
    /// Hides all sections first so nothing from the previously selected item's page type lingers.
    /// Then only the sections for pageType are shown; 0 and 2 leave everything hidden.
    /// </summary>
    void SetInfoWidgerActive(int pageType)
    {
        up.SetActive(false);
        equip.gameObject.SetActive(false);
        normal.SetActive(false);
        btn_sure.SetActive(false);

        if (pageType == 1)
        {
            up.SetActive(true);
            up.transform.FindChild("txt_lv").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10036, selectItem.Lv);

            equip.gameObject.SetActive(true);
            equip.transform.FindChild("txt_pos").GetComponent<UILabel>().text = selectItem.MainPosString;
            equip.transform.FindChild("txt_base").GetComponent<UILabel>().text = selectItem.GetMainAbForShow();
            string value = selectItem.ExtraAbShow();
            // An item with no extra attributes shows fallback text 10102 rather than an empty
            // label.
            if (value == string.Empty)
            {
                equip.transform.FindChild("txt_else").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10102);
            }
            else {
                equip.transform.FindChild("txt_else").GetComponent<UILabel>().text = value;
            }           
            equip.transform.FindChild("txt_des").GetComponent<UILabel>().text = selectItem.Desc;
        }
        else if (pageType == 3)
        {
            up.SetActive(true);
            up.transform.FindChild("txt_lv").GetComponent<UILabel>().text = string.Empty;

            normal.SetActive(true);
            normal.transform.FindChild("txt_des").GetComponent<UILabel>().text = selectItem.Desc;

            // Use takes priority over selling. An item that is neither usable nor priced above
            // zero shows no button. btn_sure is only visible on page type 3, so UseOrSellItem is
            // reached only from there.
            if (selectItem.Use)
            {
                txt_sure.text = StringUtil.readClientLanguage(10103);
                infoWidget.FindChild("btn_sure").gameObject.SetActive(true);
            }
            else if (selectItem.SellMoneyGold > 0)
            {
                txt_sure.text = StringUtil.readClientLanguage(10104);
                infoWidget.FindChild("btn_sure").gameObject.SetActive(true);
            }
        }
        else if (pageType == 2)
        {

        }
    }

    void UseOrSellItem(GameObject go)
    {
        // Mirrors the button choice made in SetInfoWidgerActive. A single item is sent straight to
        // the server, while a larger stack opens a child panel that picks the quantity from
        // packData.selectItem.
        if (selectItem.Use)
        {
            if (selectItem.Count == 1)
            {
                CmUseItem cmUseItem = new CmUseItem();
                cmUseItem.itemId = selectItem.Id;
                cmUseItem.count = selectItem.Count;
                // Request 7501 expects reply 7502, which UseCallBack handles. Count is 1 here
                // because of the check above.
                SocketManager.GetInstance().SendMessage((short)7501, 2, cmUseItem, (short)7502);
            }
            else
            {
                UIManager.instance.showPanel(PanelName.PackUsePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(PackUsePanel));
            }
        }
        else if (selectItem.SellMoneyGold > 0)
        {
            if (selectItem.Count == 1)
            {
                CmSellItem sellItem = new CmSellItem();
                sellItem.itemId = selectItem.Id;
                sellItem.count = 1;
                // Request 7503 expects reply 7504, which SellCallBack handles.
                SocketManager.GetInstance().SendMessage((short)7503, 2, sellItem, (short)7504);
            }
            else
            {
                UIManager.instance.showPanel(PanelName.PackSellPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(PackSellPanel));
            }
        }
    }

    /// <summary>
    /// bor marks success. On failure the server's info text is shown as given.
    /// </summary>
    void SellCallBack(SocketMessage sm)
    {
        SmSellItem smItem = SocketManager.GetInstance().DeserializeProtoBuf<SmSellItem>(sm.data);
        if (smItem.bor)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10105), 1f);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smItem.info, 1f);
        }
    }

    void UseCallBack(SocketMessage sm)
    {
        SmUseItem smItem = SocketManager.GetInstance().DeserializeProtoBuf<SmUseItem>(sm.data);
        if (smItem.bor)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10106), 1f);

            // typeItemFun picks the follow-up action; only type 1 has one here, and it shows the
            // drop rewards.
            switch (smItem.typeItemFun)
            {
                //包裹免费赠送箱子
                case 1:
                    RewardPanel.instance.showReward(smItem.smDropInfo, null, null, null);
                    break;
            }
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smItem.info, 1f);
        }
    }

    void BuyPackCount(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.PackAddCountPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(PackAddCountPanel));
    }
    void BuyPackCountCallBack(SocketMessage sm)
    {
        // On success, the new capacity and purchase count are written to packData before the
        // bottom label is redrawn, so the label reads the updated capacity.
        SmBuyBackpackCapacity smBuyBackpackCapacity = SocketManager.GetInstance().DeserializeProtoBuf<SmBuyBackpackCapacity>(sm.data);
        if (smBuyBackpackCapacity.bor)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10107), 1f);
            GlobalDataManager.packData.UpdatePackCount(smBuyBackpackCapacity.capacity, smBuyBackpackCapacity.buyCapacityCount);
            UpdatePackBottom();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smBuyBackpackCapacity.info, 1f);
        }
    }


    //**********************************************************************************
    void ClosePanel(GameObject go)
    {
        // Leaves the pack by showing MainPanel in the bottom layer.
        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
    }

    GameObject selTagGo;

    //——————————————————————————————————————————————
    //切换tag
    void TouchTags(GameObject go)
    {
        // Exactly one tag is highlighted. If go matches none, selTagGo keeps its previous value
        // and that tab is redrawn.
        for (var i = 0; i < tags.Count; i++)
        {
            if (go == tags[i].go)
            {
                selTagGo = tags[i].go;
                tags[i].hightLight.SetActive(true);
            }
            else
            {
                tags[i].hightLight.SetActive(false);
            }
        }
        UpdatePack(selTagGo);
    }

    /// <summary>
    /// List order sets the tab indices used across the panel: btn_up is 0, btn_middle is 1 and
    /// btn_down is 2.
    /// </summary>
    void GetTags()
    {
        tags = new List<TagSelf>();
        TagSelf tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_up").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_up/hightlight").gameObject;
        tags.Add(tag);

        tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_middle").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_middle/hightlight").gameObject;
        tags.Add(tag);

        tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_down").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_down/hightlight").gameObject;
        tags.Add(tag);
    }
}

//——————————————————————————————————————————————
//横向滚动tag结构
public class TagSelf
{
    /// <summary>
    /// Only go and hightLight are used by PackPanel; go is the clickable tab and hightLight is
    /// shown while it is selected.
    /// </summary>
    public GameObject go;
    public GameObject hightLight;
    public GameObject extarGo;
    public GameObject container;
    public int channel;
}
