/*
 * Runs the game's main screen. InitComponent looks up all of its widgets by hierarchy path once
 * and lays out the horizontal button row. Each enable then wires button clicks to opening other
 * panels and subscribes to MessageCenter events that refresh red-dot markers, player stats and the
 * next-feature tip. OnPanelDisable removes those subscriptions, so enable and disable have to stay
 * paired. A toggle button slides the row between a shown and a hidden position with a DOTween
 * sequence. Every frame, the BG panel's horizontal clip offset moves the centre and bottom
 * background layers by less than the top layer.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// OnPanelEnable and the handlers use the fields that InitComponent assigns, so InitComponent has
/// to have run before any of them.
/// </summary>
public class MainPanel : BasePanel
{
    private Transform playerInfo;               //玩家信息
    private GameObject iconBorder;              //玩家头像边框
    private GameObject friendBtn;               //好友按钮
    private GameObject teamBtn;                 //小队按钮
    private GameObject roleBtn;                 //角色按钮
    private GameObject packBtn;                 //包裹按钮
    private GameObject chatHidePanel;           //聊天折叠面板
    private GameObject petBtn;                  //英灵界按钮
    private GameObject weekSignBtn;             //周签到按钮
    private GameObject monthSignBtn;            //月签到按钮
    private GameObject taskBtn;                 //任务按钮
    private GameObject shenBtn;                 //神格按钮
    private GameObject fightBtn;                //征战按钮
    private GameObject fengBtn;                 //封魔按钮

    private UISprite playerIcon;                //玩家头像
    private UISprite professIcon;               //玩家职业
    private UISprite expBar;                    //玩家经验
    private UILabel exp_value;                  //玩家经验数值
    private UISprite vipIcon;                   //玩家vip
    private UILabel level;                      //玩家等级
    private UILabel nickName;                   //玩家昵称
    private UILabel money;                      //金币数量
    private UILabel diamond;                    //玉星数量
    private UILabel fighting;                   //玩家战斗力
    private UILabel fighting_value;             //玩家战斗力数值
    private GameObject moneyBtn;                //增加金币按钮
    private GameObject jewelBtn;                //增加玉星按钮

    private UILabel nextOpenTips;               //下一个功能开启提示
    private UISprite nextOpenIcon;              //下一个功能开启图标
    private GameObject openTips;                //功能开启提示

    private Transform content;                  //UI内容
    private GameObject xuanwoBtn;               //旋涡按钮
    private GameObject mailBtn;                 //邮箱按钮
    private GameObject storeBtn;                //商店按钮
    private GameObject rankBtn;                 //排行榜按钮
    private GameObject summonBtn;               //召唤按钮
    private GameObject equipBtn;                //装备按钮
    private GameObject unionBtn;                //工会按钮
    private GameObject showBtn;                 //显示关闭的按钮
    private GameObject upBg;                    //按钮展开后的背景
    private Transform endSprite;                //右结束尾
    private UIPanel horizontalPanel;            //按钮水平面板
    private UIWidget horizontalWid;             //按钮水平面板widget
    /// <summary>
    /// Set to Container's child count minus one. Layout only walks child indices below this value,
    /// so the child at the last index is the one left out of the row.
    /// </summary>
    private int btnNum;                         //按钮数量
    /// <summary>
    /// Computed once in CalculatePoisiton, together with horizontalShowPos, from the panel width
    /// and the container width that CalculateWidContent sets.
    /// </summary>
    private Vector3 horizontalHidePos;          //水平方向消失的坐标
    private Vector3 verticalShowPos;            //垂直方向显示的坐标
    private Vector3 horizontalShowPos;          //水平方向显示的坐标
    private Vector3 showBtnPos;                 //显示工具按钮关闭按钮的坐标
    /// <summary>
    /// InitPosition reads this value when the panel is built to decide whether the row starts shown
    /// or hidden. OnShowBtnClick flips it on each click that is not dropped.
    /// </summary>
    public bool isShow = true;                  //判断水平面板是否显示
    private int btnWidth = 140;                 //每个按钮的宽度
    private int padding = 100;                  //按钮边距
    private float showSpeed = 0.15f;            //动画显示速度
    private float hideSpeed = 0.15f;            //动画消失速度
    /// <summary>
    /// Holds the last slide sequence that was started, so a click that arrives while it is still
    /// playing can be ignored.
    /// </summary>
    private Sequence tws;                       //序列动画

    private Transform[] trans;                  //ui背景的3个贴图Transform
    /// <summary>
    /// Index 0 is the centre layer's travel and index 1 the bottom layer's, each half the width
    /// difference from the top texture.
    /// </summary>
    private float[] nums;                       //每个背景图移动多少比例
    private UIPanel scrollView;                 //mian面板背景滚动的view
    /// <summary>
    /// Half of how much wider the top texture is than the scroll view. Update divides the clip
    /// offset by this value to get a ratio.
    /// </summary>
    private float maxX;                         //滚动的最大值

    /// <summary>
    /// Belongs to each panel instance, so the offline reward check runs on the first enable of this
    /// instance only.
    /// </summary>
    private bool isFirst = true;                //是否为第一次进游戏
    private GameObject hand;                     //手
    /// <summary>
    /// Keeps the running guide coroutine so a later enable can stop it before it starts another.
    /// </summary>
    private IEnumerator guideEnumerator;        //引导老接口

    protected override void InitComponent()
    {
        base.InitComponent();
        // Every lookup below uses a fixed child path. If a node is renamed or moved, FindChild
        // returns null and the chained gameObject, transform or GetComponent call throws.
        content = transform.FindChild("BG").transform;
        //初始化背景
        trans = new Transform[3];
        trans[0] = transform.FindChild("BG/bgTop");
        trans[1] = transform.FindChild("BG/bgCenter");
        trans[2] = transform.FindChild("BG/bgBottom");
        //初始化滚动面板
        scrollView = transform.FindChild("BG").GetComponent<UIPanel>();
        // Texture widths are ints, but the 2f divisor makes this a float division. A 2000-wide top
        // texture in a 1280-wide view gives 360.
        maxX = (trans[0].GetComponent<UITexture>().width - scrollView.width) / 2f;
        nums = new float[2];
        // This divides an int difference by the int 2, so an odd difference is truncated. Widths
        // 2000 and 1601 give 199, not 199.5.
        nums[0] = (trans[0].GetComponent<UITexture>().width - trans[1].GetComponent<UITexture>().width) / 2;
        nums[1] = (trans[0].GetComponent<UITexture>().width - trans[2].GetComponent<UITexture>().width) / 2;
        //初始化二级菜单按钮
        mailBtn = content.FindChild("bgTop/btn_mail").gameObject;
        summonBtn = content.FindChild("bgTop/btn_summon").gameObject;
        rankBtn = content.FindChild("bgTop/btn_rank").gameObject;
        equipBtn = content.FindChild("bgTop/btn_equip").gameObject;
        fengBtn = content.FindChild("bgTop/btn_fengmo").gameObject;
        xuanwoBtn = content.FindChild("bgCenter/land/xunwo").gameObject;
        storeBtn = content.FindChild("bgCenter/btn_store").gameObject;
        // The guide hand sits in the land area. OnPanelEnable either passes it to a guide
        // coroutine or hides it.
        hand = content.FindChild("bgCenter/land/hand").gameObject;
        unionBtn = content.FindChild("bgBottom/btn_union").gameObject;

        //初始化水平菜单
        chatHidePanel = transform.FindChild("MenuBtn/ChatHidePanel/btn_open").gameObject;
        showBtn = transform.FindChild("MenuBtn/ShowBtn").gameObject;
        horizontalPanel = transform.FindChild("MenuBtn/Horizontal").GetComponent<UIPanel>();
        horizontalWid = horizontalPanel.transform.FindChild("Container").GetComponent<UIWidget>();
        weekSignBtn = transform.FindChild("MenuBtn/btn_weekSign").gameObject;
        monthSignBtn = transform.FindChild("MenuBtn/btn_monthSign").gameObject;
        playerInfo = transform.FindChild("MenuBtn/playerInfo").transform;
        iconBorder = playerInfo.FindChild("IconBorder").gameObject;
        friendBtn = horizontalWid.transform.FindChild("FriendBtn").gameObject;
        teamBtn = horizontalWid.transform.FindChild("TeamBtn").gameObject;
        roleBtn = horizontalWid.transform.FindChild("RoleBtn").gameObject;
        packBtn = horizontalWid.transform.FindChild("PackBtn").gameObject;
        taskBtn = horizontalWid.transform.FindChild("TaskBtn").gameObject;
        petBtn = horizontalWid.transform.FindChild("PetBtn").gameObject;
        shenBtn = horizontalWid.transform.FindChild("ShenBtn").gameObject;
        fightBtn = horizontalWid.transform.FindChild("FightBtn").gameObject;

        playerIcon = iconBorder.transform.FindChild("icon").GetComponent<UISprite>();
        professIcon = playerInfo.FindChild("Professional/ProfessIcon").GetComponent<UISprite>();
        expBar = playerInfo.FindChild("ExpBar/before").GetComponent<UISprite>();
        vipIcon = playerInfo.FindChild("VipInfo/vipIcon").GetComponent<UISprite>();
        nickName = playerInfo.FindChild("NickName").GetComponent<UILabel>();
        level = playerInfo.FindChild("LevelBG/Level").GetComponent<UILabel>();

        money = transform.FindChild("MenuBtn/MoneyIcon/money").GetComponent<UILabel>();
        diamond = transform.FindChild("MenuBtn/DiamondIcon/diamond").GetComponent<UILabel>();
        exp_value = playerInfo.FindChild("ExpBar/txt_value").GetComponent<UILabel>();
        fighting = playerInfo.FindChild("Fighting").GetComponent<UILabel>();
        fighting_value = playerInfo.FindChild("Fighting/txt_value").GetComponent<UILabel>();
        endSprite = horizontalWid.transform.FindChild("end").transform;
        upBg = showBtn.transform.FindChild("upBg").gameObject;
        showBtnPos = showBtn.transform.localPosition;
        moneyBtn = transform.FindChild("MenuBtn/MoneyIcon/addBtn").gameObject;
        jewelBtn = transform.FindChild("MenuBtn/DiamondIcon/addBtn").gameObject;

        openTips = transform.FindChild("MenuBtn/NextOpenTips").gameObject;
        nextOpenTips = transform.FindChild("MenuBtn/NextOpenTips/txt_open").GetComponent<UILabel>();
        nextOpenIcon = transform.FindChild("MenuBtn/NextOpenTips/icon").GetComponent<UISprite>();

       

        //初始化按钮
        btnNum = horizontalWid.transform.childCount - 1;
        // The order matters. CalculateWidContent sets horizontalWid.width, CalculatePoisiton reads
        // that width for the hide position, and InitPosition applies the position chosen by
        // isShow.
        CalculateWidContent();
        CalculatePoisiton();
        InitPosition();
    }

    /// <summary>
    /// 计算wid面板的内容
    /// </summary>
    private void CalculateWidContent()
    {
        //计算面板值
        horizontalWid.width = btnNum * btnWidth + padding;
        // Container width is btnNum * btnWidth + padding, so eight buttons give 8 * 140 + 100 =
        // 1220. The end cap is placed at that width to the left, here x = -1220.
        endSprite.localPosition = new Vector2(horizontalWid.width * -1, endSprite.localPosition.y);
        //排列按钮
        int i;
        Transform trans;
        for (i = 0; i < btnNum; i++)
        {
            trans = horizontalWid.transform.GetChild(i);
            // Buttons grow leftward from the container origin. padding / 2 and btnWidth / 2 are
            // the ints 50 and 70, so button i lands at -50 - 140(i+1) + 70. That gives -120 for i
            // = 0 and -260 for i = 1, which leaves a 50-unit margin at each end of the row.
            trans.localPosition = new Vector2(0 - padding / 2 - btnWidth * (i + 1) + btnWidth / 2, 0);
        }
    }

    /// <summary>
    /// 计算水平面板显示的位置
    /// </summary>
    private void CalculatePoisiton()
    {
        //隐藏坐标
        horizontalHidePos = new Vector3(horizontalPanel.width / 2 + horizontalWid.width + 10, horizontalWid.transform.localPosition.y);
        // The row extends leftward from the container origin. The show position puts that origin
        // at half the panel width, and the hide position moves it a further container width plus
        // 10, past the row's own length. For a 1280-wide panel and a 1220-wide container the x
        // values are 640 and 1870. Both positions keep the container's current y.
        horizontalShowPos = new Vector3(horizontalPanel.width / 2, horizontalWid.transform.localPosition.y);
    }

    /// <summary>
    /// 设置开始时面板的位置
    /// </summary>
    private void InitPosition()
    {
        //显示
        if (isShow)
        {
            // This sets the position directly with no tween, so the starting state follows isShow
            // without a slide.
            horizontalWid.transform.localPosition = horizontalShowPos;
        }
        //影藏
        else
        {
            horizontalWid.transform.localPosition = horizontalHidePos;
        }
        // The panel is deactivated only when Container has no children at all. OnShowBtnClick
        // checks activeSelf, so it then flips isShow without moving anything.
        if (horizontalWid.transform.childCount <= 0)  //首次进去没有按钮则不显示
        {
            horizontalPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs on every showing. Click handlers are assigned with =, so repeated enables replace them
    /// rather than stacking them. Each MessageCenter listener is added again, which relies on
    /// OnPanelDisable having removed it.
    /// </summary>
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(showBtn).onClick = OnShowBtnClick;
        UIEventListener.Get(summonBtn).onClick = OnSummonBtnClick;
        UIEventListener.Get(petBtn).onClick = OnPetBtnClick;
        UIEventListener.Get(taskBtn).onClick = OnTaskBtnClick;
        UIEventListener.Get(roleBtn).onClick = OnRoleBtnClick;
        UIEventListener.Get(packBtn).onClick = OnPackBtnClick;
        UIEventListener.Get(iconBorder).onClick = OnIconClick;
        UIEventListener.Get(xuanwoBtn).onClick = OnMonsterClick;
        UIEventListener.Get(teamBtn).onClick = OnTeamClick;
        UIEventListener.Get(mailBtn).onClick = OnMailClick;
        UIEventListener.Get(unionBtn).onClick = OnUnionClick;
        UIEventListener.Get(equipBtn).onClick = OnEquipClick;
        UIEventListener.Get(chatHidePanel).onClick = OnChatChlick;
        UIEventListener.Get(storeBtn).onClick = OnShopClick;
        UIEventListener.Get(moneyBtn).onClick = OnClickMoneyAdd;
        UIEventListener.Get(jewelBtn).onClick = OnClickJewelAdd;
        UIEventListener.Get(rankBtn).onClick = OnRankClick;
        UIEventListener.Get(friendBtn).onClick = OnFriendClick;
        UIEventListener.Get(weekSignBtn).onClick = OnWeekSignClick;
        UIEventListener.Get(monthSignBtn).onClick = OnMonthSignClick;
        UIEventListener.Get(shenBtn).onClick = OnShenClick;
        UIEventListener.Get(fengBtn).onClick = OnClickFengMo;
        UIEventListener.Get(fightBtn).onClick = OnClickFightBtn;
        // UpdatePet and UpdatePack both reach AddPetPoint, and UpdateTeam and AddPetData both
        // reach AddTeamPoint. Either event of a pair refreshes the same marker and the fighting
        // value.
        MessageCenter.GetInstance().AddEventListener("UpdateRole", Refresh);
        MessageCenter.GetInstance().AddEventListener("UpdatePet", AddPetPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateTeam", AddTeamPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateMailData", AddMailPoint);
        MessageCenter.GetInstance().AddEventListener("AddPetData", AddTeamPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateSummonData", AddSummonPoint);
        MessageCenter.GetInstance().AddEventListener("UpdatePack", AddPetPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateSignData", AddMonthPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateWeekData", AddWeekPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateRoleStat",OnUpdateRoleStat); 

        //刷新数据
        MessageCenter.GetInstance().AddEventListener("UpdatePackPoint", PackPoint);
        MessageCenter.GetInstance().AddEventListener("TaskRedPoint", taskPoint);
        MessageCenter.GetInstance().AddEventListener("UpdateRolePoint", RolePoint);
        MessageCenter.GetInstance().AddEventListener("UpdateCompetitivePoint", CompetitivePoint);
        MessageCenter.GetInstance().AddEventListener("UpdateSsPoint", SsPoint);
        // RefreshPanel runs after the listeners are registered, so a later UpdateRole event still
        // refreshes the screen through Refresh.
        RefreshPanel();
        //检测是否显示离线奖励

        if (isFirst)
        {
            // The offline summary is offered only on the first enable of this instance; isFirst is
            // cleared right after, so later returns to the main screen skip it.
            ShowOFFLineReward();
            isFirst = false;
        }
        //开启旋涡 特效
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Shader 1 is set on the vortex and equip buttons only when running in the Windows
            // editor.
            ShowEffect.SetShader(1, xuanwoBtn.transform);
            ShowEffect.SetShader(1, equipBtn.transform);
        }
        //每次进入刷主界面检查按钮检查9级领取
        GlobalDataManager.taskData.canReceive();
        //播放背景音乐
        if (AudioManager.instance != null)
        {
            AudioManager.instance.PlayBg("mainBg");
        }
        //播放红点动画
        StartCoroutine(FennovoRedPoint.IEPostRedPoint());

        // Any guide coroutine left from an earlier enable is stopped first, so at most one
        // coroutine drives the hand at a time.
        if(guideEnumerator!=null)
        {
            StopCoroutine(guideEnumerator);
            guideEnumerator = null;
        }
        // The hand is handed to the guide coroutine only when the role level is below 10 and
        // GuideManager reports step -1. In every other case it is hidden.
        if(GlobalDataManager.roleData.lv < 10 && GuideManager.instance.currentStep == -1)
        {
            // The returned enumerator is stored before it is started, so the next enable can stop
            // it.
            guideEnumerator=GuideManager.setGuideHandDisplay(hand, 5);
            StartCoroutine(guideEnumerator);
        }
        else
        {
            hand.SetActive(false);
        }

        // 尝试开启组别8的引导
        GuideManager.instance.checkOpenGroup(8);
        MessageCenter.GetInstance().PostEvent("triggerGuideEvent", null);
    }

    /// <summary>
    /// 显示离线奖励
    /// </summary>
    private void ShowOFFLineReward()
    {
        // The summary is shown when at least one of experience, gold or equipment count is
        // non-zero. If all three are zero, no panel opens. The [000000] and [-] pair is NGUI
        // colour markup that tints the enclosed text black.
        OFFLineData offData = GlobalDataManager.offData;
        if (offData.sumExp != 0 || offData.sumGold != 0 || offData.equipNum != 0)
        {
            string content = "[000000]" +
                             "离线时间：" + offData.GetOffLineTime() + "\n" +
                             "获得经验值：" + offData.sumExp + "\n" +
                             "获得金币：" + offData.sumGold + "\n" +
                             "获得装备：" + offData.equipNum + "[-]";
            AtkChangePanel.instance.ShowPanel(content);
        }
    }

    /// <summary>
    /// Adds the rolling notice widget under the UI root and registers online tips with the first
    /// UIMessageCenter found in the scene. It then checks the new-pet reward once, when the panel
    /// starts.
    /// </summary>
    protected override void OnPanelStart()
    {
        base.OnPanelStart();
        //添加滚动公告
        ResouceHelper.AddUIWidget(UIManager.instance.UIRoot, "RollNoticePanel", typeof(RollNoticePanel));
        FindObjectOfType<UIMessageCenter>().addOnlineTipsListener();

        //显示新英灵奖励动画
        CheckNewPetReward();
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    /// <param name="data"></param>
    private void Refresh(object data)
    {
        // Adapts the MessageCenter callback signature to RefreshPanel. The payload is ignored.
        RefreshPanel();
    }

    /// <summary>
    /// 显示开启功能提示
    /// </summary>
    private void ShowOpenTips()
    {
        // The tip object is switched on first and turned off again only when no row qualifies.
        openTips.SetActive(true);
        List<RowData> list = ConfigDataHelper.GetInstance().GetTable("lvOpenTemplate").rowList;
        int minNum = -1;        //数值最小项数作比较
        // Finds the row with the lowest level still above the player's level. For example, at
        // player level 12 with rows at 10, 20 and 15, row 10 is skipped, 20 becomes the first
        // candidate, and 15 then replaces it.
        for (int i = 0; i < list.Count; i++)
        {
            // int.Parse throws on an empty or non-numeric cell, which ends the whole refresh that
            // called this method.
            int lv = int.Parse(ConfigDataHelper.GetInstance().GetValue(list[i], "等级"));
            //检查最小值
            if (GlobalDataManager.roleData.lv < lv)
            {
                //判断之前是否提示中有大于现在开启
                if (minNum != -1)
                {
                    int oldLv = int.Parse(ConfigDataHelper.GetInstance().GetValue(list[minNum], "等级"));
                    // The strict > keeps the earlier row when two rows share a level, so the first
                    // such row in table order wins.
                    minNum = oldLv > lv ? i : minNum;
                }
                else
                {
                    minNum = i;
                }
            }
        }
        //如果数值最小是-1则表示已经开启所有功能
        if (minNum == -1)
        {
            // -1 means no row has a level above the player's, so nothing is left to announce.
            openTips.SetActive(false);
        }
        else
        {
            nextOpenTips.text = "主角" + ConfigDataHelper.GetInstance().GetValue(list[minNum], "等级") + "级开启";
            MineUtil.SetSprite(nextOpenIcon, "atlaes_gao_main|MainPanelAtlas", ConfigDataHelper.GetInstance().GetValue(list[minNum], "图标"));
        }
    }

    /// <summary>
    /// 刷新界面显示
    /// </summary>
    private void RefreshPanel()
    {
        //刷新红点显示
        AddTeamPoint(null);
        // Re-evaluates the five markers whose checks run synchronously. The pack, role, task,
        // arena and god-rank markers are not touched here and change through their own events.
        AddSummonPoint(null);
        AddMailPoint(null);
        AddPetPoint(null);
        AddMonthPoint(null);
        //刷新开启功能提示
        ShowOpenTips();
        // A positive signData.time shows the week sign-in button and refreshes its dot. Otherwise
        // the button is hidden and its dot is left as it was.
        if (GlobalDataManager.weekSignData.signData.time > 0)
        {
            AddWeekPoint(null);
            weekSignBtn.SetActive(true);
        }
        else
        {
            weekSignBtn.SetActive(false);
        }
        nickName.text = GlobalDataManager.roleData.roleName;
        level.text = GlobalDataManager.roleData.lv.ToString();
        money.text = GlobalDataManager.roleData.moneyGold.ToString();
        diamond.text = GlobalDataManager.roleData.moneyJewel.ToString();
        fighting_value.text = BattleFormula.GetTotalAtk().ToString();
        playerIcon.spriteName = GlobalDataManager.roleData.Icon;
        // Looks up the experience needed for the current level, using the level number as the row
        // key.
        string val = ConfigDataHelper.GetInstance().GetValue("roleLvTemplate", GlobalDataManager.roleData.lv.ToString(), "经验值");
        long lvExp = long.Parse(val);
        string expStr = string.Empty;
        // Values of 10000 or more are shown in units of 万, rounded to two places. Exp 25340
        // against a requirement of 8000 reads 2.53万/8000, while 9999 stays 9999.
        expStr += GlobalDataManager.roleData.exp < 10000 ? GlobalDataManager.roleData.exp + "/" : Math.Round(GlobalDataManager.roleData.exp * 1f / 10000f, 2) + "万/";
        expStr += lvExp < 10000 ? lvExp + "" : Math.Round(lvExp * 1f / 10000f, 2) + "万";
        exp_value.text = expStr;
        // The fill is the plain ratio, so exp 4000 of 8000 gives 0.5. The same config string is
        // parsed as a long for the label and as a float here.
        expBar.fillAmount = GlobalDataManager.roleData.exp * 1f / float.Parse(val);

        //水平面板的层级
        horizontalPanel.sortingOrder = 3;
    }

    /// <summary>
    /// Removes the listeners that OnPanelEnable added, so events arriving while the main screen is
    /// hidden do not update its widgets. The click delegates remain assigned.
    /// </summary>
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().RemoveEventListener("UpdateRole", Refresh);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePet", AddPetPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateTeam", AddTeamPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateMailData", AddMailPoint);
        MessageCenter.GetInstance().RemoveEventListener("AddPetData", AddTeamPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateSummonData", AddSummonPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePack", AddPetPoint);
        MessageCenter.GetInstance().RemoveEventListener("TaskRedPoint", taskPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateSignData", AddMonthPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateWeekData", AddWeekPoint);
        //刷新数据
        MessageCenter.GetInstance().RemoveEventListener("UpdatePackPoint", PackPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateRoleStat", OnUpdateRoleStat);
        MessageCenter.GetInstance().RemoveEventListener("TaskRedPoint", taskPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateRolePoint", RolePoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateCompetitivePoint", CompetitivePoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePackPoint", PackPoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateRolePoint", RolePoint);
        MessageCenter.GetInstance().RemoveEventListener("UpdateSsPoint", SsPoint);
    }

    /// <summary>
    /// 处理显示隐藏按钮的点击
    /// </summary>
    /// <param name="obj"></param>
    private void OnShowBtnClick(GameObject obj)
    {
        //如果正在动画则不执行再次点击
        if (tws != null && tws.IsPlaying())
        {
            // Clicks that arrive during a running slide are dropped, so two sequences never move
            // the container at the same time.
            return;
        }
        //判断显示
        if (isShow)
        {
            if (horizontalPanel.gameObject.activeSelf)
            {
                //开启动画消失 并且打开上BG
                tws = DOTween.Sequence();
                // Hiding slides the row out first and then rotates the toggle to 345 degrees.
                tws.Append(horizontalWid.transform.DOLocalMove(horizontalHidePos, hideSpeed));
                tws.Append(showBtn.transform.DORotate(new Vector3(0, 0, 345), 0.05f));
                tws.Play();
                // upBg appears only after both tweens have finished. The callback is attached
                // after Play, which still works because the sequence advances over later frames.
                tws.OnComplete(() =>
                {
                    upBg.SetActive(true);
                });
            }
            // The flag flips even when the panel is inactive and nothing moves, so it tracks
            // clicks rather than the container's actual position.
            isShow = false;
        }
        else   //消失
        {
            if (horizontalPanel.gameObject.activeSelf)
            {
                //开启动画显示 关闭上BG
                tws = DOTween.Sequence();
                // Showing reverses the order: the toggle rotates back first, then the row slides
                // in.
                tws.Append(showBtn.transform.DORotate(new Vector3(0, 0, 0), 0.05f));
                tws.Append(horizontalWid.transform.DOLocalMove(horizontalShowPos, showSpeed));
                tws.Play();
                // Unlike the hide branch, upBg is switched off right away rather than when the
                // tweens complete.
                upBg.SetActive(false);
            }
            isShow = true;
        }
    }

    private void OnSummonBtnClick(GameObject obj)
    {
        // Most handlers below call GotoUitl.checkUICondition with true and do nothing when it
        // returns false. The red-dot methods call the same check with false.
        if (GotoUitl.checkUICondition((int)OpenType.ZhaoHuan, true))
        {
            UIManager.instance.showPanel(PanelName.SummonPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(SummonPanel));
        }
    }

    //邪神界
    private void OnTaskBtnClick(GameObject obj)
    {
        if (!GotoUitl.checkUICondition((int)OpenType.RenWu, true)) return;
        UIManager.instance.showPanel(PanelName.TaskPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(TaskPanel));
    }

    //英灵界
    private void OnPetBtnClick(GameObject obj)
    {
        if (GotoUitl.checkUICondition((int)OpenType.ShenShou, true))
        {
            UIManager.instance.showPanel(PanelName.PetManagerPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PetManagerPanel));
        }
    }

    private void OnRoleBtnClick(GameObject obj)
    {
        if (GotoUitl.checkUICondition((int)OpenType.ZhuJue, true))
        {
            // The static flag is set just before the panel opens, the same way OnTeamClick sets
            // TeamEditorPanel's flag.
            RolePanel.isReturnMain = true;
            UIManager.instance.showPanel(PanelName.RolePanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(RolePanel));
        }
    }

    private void OnPackBtnClick(GameObject obj)
    {
        if (GotoUitl.checkUICondition((int)OpenType.BeiBao, true))
        {
            UIManager.instance.showPanel(PanelName.PackPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PackPanel));
        }
    }

    /// <summary>
    /// Opens with no open-condition check. The vortex, mail, chat, rank, currency and sign-in
    /// handlers also skip the check.
    /// </summary>
    private void OnIconClick(GameObject obj)
    {
        UIManager.instance.showPanel(PanelName.GameSettingPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(GameSettingPanel));
    }

    /// <summary>
    /// The vortex button in the land area opens FightPanel.
    /// </summary>
    private void OnMonsterClick(GameObject obj)
    {
        UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
    }

    private void OnTeamClick(GameObject obj)
    {
        if (GotoUitl.checkUICondition((int)OpenType.ZhenRong, true))
        {
            TeamEditorPanel.isReturnMain = true;
            UIManager.instance.showPanel(PanelName.TeamEditorPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(TeamEditorPanel));
        }
    }

    private void OnMailClick(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.MailPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MailPanel));
    }

    private void OnChatChlick(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.ChatPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(ChatPanel));
    }

    private void OnUnionClick(GameObject go)
    {
        // The union button is gated on JingJiChang and opens CompetitivePanel. Its red dot is
        // driven by CompetitivePoint.
        if (GotoUitl.checkUICondition((int)OpenType.JingJiChang, true))
        {
            UIManager.instance.showPanel(PanelName.CompetitivePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(CompetitivePanel));
        }
    }

    private void OnEquipClick(GameObject go)
    {
        if (GotoUitl.checkUICondition((int)OpenType.RongLianLu, true))
        {
            UIManager.instance.showPanel(PanelName.SmeltPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SmeltPanel));
        }
    }

    private void OnShopClick(GameObject go)
    {
        if (GotoUitl.checkUICondition((int)OpenType.CangBaoGe, true))
        {
            UIManager.instance.showPanel(PanelName.BlackMarketPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(BlackMarketPanel));
        }
    }

    //刷新包裹红点
    private void PackPoint(object o)
    {
        // The event payload is ignored. The check is deferred through a coroutine.
        StartCoroutine(PackPoint());
    }

    /// <summary>
    /// 刷新包裹红点
    /// </summary>
    /// <returns></returns>
    private IEnumerator PackPoint()
    {
        // Yielding a plain value makes Unity resume the coroutine on the next frame, so CheckPack
        // runs after the rest of the current frame.
        yield return 1;
        if (FennovoRedPoint.CheckPack())
        {
            ResouceHelper.AddPoint(packBtn, new Vector2(40, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(packBtn);
        }
    }

    /// <summary>
    /// 任务红点
    /// </summary>
    /// <param name="o"></param>
    private void taskPoint(object o)
    {
        // The payload has to be a boxed bool. A null or any other type throws at this cast.
        bool b = (bool)o;
        if (b)
            ResouceHelper.AddPoint(taskBtn, new Vector2(40, 30));
        else
            ResouceHelper.RemovePoint(taskBtn);
    }

    //刷新角色的红点
    private void RolePoint(object o)
    {
        // Same one-frame deferral as PackPoint; the payload is ignored.
        StartCoroutine(RolePoint());
    }

    //刷新角色的红点
    private IEnumerator RolePoint()
    {
        // The red dot is added to or removed from roleBtn at offset (40, 30), the same offset used
        // for the other horizontal-row buttons.
        yield return 1;
        if (FennovoRedPoint.CheckRolePoint())
        {
            ResouceHelper.AddPoint(roleBtn, new Vector2(40, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(roleBtn);
        }
    }

    /// <summary>
    /// 检查是否领取了新手礼包
    /// </summary>
    private void CheckNewPetReward()
    {
        // When newPetPackage is false, the reward animation is queued on this panel's GameObject.
        // It is called from OnPanelStart.
        if (!GlobalDataManager.roleData.newPetPackage)
        {
            TipsManager.instance.AddNewPetReward(this.gameObject);
        }
    }

    /// <summary>
    /// 跳转到一个金币购买界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMoneyAdd(GameObject go)
    {
        // skipType is set before showPanel, so the same StorePanel opens with StoreType.Money here
        // and StoreType.Jewel in OnClickJewelAdd.
        StorePanel.skipType = StoreType.Money;
        UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
    }

    /// <summary>
    /// 跳转到一个玉星购买界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickJewelAdd(GameObject go)
    {
        StorePanel.skipType = StoreType.Jewel;
        UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
    }

    private void OnRankClick(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.RankPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(RankPanel));
    }

    private void OnFriendClick(GameObject go)
    {
        if (GotoUitl.checkUICondition((int)OpenType.HaoYou, true))
        {
            UIManager.instance.showPanel(PanelName.FriendPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(FriendPanel));
        }
    }

    /// <summary>
    /// 处理点击周签到按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnWeekSignClick(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.WeekSignPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(WeekSignPanel));
    }

    /// <summary>
    /// 处理点击月签到按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnMonthSignClick(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.MonthPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(MonthPanel));
    }

    private void OnShenClick(GameObject go)
    {
        if (GotoUitl.checkUICondition((int)OpenType.ShenShi, true))
        {
            UIManager.instance.showPanel(PanelName.QiangHuaPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(QiangHuaPanel));
        }
    }

    //封魔之塔
    private void OnClickFengMo(GameObject go)
    {
        if (GotoUitl.checkUICondition((int)OpenType.FengMoTa, true))
        {
            // A nowStep of zero or below opens the intro panel. Any positive step goes straight to
            // the tower's main panel.
            if (GlobalDataManager.towerData.nowStep <= 0)
            {
                UIManager.instance.showPanel(PanelName.TowerIntoPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(TowerIntoPanel));
            }
            else
            {
                UIManager.instance.showPanel(PanelName.TowerMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(TowerMainPanel));
            }
        }
    }

    private void OnClickFightBtn(GameObject go)
    {
        //征战开启条件判断
        if (GotoUitl.checkUICondition((int)OpenType.TiaoZhan, true))
        {
            UIManager.instance.showPanel(PanelName.ChallengePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(ChallengePanel));
        }
    }

    /// <summary>
    /// 处理刷新英灵红点事件
    /// </summary>
    /// <param name="obj"></param>
    private void AddPetPoint(object obj)
    {
        // The pet data must want a dot and the feature check, called with false, must pass. If
        // either says no, the dot is cleared.
        if (GlobalDataManager.petData.isShowRed() && GotoUitl.checkUICondition((int)OpenType.ShenShou, false))
        {
            ResouceHelper.AddPoint(petBtn, new Vector2(40, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(petBtn);
        }
        // Because UpdatePet and UpdatePack reach this method, the fighting value is recomputed on
        // those events as well.
        fighting_value.text = BattleFormula.GetTotalAtk().ToString();

    }

    /// <summary>
    /// 添加邮箱红点
    /// </summary>
    /// <param name="obj"></param>
    private void AddMailPoint(object obj)
    {
        // The dot goes on a sibling named tips_mail under the mail button's parent, not on the
        // button itself, at offset (10, 70). The lookup repeats on every call.
        GameObject point = mailBtn.transform.parent.FindChild("tips_mail").gameObject;
        if (GlobalDataManager.mailData.isShowRed())
        {
            ResouceHelper.AddPoint(point, new Vector2(10, 70));
        }
        else
        {
            ResouceHelper.RemovePoint(point);
        }
    }

    /// <summary>
    /// 添加召唤红点
    /// </summary>
    private void AddSummonPoint(object obj)
    {
        // Like the mail dot, this one sits on a sibling node. It is cleared whenever the summon
        // feature check with false fails, even if the summon data wants a dot.
        GameObject point = summonBtn.transform.parent.FindChild("tips_summon").gameObject;
        if (GlobalDataManager.summonData.isShowRed() && GotoUitl.checkUICondition((int)OpenType.ZhaoHuan, false))
        {
            ResouceHelper.AddPoint(point, new Vector2(10, 70));
        }
        else
        {
            ResouceHelper.RemovePoint(point);
        }
    }

    //添加队伍红点
    private void AddTeamPoint(object obj)
    {
        // The same two-part rule as AddPetPoint, using the team data and the ZhenRong condition.
        if (GlobalDataManager.teamData.isShowRed() && GotoUitl.checkUICondition((int)OpenType.ZhenRong, false))
        {
            ResouceHelper.AddPoint(teamBtn, new Vector2(40, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(teamBtn);
        }
        // Because UpdateTeam and AddPetData reach this method, the fighting value is refreshed
        // here too.
        fighting_value.text = BattleFormula.GetTotalAtk().ToString();
    }

    /// <summary>
    /// 添加月签到红点
    /// </summary>
    private void AddMonthPoint(object obj)
    {
        // The sign-in buttons use offset (30, 30), while the horizontal-row buttons use (40, 30).
        if (GlobalDataManager.monthSignData.IsShowRed())
        {
            ResouceHelper.AddPoint(monthSignBtn, new Vector2(30, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(monthSignBtn);
        }
    }

    /// <summary>
    /// 添加周签到红点
    /// </summary>
    private void AddWeekPoint(object obj)
    {
        // Called from RefreshPanel and OnUpdateRoleStat only while signData.time is positive. The
        // UpdateWeekData event calls it without that check.
        if (GlobalDataManager.weekSignData.IsShowRed())
        {
            ResouceHelper.AddPoint(weekSignBtn, new Vector2(30, 30));
        }
        else
        {
            ResouceHelper.RemovePoint(weekSignBtn);
        }
    }

    /// <summary>
    /// 竞技场红点
    /// </summary>
    private void CompetitivePoint(object o)
    {
        StartCoroutine(CompetitivePoint());
    }

    /// <summary>
    /// 竞技场红点
    /// </summary>
    private IEnumerator CompetitivePoint()
    {
        // Deferred one frame like the other coroutine checks. The dot is placed on the sibling
        // tips_union at offset (8, 70).
        yield return 1;
        if (FennovoRedPoint.CheckCompetitivePoint())
            ResouceHelper.AddPoint(unionBtn.transform.parent.FindChild("tips_union").gameObject, new Vector2(8, 70));
        else
            ResouceHelper.RemovePoint(unionBtn.transform.parent.FindChild("tips_union").gameObject);
    }

    /// <summary>
    /// Acts only while the week sign-in has a positive time, matching the visibility rule in
    /// RefreshPanel.
    /// </summary>
    private void OnUpdateRoleStat(object obj)
    {
        if (GlobalDataManager.weekSignData.signData.time > 0)
        {
            AddWeekPoint(null);
        }
    }

    /// <summary>
    /// 神格红点
    /// </summary>
    private void SsPoint(object o)
    {
        StartCoroutine(SsPoint());
    }


    /// <summary>
    /// Same one-frame deferral as PackPoint. The result adds or removes the dot on shenBtn.
    /// </summary>
    private IEnumerator SsPoint()
    {
        yield return 1;
        if (FennovoRedPoint.CheckSsPoint())
            ResouceHelper.AddPoint(shenBtn, new Vector2(40, 30));
        else
            ResouceHelper.RemovePoint(shenBtn);
    }

    /// <summary>
    /// Each frame maps the BG panel's horizontal clip offset to an x position for the centre and
    /// bottom layers and keeps their y. The top layer is not set here. With maxX 360 and nums[0]
    /// 200, an offset of 180 puts the centre layer at 180 / 360 * 200 = 100, so it moves a shorter
    /// distance than the offset itself.
    /// </summary>
    private void Update()
    {
        //滚动背景
        trans[1].localPosition = new Vector2(scrollView.clipOffset.x / maxX * nums[0], trans[1].localPosition.y);
        trans[2].localPosition = new Vector2(scrollView.clipOffset.x / maxX * nums[1], trans[2].localPosition.y);
    }
}
