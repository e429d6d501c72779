/// <summary>
/// Holds the string keys under which game events are posted through MessageCenter.PostEvent and
/// subscribed with AddEventListener. Each constant's value, not its identifier, is the key in
/// MessageCenter's event table. That table is a Hashtable with string keys, which compares them
/// case-sensitively, so poster and listener must use exactly the same text. Referring to these
/// constants on both sides keeps that text in step. Being const, the values are compiled into every
/// caller, so changing one means rebuilding whatever uses it.
/// </summary>
public class EventNameDefine
{
 
    /// <summary>
    /// The three connection values carry a "Socket_" prefix that the identifiers lack, so code must
    /// use the values through these constants rather than retyping an identifier as text.
    /// </summary>
    public const string ConnectSuccessEvent = "Socket_ConnectSuccess";  //连接成功事件
    public const string DisConnectEvent = "Socket_DisConnect";  //连接断开事件
    public const string ConnectFailEvent = "Socket_ConnectFail";  //连接失败事件
    public const string ReconnectEvent = "Reconnect";  //重连事件
    public const string ShowLockEvent = "ShowLockEvent";  //屏蔽屏幕事件
    public const string HideLockEvent = "HideLockEvent";  //隐藏屏蔽层事件
    public const string LoadingFinshedEvent = "LoadingFinshedEvent";  //进度条加载完事件
    /// <summary>
    /// The value starts with a lowercase letter while the identifier does not; since lookup is
    /// case-sensitive, only the exact value matches.
    /// </summary>
    public const string NoticeInGameEvent = "noticeInGameEvent";  //定时滚动公告
    public const string UpdateRole = "UpdateRole";  //刷新角色
    public const string UpdateOccupation = "UpdateOccupation";  //刷新职业
    public const string UpdateRoleLv = "UpdateRoleLv";  //刷新角色等级
    public const string UpdatePack = "UpdatePack";  //刷新背包
    public const string UpdateWorldChatInfo = "UpdateWorldChatInfo";  //刷新世界聊天
    public const string UpdateSystemChatInfo = "UpdateSystemChatInfo";  //刷新系统聊天
    public const string UpdateUnionChatInfo = "UpdateUnionChatInfo";  //刷新行会聊天
    public const string UpdateMail = "UpdateMail";  //刷新邮件
    public const string AddPetData = "AddPetData";  //新增伙伴数据
    /// <summary>
    /// Gain and loss of experience items are posted under two distinct keys, so a view showing the
    /// count must subscribe to both to stay current.
    /// </summary>
    public const string ExpItemNumAdd = "ExpItemNumAdd";  //刷新经验物品数量
    public const string ExpItemNumReduce = "ExpItemNumReduce";  //刷新经验物品数量
    public const string UpdateRolePoint = "UpdateRolePoint";  //刷新角色红点数量
    public const string UpdatePackPoint = "UpdatePackPoint";  //刷新背包红点数量
    public const string UpdateCompetitivePoint= "UpdateCompetitivePoint";  //刷新演武-竞技场红点
    public const string UpdateSsPoint= "UpdateSsPoint";  //刷新演武-封神坛红点
    public const string TeamChange = "TeamChange";  //主角队伍位置改变
    public const string UpTeam = "UpTeam";  //携带队伍改变
    /// <summary>
    /// UpdatePet and UpdateTeam are separate keys even though both describe formation positions;
    /// posting one does not reach listeners of the other.
    /// </summary>
    public const string UpdatePet = "UpdatePet";  //更新阵法位置

    public const string UpdateTeam = "UpdateTeam"; //更新阵法位置
  
    public const string ChangePetModel = "ChangePetModel"; //改变阵法伙伴模型

    public const string PetUpLevel = "PetUpLevel"; //伙伴升级

    /// <summary>
    /// The identifier ends in Start but the key text is PetUpStar; anything matching on text must
    /// use the value.
    /// </summary>
    public const string PetUpStart = "PetUpStar";//伙伴升品阶

    public const string ActivityTipsEvent = "activityTipsEvent"; //设置活动小红点
    public const string ActivityUIChange = "ActivityUIChange"; //活动界面改变
    public const string ActivityUpdate = "ActivityUpdate";
    public const string TaskActiveNumUpdate = "TaskActiveNumUpdate"; //刷新任务活跃度
    public const string TaskDataUpdate = "TaskDataUpdate"; //刷新任务数据
    public const string TaskEveryReset = "TaskEveryReset"; //每日刷新任务
    public const string TaskRedPoint = "TaskRedPoint";//修改任务红点
    /// <summary>
    /// These two check keys begin in lowercase, like several keys below; match them exactly.
    /// </summary>
    public const string checkDailyRedPoint = "checkDailyRedPoint";//检查日常任务红点
    public const string checkAchivementRedPoint = "checkAchivementRedPoint";//检查成就任务红点

    public const string FastEquip = "FastEquip"; //刷新快捷装备更换


    public const string skipUIEvent = "skipUIEvent"; //游戏界面跳转

    public const string UpdateBlackMasket = "UpdateBlackMasket"; //刷新黑市商人
    public const string UpdateMapInfo = "UpdateMapInfo";
    public const string refreshChapterEvent = "refreshChapterEvent"; //刷新章节界面
    public const string refreshSearchRewardEvent = "refreshSearchRewardEvent";//刷新扫荡面板
    public const string refreshFightInfoEvent = "refreshFightInfoEvent";//刷新战斗武将信息
  
    public const string bossTipsEvent = "bossTipsEvent"; //世界BOSS信息提示
    public const string pvpTipsEvent = "pvpTipsEvent"; //竞技场挑战次数
    public const string triggerGuideEvent = "triggerGuideEvent"; //触发新手引导
    public const string finishGuideEvent = "finishGuideEvent"; //过掉新手引导
    public const string closePanelGuideEvent = "closePanelGuideEvent"; //收回功能开启UI

    public const string UpdateSummonData = "UpdateSummonData";//刷新伙伴招募
    /// <summary>
    /// Distinct from UpdateMail above; each key reaches only its own listeners.
    /// </summary>
    public const string UpdateMailData = "UpdateMailData";//刷新邮件
    public const string UpdateFriend = "UpdateFriend";//刷新好友界面
    public const string UpdateCompetitiveData = "UpdateCompetitiveData";//刷新竞技场数据

    public const string UpdatePurchaseNum = "UpdatePurchaseNum";//刷新增加可购次数
    public const string UpdatePurchaseGrid = "UpdatePurchaseNum";//增加可购格子
    public const string UpdateQuangHuaPanel="UpdateQuangHuaPanel";//刷新重生界面
    public const string UpdateSignData = "UpdateSignData"; //刷新签到
    public const string UpdateWeekData = "UpdateWeekData"; //刷新七天签到
    public const string UpdateSmeltEquips = "UpdateSmeltEquips"; //刷新装备玩法频道广播
    public const string UpdateTotalAtk = "UpdateTotalAtk"; //刷新总战力

    public const string TowerAnswerError = "TowerAnswerError";//通天塔答错题
    public const string TowerTaskComplete = "TowerTaskComplete";//通天塔完成任务

    public const string UpdateRoleStat = "UpdateRoleStat";//刷新角色和伙伴属性加成

    public const string ChooseWatchPet = "ChooseWatchPet";//选择要查看的伙伴

    public const string UpdateLandData = "UpdateLandData";//刷新开垦界面

    public const string ChoosePetChange = "ChoosePetChange";//回血界面，选择伙伴

    public const string ChooseMailChange = "ChooseMailChange";//选择不同的邮箱

    public const string UpdateRoleAttribute = "UpdateRoleAttribute";//刷新人物属性界面

    public const string UpdataFlyintChess = "UpdataFlyintChess";//刷新飞行棋

    public const string UpdataZFSelectItem = "UpdataZFSelectItem";  //刷新晋升中的素材选择及属性显示
    /// <summary>
    /// RefreshRolePoint and RefreshRole are separate keys despite the shared description.
    /// </summary>
    public const string RefreshRolePoint = "RefreshRolePoint";//刷新装备中的热点

    public const string RefreshRole = "RefreshRole"; //刷新装备中的热点

    public const string RolePanelHide = "RolePanelHide";

    public const string RefreshPackSelect = "RefreshPackSelect"; //刷新背包选中的物品

    public const string CompetitiveChallenge = "CompetitiveChallenge"; //竞技场挑战
    
    public const string FriendAgreeOne= "FriendAgreeOne"; //同意好友
    public const string FriendNoAgreeOne = "FriendNoAgreeOne"; //拒绝好友
    public const string BlackMarketHide = "BlackMarketHide"; //隐藏黑市入口


    public const string loginPlatformSuccess = "loginPlatformSuccess";//登陆平台成功
    public const string orderSuccess = "orderSuccess"; //创建订单成功
}
