using System.Collections.Generic;
using UnityEngine;


///推送点击类型
public enum ItemOutputType
{
    /// <summary>
    /// Implicit values 0 to 4, with None as the default.
    /// </summary>
    None,
    Cross,
    PKStore, //PK竞技场商店
    BlackMarket, //黑市
    Summon //召唤
}

/// <summary>
/// 狱法师强化动画
/// </summary>
public delegate System.Collections.IEnumerator AnimCallback();
public enum AnimType{
    Scale,
    LeftMove,
    RightMove,
    TopMove,
    BottomMove,
}

/// <summary>
/// mail get
/// </summary>
public struct GiveInfo
{
    /// <summary>
    /// 类型  (1:道具, 2:宠物, 4:功能)
    /// </summary>
    public int type;
    /// <summary>
    /// 数量
    /// </summary>
    public int num;
    /// <summary>
    /// 道具ID   如果类型是道具，则给出道具ID；
    /// 或者是宠物ID，如果类型是宠物，则给出宠物ID；
    /// 如果是功能，则num给出功能ID。模块功能说明可在2.6.3章获取。
    /// </summary>
    public int itemID;
}


/// <summary>
/// 宠物类型
/// </summary>
public enum PetType
{
    /// <summary>
    /// 物理型
    /// </summary>
    ATK,
    /// <summary>
    /// 魔法型
    /// </summary>
    SAT,
    /// <summary>
    /// 防守型
    /// </summary>
    DEF
}

/// <summary>
/// 宠物品质
/// </summary>
public enum PetGrade
{
    /// <summary>
    /// 白
    /// </summary>
    White = 1,
    /// <summary>
    /// 绿
    /// </summary>
    Green,
    /// <summary>
    /// 蓝
    /// </summary>
    Blue,
    /// <summary>
    /// 紫
    /// </summary>
    Purple,
    /// <summary>
    /// 橙
    /// </summary>
    Orange,
    /// <summary>
    /// 红
    /// </summary>
    Red,
    /// <summary>
    /// 金
    /// </summary>
    Golden
}

/// <summary>
/// 排行榜
/// </summary>
public enum CountType
{
    /// <summary>
    /// Implicit values from 0, so order matters.
    /// </summary>
    Level = 0,
    StarLevel,
    EvolutionLevel
};

/// <summary>
/// 面板层
/// </summary>
public enum PanelLayer
{
    /// <summary>
    /// Layers ascend from Bottom -10 to Lock 100. Middle is 0, so an unset PanelLayer is Middle.
    /// </summary>
    Bottom = -10,
    Middle = 0,
    Top = 10,
    TopHeight = 20,
    Tips = 30,
    Notice = 50,
    Guide = 70,
    Lock = 100
};

/// <summary>
/// The table is untyped, so sender and handler must agree on its keys.
/// </summary>
public delegate void HandleCallback(System.Collections.Hashtable table);

public struct SaleItem
{
    public Item item;
    public int num;
    public int price;
}

/// <summary>
/// Values are explicit and consecutive from 0 to 67. NULL 0 is the default.
/// </summary>
public enum PanelName
{
    NULL = 0,
    MainPanel = 1,
    TestPanel = 2,
    RoleCreatePanel = 3,
    PetPanel = 4,
    RolePanel = 5,
    PackPanel = 6,
    ChatPanel = 7,
    UpLevelPanel = 8,   //离线奖励升级界面
    WorldMapPanel = 9,
    TeamEditorPanel = 10,
    SweepingPanel = 11,
    SweepingConfirmPanel = 12,
    BattleSettingPanel = 13,
    QuickBattlePanel = 14,
    MailPanel = 15,
    ReadMailPanel = 16,
    RewardPanel = 17,
    PetManagerPanel = 18,
    FightPanel = 19,
    RoleEquipList = 20,
    RoleEquipInfo = 21,
    RoleLockSkillPanel = 22,
    RoleChangeSkillPanel = 23,
    PackAddCountPanel = 24,
    PackSellPanel = 25,
    PackUsePanel = 26,
    GameSettingPanel = 27,
    CDKeyPanel = 28,
    SettingPanel = 29,
    ShowPetPanel = 30,
    SmeltPanel = 31,
    SmeltEquipList = 32,
    TaskPanel = 33,
    PetIntroducePanel = 34,
    SummonPanel = 35,
    BlackMarketPanel = 36,
    BlackMarketSellPanel = 37,
    ItemPropertyPanel = 38,
    StorePanel = 39,
    FriendPanel = 40,
    FriendSendGiftPanel = 41,
    FriendFlowerLogPanel = 42,
    RankPanel = 43,
    SerachRolePanel = 44,
    CompetitivePanel = 45,     //国家擂台赛(原竞技场)
    BattleResultPanel = 46, //战斗结果
    BattleCountPanel = 47,  //战斗信息（伤害 受伤）
    MonthPanel = 48,
    SignInfoPanel = 49,
    QiangHuaPanel = 50,
    WeekSignPanel = 51,  //巅峰竞技签到
    WeekRewardInfoPanel = 52,   //巅峰竞技周奖励
    ItemOutputInfoPanel = 53, //itemOutput
    ZhuanZhiPanel = 54, //转职
    TowerMainPanel = 55,  //命运塔fortune
    TowerSpacePanel = 56,
    TowerIntoPanel = 57,
    TowerRewardPanel = 58,
    TowerAnswerPanel = 59,
    FlyingChessPanel = 60,  //飞行棋ticket
    ChallengePanel = 61,    //挑战
    PlantTreePanel = 62,    //种树
    PlantTreeConfirmPanel = 63, //种树确认框
    ChoosePetPanel = 64,    //挑选宠物面板
    PlantTreeMainPanel = 65, //种树主面板
    BattleFailurePanel = 66,  //战斗失败
    QiangHuaItemPanel = 67,  //强化道具panel
}

public enum PanelType
{
    /// <summary>
    /// 功能面板
    /// </summary>
    ModulesPanel = 0,
    /// <summary>
    /// 皮肤面板
    /// </summary>
    SkinPanel,
    /// <summary>
    /// UIManager's name for the function panels: showing one hides the one shown before
    /// </summary>
    PopPanel = ModulesPanel
}
