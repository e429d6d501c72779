/*
 * Turns stat blocks into one weighted power score. Each stat is multiplied by its weight in Rate
 * and the products are summed. Attack stats are added or skipped depending on the role's
 * occupation or the pet's type. GetTotalAtk adds the role's own score to the scores of the pets
 * placed in the team and rounds the sum. The equipment and name-keyed helpers score single
 * attributes with the same weights. Every occupation check reads GlobalDataManager.roleData at
 * call time, so results follow the current occupation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-stat weights shared by every scoring method, so changing one rescales that stat everywhere.
/// For example, 1000 HP contributes 100 and 10 speed contributes 20.
/// </summary>
class Rate
{
    public const float HP = 0.1f;
    public const float MP = 0.1f;
    public const float crit = 1f;
    public const float antiknock = 0.5f;
    public const float physicalAttack = 0.5f;
    public const float physicalDefense = 0.8f;
    public const float spellAttack = 0.5f;
    public const float spellDefense = 0.8f;
    public const float hit = 0.5f;
    public const float dodge = 0.7f;
    public const float speed = 2f;
}

public class BattleFormula
{
    /// <summary>
    /// Public accessor for atkCache. Nothing in this class reads or writes the value except through
    /// this property.
    /// </summary>
    public static float SetAtkCacahe
    {
        set
        {
            atkCache = value; 
        }
        get
        {
            return atkCache;
        }
    }

    static float atkCache = 0f;
    public static float GetTotalAtk()
    {
        float total = 0f;
        total += GetRoleBaseAttribute();
        //精灵
        total += GetPetAtk();
        
        // Rounds half away from zero, so a raw 12.5 becomes 13 rather than the 12 that Math.Round
        // gives by default.
        return (float)System.Math.Round(total, System.MidpointRounding.AwayFromZero);
    }

    public static float GetRoleBaseAttribute()
    {
        BaseAttribute rd = GlobalDataManager.roleData.GetRoleAttribute();
        float idx = 0f;

        // Weighted sum of every non-attack stat. For example, HP 1000, speed 10 and crit 5 alone
        // give 100 + 20 + 5 = 125.
        idx += (rd.HP * Rate.HP + rd.MP * Rate.MP + rd.crit * Rate.crit + rd.antiknock * Rate.antiknock + rd.physicalDefense * Rate.physicalDefense + rd.spellDefense * Rate.spellDefense + rd.hit * Rate.hit + rd.dodge * Rate.dodge + rd.speed * Rate.speed);
        // Occupation 1 scores spell attack and every other occupation scores physical attack, so
        // exactly one attack stat is added here.
        if (GlobalDataManager.roleData.OccupationType == 1)
        {
                idx += rd.spellAttack * Rate.spellAttack;
        }
        else
        {
            idx += rd.physicalAttack * Rate.physicalAttack;
        }
        return idx;
    }

    public static float GetPetAtk()
    {
        float idx = 0f;
        TeamInfo[] teams = GlobalDataManager.teamData.teamData;
        {
            for (int i = 0; i < teams.Length; i++)
            {
                // Only team entries of type 1 are resolved to a PetInfo and scored; other entries
                // add nothing.
                if (teams[i].type == 1)
                {
                    PetInfo pi = GlobalDataManager.teamData.GetPetInfo(teams[i]);
                    idx += GetPetAtk(pi);
                }
            }
        }
        return idx;
    }

    public static float GetPetAtk(PetInfo pi)
    {
        float idx = 0f;
        // Pet fields reuse the role weights: defense takes the physical-defense weight,
        // magicDefense the spell-defense weight and shooting the hit weight.
        idx += (pi.hp * Rate.HP + pi.mp * Rate.MP + pi.crit * Rate.crit + pi.antiknock * Rate.antiknock + pi.defense * Rate.physicalDefense + pi.magicDefense * Rate.spellDefense + pi.shooting * Rate.hit + pi.dodge * Rate.dodge + pi.speed * Rate.speed);
        // ATK pets add physical attack, SAT pets add magic attack, and any other pet type adds
        // neither.
        switch (pi.type)
        {
            case PetType.ATK:
                idx += pi.attack * Rate.physicalAttack;
                break;
            case PetType.SAT:
                idx += pi.magicAttack * Rate.spellAttack;
                break;
        }
        return idx;
    }

    public static float GetEquipAtkFast(Item item,bool needCeil = true)
    {
        if(item == null)
        {
            return 0f;
        }
        float idx = 0f;

        // The main attribute is scored by its name, and the secondary attributes go through the
        // BaseAttribute overload of GetAttack.
        idx = (GetAttack(item.MainAbString, (float)item.MainAb) + GetAttack(item.AbMsg));
        //取上限
        if (needCeil)
        {
            // Rounds up, so a score of 14.2 shows as 15. Pass needCeil false to keep the raw value
            // for further summing.
            return Mathf.Ceil(idx);
        }

        return idx;
    }

    public static float GetSqzyAtk(float abParameter,float sqzyLv,float equipLv,float equipQuality)
    {
        float idx = abParameter * sqzyLv * (0.5f + equipLv / 200f) * (0.4f + equipQuality * 0.1f);
        
        // Example: arguments 10, 2, 40 and 3 give 10 × 2 × (0.5 + 0.2) × (0.4 + 0.3) ≈ 9.8, which
        // is returned as 10.
        return Mathf.Ceil(abParameter * sqzyLv * (0.5f + equipLv / 200f) * (0.4f + equipQuality * 0.1f));
    }

    /// <summary>
    /// Applies the same name-to-weight mapping as GetAttack(string, float) and sums it over every
    /// entry. Keys matching no case add nothing, and an empty dictionary returns 0.
    /// </summary>
    public static float GetAttackByDictionary(Dictionary<string,float> dic)
    {
        float idx = 0f;

        foreach(KeyValuePair<string,float> kv in dic)
        {
            switch (kv.Key)
            {
                case "生命值":
                    idx += kv.Value * Rate.HP;
                    break;
                case "法力值":
                    idx += kv.Value * Rate.MP;
                    break;
                case "暴击":
                    idx += kv.Value * Rate.crit;
                    break;
                case "抗暴":
                    idx += kv.Value * Rate.antiknock;
                    break;
                case "物理攻击":
                    // Occupation 1 ignores physical-attack entries and occupation 2 ignores
                    // spell-attack entries; any other occupation counts both.
                    if (GlobalDataManager.roleData.OccupationType == 1)
                    {

                    }
                    else
                    {
                        idx += kv.Value * Rate.physicalAttack;
                    }
                    break;
                case "物理防御":
                    idx += kv.Value * Rate.physicalDefense;
                    break;
                case "法术攻击":
                    if (GlobalDataManager.roleData.OccupationType == 2)
                    {
                    }
                    else
                    {
                        idx += kv.Value * Rate.spellAttack;
                    }
                    break;
                case "法术防御":
                    idx += kv.Value * Rate.spellDefense;
                    break;
                case "命中":
                    idx += kv.Value * Rate.hit;
                    break;
                case "闪避":
                    idx += kv.Value * Rate.dodge;
                    break;
                case "速度":
                    idx += kv.Value * Rate.speed;
                    break;
            }
        }

        return idx;
    }

    public static float GetAttack(string _name,float ab)
    {
        float idx = 0f;
        // A name matching no case falls through the switch and scores 0.
        switch (_name)
        {
            case "生命值":
                idx += ab * Rate.HP;
                break;
            case "法力值":
                idx += ab * Rate.MP;
                break;
            case "暴击":
                idx += ab * Rate.crit;
                break;
            case "抗暴":
                idx += ab * Rate.antiknock;
                break;
            case "物理攻击":
                if (GlobalDataManager.roleData.OccupationType == 1)
                {

                }
                else
                {
                    idx += ab * Rate.physicalAttack;
                }
                break;
            case "物理防御":
                idx += ab * Rate.physicalDefense;
                break;
            case "法术攻击":
                if (GlobalDataManager.roleData.OccupationType == 2)
                {
                }
                else
                {
                    idx += ab * Rate.spellAttack;
                }
                break;
            case "法术防御":
                idx += ab * Rate.spellDefense;
                break;
            case "命中":
                idx += ab * Rate.hit;
                break;
            case "闪避":
                idx += ab * Rate.dodge;
                break;
            case "速度":
                idx += ab * Rate.speed;
                break;
        }
        return idx;
    }

    /// <summary>
    /// Scores any BaseAttribute by the same rule as GetRoleBaseAttribute, including the
    /// occupation-based choice of a single attack stat.
    /// </summary>
    public static float GetAttack(BaseAttribute ba)
    {
        
        float idx = 0f;

        idx += (ba.HP * Rate.HP + ba.MP * Rate.MP + ba.crit * Rate.crit + ba.antiknock * Rate.antiknock + ba.physicalDefense * Rate.physicalDefense + ba.spellDefense * Rate.spellDefense + ba.hit * Rate.hit + ba.dodge * Rate.dodge + ba.speed * Rate.speed);
        if (GlobalDataManager.roleData.OccupationType == 1)
        {
            idx += ba.spellAttack * Rate.spellAttack;
        }
        else
        {
            idx += ba.physicalAttack * Rate.physicalAttack;
        }
        return idx;
    }
}
