/*
 * Named values for the numeric codes used by the buff config and BuffMonitor; of these, only
 * Type_DeBuff and the AddBuff_ codes are referred to by name elsewhere.
 */
using System.Linq.Expressions;

public class BuffConst
{
    /// <summary>
    /// Values of BaseBuff.buffType.
    /// </summary>
    public const int Type_Buff = 1;//增益
    public const int Type_DeBuff = 2;//减益

    /// <summary>
    /// Values of BaseBuff.valueType, which select how AttributeBuff.enter computes its amount.
    /// </summary>
    public const int buffType_percent = 1;//百分比
    public const int buffType_Fix = 2;//固定值
    public const int buffType_physical = 3;//基于物理攻击
    public const int buffType_spell = 4;//基于魔法攻击

    /// <summary>
    /// Results returned by BuffMonitor.BuffChange.
    /// </summary>
    public const int AddBuff_None = 0;//buff没发生变化
    public const int AddBuff_Change = 1;//buff能更改值
    public const int AddBuff_NoChange = 2;//buff不能更改值

    /// <summary>
    /// Values of BaseBuff.script for attribute buffs.
    /// </summary>
    public const int AttributeBuffType_HP = 1;//血量
    public const int AttributeBuffType_MP = 2;//蓝量
    public const int AttributeBuffType_PhysicalAttack = 3;//物理攻击
    public const int AttributeBuffType_PhysicalDefense = 4;//物理防御
    public const int AttributeBuffType_SpellAttack = 5;//魔法攻击
    public const int AttributeBuffType_SpellDefense = 6;//魔法防御
    public const int AttributeBuffType_Speed = 7;//速度
    public const int AttributeBuffType_Hit = 8;//命中
    public const int AttributeBuffType_Dodge = 9;//闪避
    public const int AttributeBuffType_Crit = 10;//暴击
    public const int AttributeBuffType_Antiknock = 11;//抗暴

    public const int ClearBuffType_Buff = 1;//清除增益
    public const int ClearBUffType_Debuff = 2;//清理减益
}
