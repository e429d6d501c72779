/*
 * Holds battle constants. Fixed codes cover battle types, damage kinds, rows, tags, skill
 * selection, effect points and targets. Static properties are loaded from the "FightConst" config
 * table by Init, which must run before they are read, since until then they keep the default 0.
 * Shared Vector3 offsets place effects and bullets along z.
 */
using UnityEngine;

public class FightConst
{
    /// <summary>
    /// 打野战
    /// </summary>
    public const int BattleType_PVE = 1;
    /// <summary>
    /// 1v1战斗
    /// </summary>
    public const int BattleType_PVP = 2;
    /// <summary>
    /// boss战
    /// </summary>
    public const int BattleType_PVE_FMTBOSS = 3;
    /// <summary>
    /// 重生之战
    /// </summary>
    public const int BattleTYpe_PVE_ZS = 4;
    /// <summary>
    /// 进阶动物试炼
    /// </summary>
    public const int BattleType_PVE_FMTMONSTER = 100;

    public const int Physics = 0;
    public const int Magic = 1;
    public const int FRONTROW = 1;
    public const int BACKROW = 2;

    public static float searchTime { get; set; }
    public static float battleBeginTime { get; set; }
	
	public static float troopDistance { get; set; }
    public static float screenDistance{get;set;}
    public const string Tag_Player = "player";
    public const string Tag_Enemy = "enemy";
    /// <summary>
    /// Aliases of the tag strings, so comparisons against either name agree.
    /// </summary>
    public const string player = Tag_Player;
    public const string enemy = Tag_Enemy;
    public static float scenceSpeed { get; set; }
    public static float scenceSpeedB { get; set; }
    public static float scenceSpeedC { get; set; }
    public static float scenceSpeedD { get; set; }
    public static float runSpeed { get; set; }
    public static float closeTime { get; set; }
    public static float bossTipsTime { get; set; }

    #region 技能类

    /// <summary>
    /// Public static fields, not readonly, so any code can change them for every user at once.
    /// </summary>
    public static UnityEngine.Vector3 hitPointOffset = new Vector3(0,1f);
    public static UnityEngine.Vector3 BulletOffset = new Vector3(0, 0,-0.1f);
    public static UnityEngine.Vector3 HighestOffset = new Vector3(0, 0,-6f);
    public static int HighestZ = -6;
    /// <summary>
    /// EffectPlayer adds this for hit effects and subtracts it for buff placement mode 4.
    /// </summary>
    public static Vector3 hitEffectOffset = new Vector3(0, 0, -0.1f);
    public static Vector3 fixedEffectOffset = new Vector3(0, 0, -3.1f);
    /// <summary>
    /// Used as Euler angles: a 180° turn around Y for the player side.
    /// </summary>
    public static Vector3 flip_true = new Vector3(0, 180);
    public static Vector3 flip_false = Vector3.zero;
    public static float bulletSpeed { get; set; }
    public static float breakWaitTime { get; set; }
    public static int firstAttackCount { get; set; }
    #endregion




    #region 方法
    /// <summary>
    /// Each float.Parse or int.Parse throws FormatException when its config value is not numeric,
    /// leaving the remaining properties unset.
    /// </summary>
    public static void Init()
    {
        searchTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst","1","参数"));
        battleBeginTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst", "4", "参数"));
        // The only value here set in code rather than read from config.
        troopDistance = 6.4f;
        scenceSpeed = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst","3","参数"));
        // With scenceSpeed 10.5 these give 10, about 10.29 and about 10.40.
        scenceSpeedB = scenceSpeed / 1.05f;
        scenceSpeedC = scenceSpeed / 1.02f;
        scenceSpeedD = scenceSpeed / 1.01f;
        runSpeed = scenceSpeed;
        closeTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst","2","参数"));
        bossTipsTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst", "5", "参数"));
        // Must follow both searchTime and closeTime. With speed 2, searchTime 3 and closeTime 1 it
        // gives 8.
        screenDistance = scenceSpeed*(searchTime + closeTime);
        bulletSpeed = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst", "6", "参数"));
        breakWaitTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst", "7", "参数"));
        firstAttackCount = int.Parse(ConfigDataHelper.GetInstance().GetValue("FightConst", "8", "参数"));
    }
    #endregion
    #region 技能选取类型
    public const int SkillSelectType_Normal = 0;
    /// <summary>
    /// Negative values mark the non-default selection modes, and 0 is the normal one.
    /// </summary>
    public const int SkillSelectType_Random = -1;
    public const int SkillSelectType_LessBlood = -2;
    #endregion

    #region 技能效果释放点定义
    public const int EffectPoint_Self = 0;
    public const int EffectPoint_Target = 1;
    public const int EffectPoint_TroopTarget = 2;
    #endregion

    #region 技能作用对象定义
    public const int ActionTarget_Enemy = 1;
    public const int ActionTarget_Teammate = 2;
    public const int ActionTarget_Self = 3;
    #endregion

}
