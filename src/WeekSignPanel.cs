/*
 * Drives the weekly sign-in window. The top toggles select a day and the left toggles select
 * either one of that day's task tabs or the day's shop item. On enable, the panel subscribes to
 * claim and purchase replies and to the "UpdateWeekData" event, starts a one-second countdown and
 * builds the toggles with InitToggle. Later clicks and data updates rebuild the view by calling
 * InitToggle again. chooseIndex, chooseLeft and day hold the current selection and are read by the
 * content builders, so they must be set before InitToggle, InitContent or InitScrollView runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages.ActivityNoMessage;
public class WeekSignPanel : BasePanel
{
    //---start   data  ------

    private int day = 1;
    /// <summary>
    /// Set when an unlocked day is clicked; nothing else in this class reads it.
    /// </summary>
    private WeekSignInfo data;

    //--- end  data ---------------

    //---start UI -------------

    #region

    private List<WeekSignSprite> sprites;
    private List<WeekTask> tasks;

    /// <summary>
    /// Zero-based index of the selected top toggle; day is normally chooseIndex + 1.
    /// </summary>
    private int chooseIndex;
    /// <summary>
    /// Index of the selected left toggle. It is not reset on disable, so it carries over to the
    /// next opening unless a day click sets it to 0.
    /// </summary>
    private int chooseLeft;

    /// <summary>
    /// Remaining time in milliseconds, decreased by 1000 on each RefreshTime tick.
    /// </summary>
    private long time;

    //倒计时
    private UILabel txt_time;
    //滚动面板
    private UIScrollView scrollView;
    //礼包界面
    private Transform saleContent;
    private BaseItemGrid itemGrid;
    private GameObject btn_buy;
    private UILabel nowPrice;
    private UILabel oldPrice;
    private UILabel itemName;
    /// <summary>
    /// Cleared by InitContent when the shown day's item is already bought; the buy button then does
    /// nothing.
    /// </summary>
    private bool canBuy = true;

    //loop
    private LoopScrollView2 loop;
    //顶部面签
    private UIToggle[] topToggle;
    //左边分页界面
    private UIToggle[] leftToggle;
    private GameObject btn_close;

    #endregion

    //-- end UI -----------------

    private float lineHeight = 150f;

    protected override void InitComponent()
    {
        base.InitComponent();
        this.txt_time = this.transform.FindChild("txt_time").GetComponent<UILabel>();
        this.scrollView = this.transform.FindChild("content/right/Scroll View").GetComponent<UIScrollView>();
        this.topToggle = this.transform.FindChild("top").GetComponentsInChildren<UIToggle>();
        this.leftToggle = transform.FindChild("content/left").GetComponentsInChildren<UIToggle>();
        this.saleContent = this.transform.FindChild("content/right/saleContent").transform;
        this.btn_buy = saleContent.FindChild("btn_buy").gameObject;
        this.itemGrid = saleContent.FindChild("ItemGrid").gameObject.AddComponent<BaseItemGrid>();
        this.nowPrice = saleContent.FindChild("nowPrice").GetComponent<UILabel>();
        this.oldPrice = saleContent.FindChild("oldPrice").GetComponent<UILabel>();
        this.itemName = saleContent.FindChild("txt_itemName").GetComponent<UILabel>();
        this.btn_close = this.transform.FindChild("window1/Top/btn_close").gameObject;
        sprites = new List<WeekSignSprite>();
        // Four row objects are created under the scroll view for LoopScrollView2 to reuse as it
        // scrolls.
        for (int i = 0; i < 4; i++)
        {
            GameObject Sprite = ResouceHelper.AddUIWidget(scrollView.gameObject, "WeekSignSprite", typeof(WeekSignSprite));
            sprites.Add(Sprite.GetComponent<WeekSignSprite>());
        }
        loop = this.scrollView.gameObject.AddComponent<LoopScrollView2>();
        // Registers the preview panel that OnClickTop opens for days that are not yet unlocked.
        UIManager.instance.initPanel(PanelName.WeekRewardInfoPanel, PanelType.SkinPanel, typeof(WeekRewardInfoPanel));
    }
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // Listeners added here are removed in OnPanelDisable, so each enable adds exactly one
        // subscription per message.
        MessageCenter.GetInstance().addObsever((int)MsgType.SM_RECEIVE_SIGN_WEEK, 2, OnReceiveWeekCallBack);
        MessageCenter.GetInstance().addObsever((int)MsgType.SM_SHOP_WEEK, 2, OnBuyWeekCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateWeekData", OnWeekDataUpdate);
        UIEventListener.Get(this.btn_close).onClick = this.OnClickClose;
        UIEventListener.Get(this.btn_buy).onClick = this.OnClickBtnBuy;
        day = GlobalDataManager.weekSignData.signData.day;
        // The stored time minus elapsed time since startup in milliseconds gives the starting
        // countdown. RefreshTime then removes 1000 per tick.
        this.time = GlobalDataManager.weekSignData.signData.time - ((long)(Time.time * 1000));
        this.txt_time.text = StringUtil.replaceString(StringUtil.readClientLanguage(1012), MineUtil.CountDate(this.time));
        // Ticks start one second after enable and repeat every second until CancelInvoke in
        // OnPanelDisable.
        InvokeRepeating("RefreshTime", 1, 1);
        InitToggle(true);

    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver((int)MsgType.SM_RECEIVE_SIGN_WEEK, 2, OnReceiveWeekCallBack);
        MessageCenter.GetInstance().removeObserver((int)MsgType.SM_SHOP_WEEK, 2, OnBuyWeekCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateWeekData", OnWeekDataUpdate);
        // Resets day, but not chooseLeft, before the next opening.
        day = 1;
        CancelInvoke("RefreshTime");
    }

    private void RefreshTime()
    {
        this.time -= 1000;
        this.txt_time.text = StringUtil.replaceString(StringUtil.readClientLanguage(1012), MineUtil.CountDate(this.time));
    }
    private void OnClickClose(GameObject go)
    {
        hide();
    }
    /// <summary>
    /// With isInit, the selected day is the current day clamped to the top toggles. Example:
    /// current day 9 with 7 top toggles gives chooseIndex 6 and day 7; day 0 gives index 0.
    /// Listeners are attached only on init, so later calls only refresh labels, content and red
    /// dots.
    /// </summary>
    private void InitToggle(bool isInit = false)
    {
        if (isInit)
        {
            chooseIndex = GlobalDataManager.weekSignData.signData.day - 1;
            if (chooseIndex <= 0)
            {
                chooseIndex = 0;
            }
            if (chooseIndex >= this.topToggle.Length - 1)
            {
                chooseIndex = this.topToggle.Length - 1;
            }
            day = chooseIndex + 1;
        }
        for (int i = 0; i < topToggle.Length; i++)
        {
            WeekSignInfo info = new WeekSignInfo(i + 1);
            UISprite topIcon = topToggle[i].transform.FindChild("icon").GetComponent<UISprite>();
            MineUtil.SetSprite(topIcon, "atlaes_icon|NewIconAtlas", info.iconName);
            topIcon.MakePixelPerfect();
            if (isInit)
            {
                UIEventListener.Get(topToggle[i].gameObject).onSelect = this.OnClickTop;
            }
            // For the selected day, the left toggles are filled from these ids, and any slot past
            // the last id becomes the shop slot.
            string[] ids = info.GetPageID();
            if (i == chooseIndex)
            {
                bool state = false;
                for (int j = 0; j < this.leftToggle.Length; j++)
                {
                    if (j < ids.Length)
                    {
                        // The page id is stored as the object name so OnClickLeftToggle can parse
                        // it back.
                        this.leftToggle[j].name = ids[j];
                        int id = int.Parse(ids[j]);
                        MineUtil.SetValue(leftToggle[j].transform, SignPageData.GetName(id));
                        bool _state = this.AddLeftBtnRed(id, this.leftToggle[j].gameObject);
                        if (_state)
                        {
                            state = _state;
                        }
                    }
                    else
                    {
                        this.leftToggle[j].name = SignPageData.sale;
                        MineUtil.SetValue(leftToggle[j].transform, StringUtil.readClientLanguage(1716));
                        bool _state = CheckStoreRed(day, this.leftToggle[j].gameObject);
                        if (_state)
                        {
                            state = _state;
                        }
                    }
                    // The view shown is chosen by whether the selected slot is the last left
                    // toggle, not by its name. This matches only when the day has fewer tab ids
                    // than left toggles, so the last slot is the shop.
                    if (j == this.chooseLeft)
                    {
                        if (this.chooseLeft == this.leftToggle.Length - 1)
                        {
                            this.saleContent.gameObject.SetActive(true);
                            this.scrollView.gameObject.SetActive(false);
                            this.InitContent();
                        }
                        else
                        {
                            this.saleContent.gameObject.SetActive(false);
                            this.scrollView.gameObject.SetActive(true);
                            this.tasks = SignPageData.GetTaskByReceive(int.Parse(this.leftToggle[j].name));
                            this.InitScrollView();
                        }
                        this.leftToggle[j].Set(true);
                    }
                    else
                    {
                        this.leftToggle[j].Set(false);
                    }
                    if (isInit)
                    {
                        UIEventListener.Get(this.leftToggle[j].gameObject).onSelect = this.OnClickLeftToggle;
                    }
                }
                // The selected day shows a dot when any left slot had one.
                if (state)
                {
                    ResouceHelper.AddPoint(this.topToggle[i].gameObject, new Vector2(30, 30));
                }
                else
                {
                    ResouceHelper.RemovePoint(this.topToggle[i].gameObject);
                }
            }
            else
            {
                this.AddNotChooseTopRed(this.topToggle[i].gameObject, ids, i + 1, i);
            }
            // Every top toggle is cleared first and the selected one is set after the loop, so
            // only chooseIndex ends up selected.
            this.topToggle[i].Set(false);
        }
        this.topToggle[chooseIndex].Set(true);
    }
    /// <summary>
    /// For days after the current day, the dot is removed and the loop exits at once. Otherwise the
    /// slots are checked in order: the first page with a receivable task adds the dot and stops.
    /// Each other slot overwrites the result, so if no page is red, the last slot decides. For the
    /// shop slot, an unbought item adds the dot.
    /// </summary>
    private void AddNotChooseTopRed(GameObject go, string[] ids, int nowday, int index)
    {
        for (int j = 0; j < this.leftToggle.Length; j++)
        {
            if (nowday > GlobalDataManager.weekSignData.signData.day)
            {
                ResouceHelper.RemovePoint(this.topToggle[index].gameObject);
                break;
            }
            else
            {
                if (j < ids.Length)
                {
                    int id = int.Parse(ids[j]);
                    if (SignPageData.IsShowRed(id))
                    {
                        ResouceHelper.AddPoint(this.topToggle[index].gameObject, new Vector2(30, 30));
                        break;
                    }
                    else
                    {
                        ResouceHelper.RemovePoint(this.topToggle[index].gameObject);
                    }
                }
                else
                {
                    if (GlobalDataManager.weekSignData.signData.shopPurchase.Contains(nowday))
                    {
                        ResouceHelper.RemovePoint(this.topToggle[index].gameObject);
                    }
                    else
                    {
                        ResouceHelper.AddPoint(this.topToggle[index].gameObject, new Vector2(30, 30));
                    }
                }

            }
        }
    }
    /// <summary>
    /// Adds or removes the dot on a left button and returns whether it is shown, so InitToggle can
    /// roll the result up to the top toggle.
    /// </summary>
    private bool AddLeftBtnRed(int pageId, GameObject leftBtn)
    {
        bool state = false;
        if (SignPageData.IsShowRed(pageId))
        {
            state = true;
            ResouceHelper.AddPoint(leftBtn.gameObject, new Vector2(70, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(leftBtn.gameObject);
        }

        return state;
    }
    /// <summary>
    /// The shop slot is red while the given day's item has not been bought.
    /// </summary>
    private bool CheckStoreRed(int day, GameObject btn)
    {
        bool state = false;
        if (GlobalDataManager.weekSignData.signData.shopPurchase.Contains(day))
        {
            ResouceHelper.RemovePoint(btn.gameObject);
        }
        else
        {
            state = true;
            ResouceHelper.AddPoint(btn.gameObject, new Vector2(70, 30));
        }
        return state;
    }
    /// <summary>
    /// Only selection events are handled. Day i + 1 is opened when it is not beyond the current day
    /// (nowDay &gt; i). Otherwise its rewards are only previewed and the selection is left
    /// unchanged here.
    /// </summary>
    private void OnClickTop(GameObject go, bool state)
    {
        if (!state)
        {
            return;
        }
        UIToggle toggle = go.GetComponent<UIToggle>();
        int nowDay = GlobalDataManager.weekSignData.signData.day;
        for (int i = 0; i < this.topToggle.Length; i++)
        {
            if (toggle == this.topToggle[i])
            {
                if (nowDay > i)
                {
                    day = i + 1;
                    chooseIndex = i;
                    // Each newly opened day starts on its first left slot.
                    chooseLeft = 0;
                    this.data = new WeekSignInfo(day);
                    this.InitToggle();
                }
                else
                {
                    int tempDay = i + 1;
                    WeekSignInfo info = new WeekSignInfo(tempDay);
                    WeekRewardInfoPanel.instance.ShowPanel(info);
                }
            }
        }
    }
    private void OnClickLeftToggle(GameObject go, bool state)
    {
        if (!state)
        {
            return;
        }
        UIToggle toggle = go.GetComponent<UIToggle>();
        for (int i = 0; i < this.leftToggle.Length; i++)
        {
            if (this.leftToggle[i] == toggle)
            {
                this.chooseLeft = i;
                break;
            }
        }
        // The slot's object name, set in InitToggle, tells the shop slot from a page slot.
        if (go.name == SignPageData.sale)
        {
            if (this.scrollView.gameObject.activeSelf)
            {
                this.scrollView.gameObject.SetActive(false);
                this.saleContent.gameObject.SetActive(true);
            }
            this.InitContent();
        }
        else
        {
            if (this.saleContent.gameObject.activeSelf)
            {
                this.saleContent.gameObject.SetActive(false);
                this.scrollView.gameObject.SetActive(true);
            }

            // Non-shop slots carry a numeric page id as their name.
            int id = int.Parse(go.name);
            this.tasks = SignPageData.GetTaskByReceive(id);
            this.InitScrollView();
        }
    }
    /// <summary>
    /// Does nothing while the task view is hidden. The row width comes from the scroll view's
    /// UIPanel.
    /// </summary>
    private void InitScrollView()
    {
        if (this.scrollView.gameObject.activeSelf)
        {
            this.loop.width = this.scrollView.GetComponent<UIPanel>().width;
            this.loop.height = lineHeight;
            this.loop.Init(this.tasks, OnUpdateRow, null);
        }
    }
    private void OnClickBtnBuy(GameObject go)
    {
        if (canBuy)
        {
            // The price is read back from the label that InitContent filled, so it is the total
            // for the whole stack.
            int price = int.Parse(this.nowPrice.transform.FindChild("txt_value").GetComponent<UILabel>().text);
            DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112), StringUtil.replaceString(StringUtil.readClientLanguage(1717)), (data) =>
            {
                // Funds are checked when the dialog is confirmed, against the balance at that
                // moment.
                if (GlobalDataManager.roleData.moneyJewel >= price)
                {
                    CmShopWeek cms = new CmShopWeek();
                    // The purchase is sent for the selected day, not for the current day.
                    cms.dayId = this.day;
                    SocketManager.GetInstance().SendMessage((int)MsgType.CM_SHOP_WEEK, 2, cms, (int)MsgType.SM_SHOP_WEEK);
                }
                else
                {
                    FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(3), 1);
                }
            }, StringUtil.readClientLanguage(1422), string.Empty);
        }
    }
    private void InitContent()
    {
        SaleItem saleItem = WeekSignInfo.GetItem(day);
        itemGrid.Icon.spriteName = saleItem.item.Icon;
        itemGrid.Num.text = saleItem.num.ToString();
        itemGrid.Outline.spriteName = ItemConst.GetItemQuality(saleItem.item.Quality);
        itemName.text = saleItem.item.Name;
        itemName.effectColor = saleItem.item.NameOutline;
        // The shown price is the unit price times the count, and the old price is the count times
        // the item's own jewel value. Example: price 20 and count 3 show 60.
        MineUtil.SetValue(nowPrice.transform, (saleItem.price * saleItem.num).ToString());
        MineUtil.SetValue(oldPrice.transform, (saleItem.num * saleItem.item.MoneyJewel).ToString());
        if (GlobalDataManager.weekSignData.signData.shopPurchase.Contains(day))
        {
            btn_buy.GetComponent<UISpriteSelf>().SetGray(true);
            canBuy = false;
        }
        else
        {
            btn_buy.GetComponent<UISpriteSelf>().SetGray(false);
            canBuy = true;
        }
    }
    private void OnUpdateRow(GameObject go, System.Object obj)
    {
        WeekTask task = obj as WeekTask;
        // Each reused row is redrawn for the task and the selected day.
        go.GetComponent<WeekSignSprite>().InitSprite(task, day);
    }
    private void OnReceiveWeekCallBack(SocketMessage sm)
    {
        SmReceiveSignWeek sw = SocketManager.GetInstance().DeserializeProtoBuf<SmReceiveSignWeek>(sm.data);
        if (sw.isOk)
        {
            RewardPanel.instance.showReward(sw.smDropInfo, null, null, null);
            // Sorts again using the flags already stored on each task object; the "UpdateWeekData"
            // path rebuilds the list from fresh data.
            this.tasks.Sort(SignPageData.compareTask);
            InitScrollView();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sw.info, 1);
        }
    }
    private void OnBuyWeekCallBack(SocketMessage sm)
    {
        SmShopWeek sw = SocketManager.GetInstance().DeserializeProtoBuf<SmShopWeek>(sm.data);
        if (sw.isOk)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1718), 1);
            // Redraws the shop item so the button's grey state follows the purchase list.
            this.InitContent();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sw.info, 1);
        }
    }
    private void OnWeekDataUpdate(System.Object obj)
    {
        // Rebuilds with the current selection without attaching listeners again.
        this.InitToggle(false);
    }

}
