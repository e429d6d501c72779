/*
 * Drives the battle screen's overlay UI: chapter labels, the boss-wait progress bar and challenge
 * button, the timed search-reward button, currency labels and PvP notices. InitComponent caches
 * child objects, OnPanelAwake loads the boss-warning effect and the reward cap, and OnPanelEnable
 * wires clicks and MessageCenter events and then refreshes everything. OnPanelDisable undoes that
 * wiring and cancels both repeating timers. One timer ticks every 0.2 s and fills the boss bar.
 * The other ticks every second and counts down to the next reward. A reward claim goes out as
 * message 6009, and its 6010 reply updates the shared chapter data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.talneria.game.logic.messages.CheckpointMessage;

public class FightPanel : BasePanel
{

    Transform top;
    GameObject rightUp;
    GameObject detailPanel;
    GameObject simplePanel;

    GameObject btn_spread;
    GameObject btn_pickUp;

    GameObject btn_back;
    GameObject btn_team;

    GameObject btn_setup;
    GameObject btn_fastbattle;
    GameObject btn_challengeBoss;
    GameObject btn_checkmap;

    UILabel txt_chapterName;
    UILabel txt_chapterNum;
    UILabel txt_glod;
    UILabel txt_exp;
    UISlider bar;
    UILabel process;

    GameObject btn_searchReward;
    UILabel txt_time;
    UILabel txt_count;

    GameObject tips_boss;

    /// <summary>
    /// Read once in OnPanelAwake from row "8" of the checkpoint settings table; both the count
    /// label and the claim check compare receiveCount against it.
    /// </summary>
    private int getRewardMaxCount = 0;//领取奖励最大次数
    /// <summary>
    /// Seconds until the next reward can be claimed, recomputed from chapter data in
    /// checkSearchRewardActive and lowered by one per searchRewardCountDown tick.
    /// </summary>
    float countDownTime = 0;//领取奖励倒计时
    /// <summary>
    /// Seconds waited so far, compared with waitBossMaxTime to fill the boss bar.
    /// </summary>
    float waitBossTime = 0;//距离召唤boss时间
    float waitBossMaxTime = 0;//距离召唤boss最大时间

    /// <summary>
    /// Real-time stamp of the last boss-wait update; 0 means no wait has started yet, which
    /// checkWaitBossTime treats as a fresh start.
    /// </summary>
    private float getWaitBossReadTime = 0;//获取距离召唤boss时间的时间点

    UILabel txt_playerGlod;
    UILabel txt_playerdiamon;
    GameObject btn_gold;
    GameObject btn_diamon;
    GameObject pvpTips;

    GameObject hand;


    #region 初始化
    /// <summary>
    /// Every path below must exist in the panel's hierarchy: a missing child makes FindChild return
    /// null, and the following .gameObject or GetComponent call then throws.
    /// </summary>
    protected override void InitComponent()
    {
        base.InitComponent();
        rightUp = transform.FindChild("rightUp").gameObject;
        detailPanel = transform.FindChild("leftUp/detailPanel").gameObject;
        simplePanel = transform.FindChild("leftUp/simplePanel").gameObject;
        top = transform.FindChild("Top");
        btn_spread = simplePanel.transform.FindChild("btn_spread").gameObject;
        btn_pickUp = detailPanel.transform.FindChild("btn_pickUp").gameObject;

        btn_back = transform.FindChild("down/btn_back").gameObject;
        btn_team = transform.FindChild("down/btn_team").gameObject;

        btn_setup = transform.FindChild("rightUp/buttons/btn_setup").gameObject;
        btn_fastbattle = transform.FindChild("rightUp/buttons/btn_fastbattle").gameObject;
        btn_challengeBoss = transform.FindChild("rightUp/buttons/btn_challengboss").gameObject;

        hand = btn_challengeBoss.transform.FindChild("hand").gameObject;



        btn_checkmap = transform.FindChild("rightUp/buttons/btn_checkmap").gameObject;

        txt_chapterName = transform.FindChild("rightUp/chapter/txt_chapterName").GetComponent<UILabel>();
        txt_chapterNum = transform.FindChild("rightUp/chapter/chapterNum").GetComponent<UILabel>();
        txt_glod = transform.FindChild("rightUp/tips_earnings/golds/txt_glod").GetComponent<UILabel>();
        txt_exp = transform.FindChild("rightUp/tips_earnings/exps/txt_exp").GetComponent<UILabel>();

        bar = transform.FindChild("rightUp/chapter/barBg/bar").GetComponent<UISlider>();
        process = transform.FindChild("rightUp/chapter/barBg/process").GetComponent<UILabel>();

        btn_searchReward = transform.FindChild("rightUp/searchReward/btn_searchReward").gameObject;
        txt_time = transform.FindChild("rightUp/searchReward/bg_time/time").GetComponent<UILabel>();
        txt_count = transform.FindChild("rightUp/searchReward/bg_time/count").GetComponent<UILabel>();

        txt_playerGlod = top.FindChild("MoneyIcon/money").GetComponent<UILabel>();
        txt_playerdiamon = top.FindChild("DiamondIcon/diamond").GetComponent<UILabel>();
        btn_gold = top.FindChild("MoneyIcon/addBtn").gameObject;
        btn_diamon = top.FindChild("DiamondIcon/addBtn").gameObject;
        pvpTips = top.FindChild("pvpTips").gameObject;
    }



    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();

        // The effect is created once, then parked at outScreen and hidden until setBossTips shows
        // it. outScreen is a field initializer, so it is already set when this runs.
        tips_boss = ModelManager.instance.loadEffect("ef-yishoulaixi", gameObject);
        tips_boss.transform.localScale = Vector2.one * 100;
        tips_boss.transform.localPosition = outScreen;
        tips_boss.GetComponent<Renderer>().sortingOrder = 3;
        tips_boss.SetActive(false);

        // int.Parse throws if the configured value is not an integer.
        getRewardMaxCount = int.Parse(ConfigDataHelper.GetInstance().GetValue("checkpointSysSetingTemplate", "8", "参数"));
        // The two sub-panel components are added here, once, because OnPanelEnable and the refresh
        // handlers fetch them with GetComponent.
        simplePanel.AddComponent<FightSimplePanel>();
        detailPanel.AddComponent<FightDetailPanel>();
       
    }
    protected override void OnPanelStart() {
        base.OnPanelStart();
        // A battle is only initialised when none is running, so reopening the panel does not
        // restart one.
        if (!FightManager.instance.fighting) {
            FightManager.instance.initFight();
        }
    }
    
    protected override void OnPanelEnable() {
        base.OnPanelEnable();
        // Handlers are assigned with "=", which replaces any delegate already on the button;
        // OnPanelDisable removes them with "-=".
        UIEventListener.Get(btn_back).onClick = onClickBack;
        UIEventListener.Get(btn_challengeBoss).onClick = onClickChallengeBoss;
        UIEventListener.Get(btn_checkmap).onClick = onClickMap;
        UIEventListener.Get(btn_fastbattle).onClick = OnClickQuickBattle;
        UIEventListener.Get(btn_setup).onClick = OnClickBattleSetting;
        UIEventListener.Get(btn_team).onClick = onClickTeam;
        UIEventListener.Get(btn_searchReward).onClick = onClickSearchReward;
        UIEventListener.Get(btn_pickUp).onClick = onClickPickUp;
        UIEventListener.Get(btn_spread).onClick = onClickSpread;
        UIEventListener.Get(btn_gold).onClick = onClickGold;
        UIEventListener.Get(btn_diamon).onClick = onClickDiamon;

        MessageCenter.GetInstance().AddEventListener("refreshChapterEvent", refreshChapter);
        MessageCenter.GetInstance().AddEventListener("refreshSearchRewardEvent", checkSearchRewardActive);
        MessageCenter.GetInstance().AddEventListener("bossTipsEvent", bossTipsCall);
        MessageCenter.GetInstance().AddEventListener("refreshFightInfoEvent", refreshPanel);
        MessageCenter.GetInstance().AddEventListener("UpdateRole", roleRefresh);
        MessageCenter.GetInstance().AddEventListener("UpdatePet", teamRefresh);
        MessageCenter.GetInstance().AddEventListener("UpdateTeam", teamRefresh);
        MessageCenter.GetInstance().AddEventListener("pvpTipsEvent", refreshPvpTips);
        // Listens for reply 6010, the code named as the expected response when onClickSearchReward
        // sends request 6009.
        MessageCenter.GetInstance().addObsever(6010, 2, onReceiveReward);


        if (AudioManager.instance != null)
            AudioManager.instance.PlayBg("fightBg");

        // A null payload never hides the boss button. Passing false to refreshChapter resumes the
        // boss wait instead of restarting it.
        refreshPanel(null);
        refreshChapter(false);
        checkSearchRewardActive(null);
        refreshTop();
        refreshPvpTips(null);

        simplePanel.gameObject.GetComponent<FightSimplePanel>().updateData();
        detailPanel.gameObject.GetComponent<FightDetailPanel>().UpdateData();
        showLeftTop(true);

        FightManager.instance.isFightPanelActive = true;
        // Stops any guide coroutine left from an earlier enable, so two never drive the hand at
        // once.
        if (guideEnumerator != null) {
            StopCoroutine(guideEnumerator);
            guideEnumerator = null;
        }
        // The guide hand is only animated for roles below level 10 while GuideManager reports step
        // -1; otherwise it is hidden.
        if (GlobalDataManager.roleData.lv < 10 && GuideManager.instance.currentStep == -1) {
            guideEnumerator = GuideManager.setGuideHandDisplay(hand, 5);
            StartCoroutine(guideEnumerator);
        } else {
            hand.SetActive(false);
        }
    }
    protected override void OnPanelDisable() {
        base.OnPanelDisable();
        UIEventListener.Get(btn_back).onClick -= onClickBack;
        UIEventListener.Get(btn_challengeBoss).onClick -= onClickChallengeBoss;
        UIEventListener.Get(btn_checkmap).onClick -= onClickMap;
        UIEventListener.Get(btn_fastbattle).onClick -= OnClickQuickBattle;
        UIEventListener.Get(btn_setup).onClick -= OnClickBattleSetting;
        UIEventListener.Get(btn_team).onClick -= onClickTeam;
        UIEventListener.Get(btn_searchReward).onClick -= onClickSearchReward;
        UIEventListener.Get(btn_pickUp).onClick -= onClickPickUp;
        UIEventListener.Get(btn_spread).onClick -= onClickSpread;
        UIEventListener.Get(btn_gold).onClick -= onClickGold;
        UIEventListener.Get(btn_diamon).onClick -= onClickDiamon;

        MessageCenter.GetInstance().RemoveEventListener("refreshChapterEvent", refreshChapter);
        MessageCenter.GetInstance().RemoveEventListener("refreshSearchRewardEvent", checkSearchRewardActive);
        MessageCenter.GetInstance().RemoveEventListener("bossTipsEvent", bossTipsCall);
        MessageCenter.GetInstance().RemoveEventListener("refreshFightInfoEvent", refreshPanel);
        MessageCenter.GetInstance().RemoveEventListener("UpdateRole", roleRefresh);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePet", teamRefresh);
        MessageCenter.GetInstance().RemoveEventListener("UpdateTeam", teamRefresh);
        MessageCenter.GetInstance().RemoveEventListener("pvpTipsEvent", refreshPvpTips);
        MessageCenter.GetInstance().removeObserver(6010, 2, onReceiveReward);

        // Cancelling leaves getWaitBossReadTime at the last tick's time. On the next enable
        // IsInvoking is false, so checkWaitBossTime adds the real time that passed while the panel
        // was off.
        CancelInvoke("searchRewardCountDown");
        CancelInvoke("waitBossCountDown");

        FightManager.instance.isFightPanelActive = false;
        if (guideEnumerator != null) {
            StopCoroutine(guideEnumerator);
            guideEnumerator = null;
        }
    }
    #endregion

    /// <summary>
    /// The payload must be a boxed bool, because it is forwarded to checkWaitBossTime, which casts
    /// it. The chapter name is only overwritten when the checkpoint row gives a chapter id; the exp
    /// and gold rates get a per-hour suffix.
    /// </summary>
    void refreshChapter(object o) {
        string temp = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
        GlobalDataManager.chapterData.nowCrossId.ToString(), "章节ID");
        if (!string.IsNullOrEmpty(temp)) {
            txt_chapterName.text = ConfigDataHelper.GetInstance().GetValue("chapterTemplate", temp, "名称");
        }
        txt_chapterNum.text = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
            GlobalDataManager.chapterData.nowCrossId.ToString(), "名称");
        txt_exp.text = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
            GlobalDataManager.chapterData.nowCrossId.ToString(), "挂机经验") + "/时";
        txt_glod.text = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
            GlobalDataManager.chapterData.nowCrossId.ToString(), "挂机金币") + "/时";
        checkWaitBossTime(o);
    }
    

    /// <summary>
    /// Passes 0 to SetBackOrWhite while a boss fight is on and 1 otherwise. Only in the second case
    /// does a true payload also hide the challenge button; a null payload leaves it as it is.
    /// </summary>
    public void refreshPanel(object o) {
        

        if (FightManager.instance.isBoss) {
            MineUtil.SetBackOrWhite(btn_challengeBoss.GetComponent<UISprite>(), 0, "UIPublicAtlas2", "UIPublicAtlas2_bw", "atlaes_public");
        } else {
            MineUtil.SetBackOrWhite(btn_challengeBoss.GetComponent<UISprite>(), 1, "UIPublicAtlas2", "UIPublicAtlas2_bw", "atlaes_public");
            if (o != null && (bool)o) {
                btn_challengeBoss.SetActive(false);
            }
        }

    }
    void onClickMap(GameObject go)
    {
        // Ignored while a guide is running, so the player cannot leave the guided screen.
        if (GuideManager.instance.isGuide())
            return;

        UIManager.instance.showPanel(PanelName.WorldMapPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(WorldMapPanel));
    }
    private void OnClickQuickBattle(GameObject go)
    {
        // Does nothing once the quick-battle limit from chapter data is reached.
        if (GlobalDataManager.chapterData.IsQuickBattleMax()) {
            return;
        }
        UIManager.instance.showPanel(PanelName.QuickBattlePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(QuickBattlePanel));
        
    }

    private void OnClickBattleSetting(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.BattleSettingPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(BattleSettingPanel));
    }

    void onClickTeam(GameObject go) {
        // The static flag is set before the panel opens so that TeamEditorPanel sees it.
        TeamEditorPanel.isReturnMain = false;
        UIManager.instance.showPanel(PanelName.TeamEditorPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(TeamEditorPanel));
    }

    void onClickBack(GameObject go)
    {
        if (GuideManager.instance.isGuide())
            return;

        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
    }
    void onClickChallengeBoss(GameObject go) {
        // Ignored while a boss fight is already on, so no second start request is sent.
        if (FightManager.instance.isBoss)
            return;
        FightManager.instance.SendStartBattle(1, string.Empty, 0);
    }

    /// <summary>
    /// An x of 20000 keeps the hidden effect far outside the visible area.
    /// </summary>
    Vector2 outScreen = new Vector2(20000, 0);

    /// <summary>
    /// true places the effect at (27, -77) and plays the "yishoulaixi" animation once on track 0
    /// (loop false). false moves it back off-screen and deactivates it.
    /// </summary>
    public void setBossTips(bool flag) {
        if (flag) {
            tips_boss.SetActive(true);
            tips_boss.transform.localPosition = new Vector2(27, -77);
            tips_boss.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "yishoulaixi", false);
        } else {
            tips_boss.transform.localPosition = outScreen;
            tips_boss.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the warning, waits 2.3 s of scaled game time and hides it again.
    /// </summary>
    public IEnumerator activeBossTips() {
        setBossTips(true);
        yield return new WaitForSeconds(2.3f);
        setBossTips(false);

    }

    private void bossTipsCall(object o) {
        StartCoroutine(activeBossTips());
    }
    void checkWaitBossTime(object o)
    {
        // The button stays hidden until the wait completes. A true flag restarts the wait from
        // zero. Otherwise, when no timer is running, the real time elapsed since the last reading
        // is added: with the last reading at 100 s, now at 130 s and 12 s stored, the wait becomes 42 s.
        bool flag = (bool)o;
        // Hidden first; each branch below either starts the timer or shows the button at once when
        // the config has no positive wait.
        btn_challengeBoss.SetActive(false);
        string temp = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
            GlobalDataManager.chapterData.nowCrossId.ToString(), "等待boss时间");
        if (!string.IsNullOrEmpty(temp)) {
            // float.Parse throws if the configured wait is not a number.
            float time = float.Parse(temp);
            if (time > 0) {
                this.waitBossMaxTime = time;
                if (getWaitBossReadTime == 0 || flag) {
                    this.waitBossTime = 0;
                    getWaitBossReadTime = Time.realtimeSinceStartup;
                } else if (!IsInvoking("waitBossCountDown")) {
                    this.waitBossTime += (Time.realtimeSinceStartup - getWaitBossReadTime);
                    getWaitBossReadTime = Time.realtimeSinceStartup;
                }
                // Started only when not already running, so repeated refreshes never stack extra
                // 0.2 s ticks.
                if (!IsInvoking("waitBossCountDown")) {
                    InvokeRepeating("waitBossCountDown", 0, 0.2f);
                }
            } else {
                btn_challengeBoss.SetActive(true);
            }
        } else {
            btn_challengeBoss.SetActive(true);
        }
    }

    /// <summary>
    /// Each tick adds 0.2 s and re-stamps the read time, so a later resume only counts time after
    /// the last tick. With a 30 s wait, 15 s stored gives a bar value of 0.5 and "50%"; the timer
    /// stops and the button appears once the value reaches 1.
    /// </summary>
    void waitBossCountDown()
    {
        waitBossTime += 0.2f;
        getWaitBossReadTime = Time.realtimeSinceStartup;
        bar.value = waitBossTime / waitBossMaxTime;
        process.text = Mathf.RoundToInt((bar.value * 100)) + "%";
        if (bar.value >= 1f)
        {

            btn_challengeBoss.SetActive(true);
            CancelInvoke("waitBossCountDown");
        }
    }

    #region 搜索奖励操作
    void checkSearchRewardActive(object o)
    {
        // The red point is removed first so that a repeated check never adds a second one.
        ResouceHelper.RemovePoint(btn_searchReward);
        // Remaining time is the server's surplus minus the real time since it was recorded. A
        // surplus of 300 s recorded at 1000 s, read at 1120 s, leaves 180 s.
        countDownTime = GlobalDataManager.chapterData.receiveSurplusTime - (Time.realtimeSinceStartup - GlobalDataManager.chapterData.getTimeRealTime);
        txt_count.text = GlobalDataManager.chapterData.receiveCount + "/" + getRewardMaxCount;
        // At the cap the label shows the finished text and no timer runs. Below it, either the 1 s
        // countdown starts once or the claim text and red point appear.
        if (GlobalDataManager.chapterData.receiveCount < getRewardMaxCount)
        {
            if (countDownTime > 0)
            {
                if (!IsInvoking("searchRewardCountDown"))
                {
                    InvokeRepeating("searchRewardCountDown", 0, 1f);
                }

            }
            else
            {
                txt_time.text = "可领取";
                ResouceHelper.AddPoint(btn_searchReward, new Vector2(30, 30));
            }
        }else
                txt_time.text = "已领完";


    }
    /// <summary>
    /// Whole seconds are subtracted, so a fractional remainder carries on. From 180.4, the 181st
    /// tick reaches -0.6, which shows the claim text, adds the point and stops the timer.
    /// </summary>
    void searchRewardCountDown()
    {
        countDownTime--;
        txt_time.text = TimeUtil.FormatTime(countDownTime);
        if (countDownTime <= 0)
        {
            txt_time.text = "可领取";
            ResouceHelper.AddPoint(btn_searchReward, new Vector2(30, 30));
            CancelInvoke("searchRewardCountDown");
        }
    }

    void onClickSearchReward(GameObject go)
    {
        // Sends the claim only when the countdown is over and the cap is not reached, so clicks at
        // other times do nothing.
        if (countDownTime <= 0 && GlobalDataManager.chapterData.receiveCount < getRewardMaxCount)
        {
            CmReceiveCheckpointReward reward = new CmReceiveCheckpointReward { };
            SocketManager.GetInstance().SendMessage(6009, 2, reward, 6010);
        }
    }

    /// <summary>
    /// On success, shows the drops and stores the new count and surplus time in chapter data; this
    /// handler does not redraw the labels itself. On failure, shows the server's info text through
    /// FeedBackPanel, passing 1f.
    /// </summary>
    void onReceiveReward(SocketMessage sm) {
        SmReceiveCheckpointReward temp = SocketManager.GetInstance().DeserializeProtoBuf<SmReceiveCheckpointReward>(sm.data);
        if (temp.bor) {
            RewardPanel.instance.showReward(temp.smDropInfo, null, null, null);
            GlobalDataManager.chapterData.updateReceive(temp.receiveCount, temp.receiveSurplusTime);

        } else {
            FeedBackPanel.instance.ShowPanel(temp.info, 1f);
        }
    }
    #endregion

    #region 上方人物信息操作
    void onClickPickUp(GameObject go) {
        showLeftTop(true);
    }

    void onClickSpread(GameObject go) {
        showLeftTop(false);
    }

    /// <summary>
    /// true shows the simple panel and hides the detail one, false the reverse, so exactly one is
    /// visible. Pick-up leads to simple and spread leads to detail.
    /// </summary>
    void showLeftTop(bool flag) {
        if (flag) {
            simplePanel.SetActive(true);
            detailPanel.SetActive(false);
        } else {
            simplePanel.SetActive(false);
            detailPanel.SetActive(true);
        }
    }
    #endregion

    #region 顶部操作
    private void refreshTop() {
        txt_playerGlod.text = GlobalDataManager.roleData.moneyGold + "";
        txt_playerdiamon.text = GlobalDataManager.roleData.moneyJewel + "";
    }

    /// <summary>
    /// Sets the same currency labels as refreshTop and also passes the role change on to both
    /// sub-panels.
    /// </summary>
    private void roleRefresh(object o) {
        txt_playerGlod.text = GlobalDataManager.roleData.moneyGold + "";
        txt_playerdiamon.text = GlobalDataManager.roleData.moneyJewel + "";
        simplePanel.GetComponent<FightSimplePanel>().updateRole();
        detailPanel.GetComponent<FightDetailPanel>().updateRole();
    }

    private void teamRefresh(object o) {
        simplePanel.GetComponent<FightSimplePanel>().updateData();
        detailPanel.GetComponent<FightDetailPanel>().UpdateData();
    }

    private void refreshPvpTips(object o) {
        // Before a PvP fight the notice names the upcoming opponent. During one it shows fixed
        // text, and for any other battle type it is hidden.
        switch (FightManager.instance.BType) {
            case BattleFiledType.Pre_PVP:
                pvpTips.gameObject.SetActive(true);
                pvpTips.transform.FindChild("txt").GetComponent<UILabel>().text = "即将挑战" + GlobalDataManager.competitiveData.battleCompetitiveEntryData.name;
                break;
            case BattleFiledType.PVPIng:
                pvpTips.gameObject.SetActive(true);
                pvpTips.transform.FindChild("txt").GetComponent<UILabel>().text = "正在挑战中";
                break;
            default:
                pvpTips.gameObject.SetActive(false);
                break;
        }
    }

    void onClickGold(GameObject go)
    {
        // The static store tab is set before showPanel so the store opens on gold, or on jewels in
        // onClickDiamon.
        StorePanel.skipType = StoreType.Money;
        UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
    }

    void onClickDiamon(GameObject go)
    {
        StorePanel.skipType = StoreType.Jewel;
        UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
    }
    #endregion
    

    /// <summary>
    /// Kept so OnPanelEnable and OnPanelDisable can stop the guide-hand coroutine with
    /// StopCoroutine.
    /// </summary>
    private IEnumerator guideEnumerator;
}
