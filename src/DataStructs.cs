using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each preparation phase is even and its fight phase is the next odd value, e.g. Pre_PVP 4 and
/// PVPIng 5. None 0 means no battle.
/// </summary>
public enum BattleFiledType
{
    None = 0,                   //未战斗
    Normal = 1,				//普通战斗
    Pre_Boss = 2,				// boss战准备
    BossIng = 3,				//boss战
    Pre_PVP = 4,				//PVP战斗准备
    PVPIng = 5,					//PVP战斗
    Pre_FengMoTa = 6,			//封魔塔怪准备
    FengMoTaIng = 7,			//封魔塔怪
    Pre_FengMoTaBoss = 8,		//封魔塔BOSS准备
    FengMoTaBossIng = 9,		//封魔塔BOSS
    Pre_LandBoss = 10,          //世界BOSS准备
    LandBossIng = 11,           //世界BOSS（正在战斗）
}


/// <summary>
/// load mode
/// </summary>
public enum MainAbType
{
    /// <summary>
    /// Implicit values 0 to 4, so reordering changes them.
    /// </summary>
    PosInt = 0,
    PosString,
    AbInt,
    AbString,
    Ab,
}

/// <summary>
/// store type
/// </summary>
public enum StoreType
{
    /// <summary>
    /// 钻石
    /// </summary>
    Jewel = 1,
    /// <summary>
    /// 金币
    /// </summary>
    Money = 2,
    /// <summary>
    /// 竞技
    /// </summary>
    Arena = 3,
    /// <summary>
    /// 试炼
    /// </summary>
    Tower = 4
}

public enum AIType
{
    All = 0,
    Player,
    Pet,
    Enemy,
    pvpEnemy,
    guideEnemy,
}

/// <summary>
/// 当前战斗对象技能状态
/// </summary>
public enum FSMTYPE
{
    /// <summary>
    /// NULL is 0, so it is the value of an unset field.
    /// </summary>
    NULL = 0,
    GLOBAL,
    MOVE,
    CHASE,
    IDLE,
    DAMAGE,
    DIE,
    ATTACK,
    CHANT,
}

public interface IFSMState
{
    void Enter(IAIBase c);
    void Excute(IAIBase c);
    void Exit(IAIBase c);
    bool OnMessage(IAIBase c, Hashtable param);
    /// <summary>
    /// Hides object.GetType(). Through an IFSMState reference this returns FSMTYPE, through an
    /// object reference System.Type.
    /// </summary>
    FSMTYPE GetType();
}

/// <summary>
/// 球所属队伍
/// </summary>
public struct TeamInfo
{
    /// <summary>
    /// A default TeamInfo has a null id and type 0.
    /// </summary>
    public string id;
    public int type;
}

/// <summary>
/// buff
/// </summary>
public enum BuffType
{
    /// <summary>
    /// 属性
    /// </summary>
    Attribute = 1,
    /// <summary>
    /// 冰冻
    /// </summary>
    Freeze,
    /// <summary>
    /// 沉默
    /// </summary>
    Silence,
    /// <summary>
    /// 不可治疗
    /// </summary>
    Nohealth,
    /// <summary>
    /// 免疫负面
    /// </summary>
    Immune,
    /// <summary>
    /// 驱散
    /// </summary>
    Remove,
}

/// <summary>
/// 事件派发回调
/// </summary>
/// <param name="obj"></param>
public delegate void EventCallbeck(object obj);

/// <summary>
/// 服务器返回消息回调
/// </summary>
/// <param name="msg"></param>
public delegate void DeelMessage(SocketMessage msg);

/// <summary>
/// 拖拽物品类型
/// </summary>
public enum DragItemType
{
    /// <summary>
    /// 图标
    /// </summary>
    DragIcon,
    /// <summary>
    /// 3d模型
    /// </summary>
    PlaceModel
}

public enum ChatPanelType
{
    World = 0,
    System = 1,
    Union = 2,
}

public enum TaskId
{
    /// <summary>
    /// None 0 is the default.
    /// </summary>
    None = 0,
    gongjianshou = 1,
    shensheshou = 2,
    fengxingzhe = 3,
    jianshi = 4,
    jiansheng = 5,
    jianshen = 6,
    mofashi = 7,
    modaoshi = 8,
    moshen = 9,
}

public enum RankPanelType
{
    /// <summary>
    /// 排行榜
    /// </summary>
    CommonRankPanel,
    /// <summary>
    /// 宠物王座
    /// </summary>
    PKRankPanel
}

/// <summary>
/// Values are spaced 100 apart, from BeiBao 100 to FengMoTa 2500.
/// </summary>
public enum OpenType
{
    BeiBao = 100,
    ShanHaiMiJing = 200,
    RenWu = 300,   //福利
    ChengJiu = 400,
    DaZao = 500,
    ZhaoHuan = 600,       //试炼
    ShenShou = 700,
    ZhenRong = 800,
    ZhuJue = 900,
    RongLianLu = 1000,
    ShenShi = 1100,
    ZhuanZhi = 1200,
    JiNeng = 1300,
    CangBaoGe = 1400,
    HaoYou = 1500,
    ShengXing = 1600,
    JingHua = 1700,
    TiaoZhan = 1800,
    FeiXingQi = 1900,
    HaoJieBang = 2000,
    ShiJingFuTi = 2100,
    ZiFuShenJie = 2200,
    JingJiChang = 2300,
    ZhongShu = 2400,
    FengMoTa = 2500,
}
