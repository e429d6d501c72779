/// <summary>
/// Type byte of a message header: 1 raw body (login, kick), 2 protobuf body.
/// </summary>
public static class MessageState
{
    public const int Put = 1;
    public const int Receipt = 2;
}

public static class MessageType
{
    public const int proto = 2;
}

/// <summary>
/// battleFieldType of CmStartBattleField/CmEndBattleField. FMT (a tower step) never goes to the server.
/// </summary>
public static class BattleFieldConst
{
    public const int PVE = 1;
    public const int PVP = 2;
    public const int PVEFMT = 3;
    public const int PVEZS = 4;
    public const int FMT = 100;
}

/// <summary>
/// TeamInfo.type: 0 the role, 1 a pet (TeamData.UpdateData).
/// </summary>
public enum BattleTeamType
{
    player,
    pet
}

/// <summary>
/// Table names for ConfigDataHelper.
/// </summary>
public static class ConfigName
{
    public const string chapterTemplate = "chapterTemplate";
    public const string checkpointSysSetingTemplate = "checkpointSysSetingTemplate";
    public const string checkpointTemplate = "checkpointTemplate";
    public const string MonsterTemplate = "MonsterTemplate";
    public const string quickBattleTemplate = "quickBattleTemplate";
}

/// <summary>
/// Column headers for ConfigDataHelper.
/// </summary>
public static class columnName
{
    public const string bossID = "bossID";
    public const string 参数 = "参数";
    public const string 名字 = "名字";
    public const string 名称 = "名称";
    public const string 头像 = "头像";
    public const string 扫荡掉落池ID = "扫荡掉落池ID";
    public const string 描述 = "描述";
    public const string 设置类型 = "设置类型";
    public const string 金额 = "金额";
    public const string 章节ID = "章节ID";
    public const string 章节坐标 = "章节坐标";
    public const string 章节起始关卡 = "章节起始关卡";
}
