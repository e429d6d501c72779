/*
 * Applies a configured stat change to a fighter. enter turns the buff's value into a signed
 * amount, Dvalue, and then does one of two things: it changes current HP or MP at once, or it adds
 * Dvalue to one of the add* modifiers in the fighter's data. While the buff lasts, execute repeats
 * the HP or MP change on each interval tick. When the buff is removed, exist subtracts the same
 * Dvalue from the modifier it raised. Dvalue is set only in enter, so the amount taken away on
 * exit matches the amount added on entry.
 */
using UnityEngine;

public class AttributeBuff : BaseBuff
{
    /// <summary>
    /// Signed amount of the change, negative when buffType is 2 (debuff); enter computes it once
    /// and execute and exist reuse it.
    /// </summary>
    private float Dvalue;
    public AttributeBuff()
    {
    }

    public override void enter(IAIBase c, string buffId, float physicalAttack, float spellAttack)
    {
        // Base enter must run first, because it loads buffType, valueType, value and script, which
        // both switches below read.
        base.enter(c, buffId, physicalAttack, spellAttack);
        switch (this.valueType)
        {
            // Percentage of the target's own stat; BaseBuff.enter has already divided value by
            // 100, and calculateValue applies the debuff sign itself.
            case 1://百分比
                Dvalue = calculateValue(c);
                break;
            case 2://固定值
                if (buffType == 2)
                {
                    Dvalue = -value;
                }
                else
                {
                    Dvalue = value;
                }
                break;
            // Scales with the caster's attack passed in, not the target's: physicalAttack 150 with
            // value 10 gives 15. Only cases 3 and 4 round to a whole number.
            case 3://基于物理攻击%值
                float a = physicalAttack * value / 100;
                a = Mathf.RoundToInt(a);
                if (buffType == 2)
                {
                    Dvalue = -a;
                }
                else
                {
                    Dvalue = a;
                }
                break;
            case 4://基于魔法攻击%值
                float b = spellAttack * value / 100;
                b = Mathf.RoundToInt(b);
                if (buffType == 2)
                {
                    Dvalue = -b;
                }
                else
                {
                    Dvalue = b;
                }
                break;
        }
        // Scripts 1 and 2 change current HP or MP once here, and later ticks repeat it. Scripts 3
        // to 11 raise a modifier that exist lowers again. An unknown valueType leaves Dvalue at 0,
        // so nothing changes.
        switch (script)
        {
            case 1://血量
                c.changeHp(Dvalue);
                break;
            case 2://法力
                c.changeAp(Dvalue);
                break;
            case 3://物理攻击
                c.data.addPhysicalAttack += Dvalue;
                break;
            case 4://物理防御
                c.data.addPhysicalDefense += Dvalue;
                break;
            case 5://法术攻击
                c.data.addSpellAttack += Dvalue;
                break;
            case 6://法术防御
                c.data.addSpellDefense += Dvalue;
                break;
            case 7://速度
                // The speed modifier is an int, so the fraction is cut off here and cut off the
                // same way in exist, keeping the add and the subtract equal.
                c.data.addSpeed += (int) Dvalue;
                break;
            case 8://命中
                c.data.addHit += Dvalue;
                break;
            case 9://闪避
                c.data.addDodge += Dvalue;
                break;
            case 10://暴击
                c.data.addCrit += Dvalue;
                break;
            case 11://抗暴
                c.data.addAntiknock += Dvalue;
                break;
        }
    }

    /// <summary>
    /// Multiplies the stat field for the script by value; HP and MP use originHp and originAp. For
    /// example, originHp 1000 with a configured 20 (value 0.2) gives 200, or -200 for a debuff. An
    /// unknown script gives 0.
    /// </summary>
    private float calculateValue(IAIBase c)
    {
        float result=0;
        switch (script)
        {
            case 1://血量
                result = c.data.originHp * value;
                break;
            case 2://法力
                result = c.data.originAp * value;
                break;
            case 3://物理攻击
                result = c.data.physicalAttack * value;
                break;
            case 4://物理防御
                result = c.data.physicalDefense * value;
                break;
            case 5://法术攻击
                result = c.data.spellAttack * value;
                break;
            case 6://法术防御
                result = c.data.spellDefense * value;
                break;
            case 7://速度
                result = c.data.speed * value;
                break;
            case 8://命中
                result = c.data.hit * value;
                break;
            case 9://闪避
                result = c.data.dodge * value;
                break;
            case 10://暴击
                result = c.data.crit * value;
                break;
            case 11://抗暴
                result = c.data.antiknock * value;
                break;
        }
        if (buffType == 2)
        {
            return -result;
        }
        return result;
    }
    /// <summary>
    /// Called from BaseBuff.executeTime each time the interval runs out; only HP and MP scripts act
    /// per tick.
    /// </summary>
    public override void execute(IAIBase c)
    {
        switch (script)
        {
            case 1://血量
                c.changeHp(Dvalue);
                break;
            case 2://法力
                c.changeAp(Dvalue);
                break;
        }
    }

    /// <summary>
    /// Only modifier scripts 3 to 11 are reverted; HP or MP already changed by scripts 1 and 2
    /// stays changed.
    /// </summary>
    public override void exist(IAIBase c)
    {
        switch (script)
        {
            case 3://物理攻击
                c.data.addPhysicalAttack -= Dvalue;
                break;
            case 4://物理防御
                c.data.addPhysicalDefense -= Dvalue;
                break;
            case 5://法术攻击
                c.data.addSpellAttack -= Dvalue;
                break;
            case 6://法术防御
                c.data.addSpellDefense -= Dvalue;
                break;
            case 7://速度
                c.data.addSpeed -= (int) Dvalue;
                break;
            case 8://命中
                c.data.addHit -= Dvalue;
                break;
            case 9://闪避
                c.data.addDodge -= Dvalue;
                break;
            case 10://暴击
                c.data.addCrit -= Dvalue;
                break;
            case 11://抗暴
                c.data.addAntiknock -= Dvalue;
                break;
        }
    }
}
