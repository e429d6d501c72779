/// <summary>
/// 状态机消息定义
/// </summary>
public class FSMMsg
{
    #region 战斗拓展类型
    /// <summary>
    /// String tags for combat outcome types carried in state-machine messages.
    /// </summary>
    public const string HIT = "HIT";
    public const string MISS = "MISS";
    public const string CRIT = "CRIT";
    public const string BUFF = "BUFF";
    public const string NONE = "NONE";
    #endregion
}
