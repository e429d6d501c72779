/*
 * Static lookup tables for items. Quality numbers 1 to 6 map to frame sprite names, name colour
 * tags and outline colours, and type, position and attribute numbers map to display names.
 * Attribute numbers 1 to 11 follow one order shared by AbName, AddValue and the index-plus-one
 * scheme in Item.GetMainAttribute, so a change to one must be made in all three. A number outside
 * a lookup's cases gives an empty string, an unchanged value or a default colour. CalculateAb and
 * AddValue do per-attribute arithmetic on BaseAttribute.
 */
using UnityEngine;

public class ItemConst
{
    /// <summary>
    /// Frame sprite names for qualities 1 to 6, returned by GetItemQuality.
    /// </summary>
    const string quality_baise = "wpk_a";
    const string quality_lvse = "wpk_b";
    const string quality_lanse = "wpk_c";
    const string quality_zise = "wpk_d";
    const string quality_chengse = "wpk_e";
    const string quality_red = "wpk_f";

    /// <summary>
    /// Values of the template's 道具类型 column that Item.Type returns; GetItemTypeName gives their
    /// display names.
    /// </summary>
    public const int itemType_normal = 1;
    public const int itemType_monry = 2;
    public const int itemType_equip = 3;
    public const int itemType_gift = 4;
    public const int itemType_petItem = 5;
    public const int itemType_chip = 6;
    public const int itemType_elevation = 7;
    public const int itemType_luck = 8;
    public const int itemType_gem = 9;
    public const int itemType_keep = 10;

    /// 分页类型
    public const int itemPageType_equip = 1;//装备
    public const int itemPageType_gem = 2;//宝石
    public const int itemPageType_normal = 3;//材料

    /// <summary>
    /// A quality outside 1 to 6 returns an empty sprite name; BaseItemGrid.SetNull passes 1 for an
    /// empty slot.
    /// </summary>
    public static string GetItemQuality(int _type)
    {
        string str = string.Empty;
        switch (_type)
        {
            case 1:
                str = quality_baise;
                break;
            case 2:
                str = quality_lvse;
                break;
            case 3:
                str = quality_lanse;
                break;
            case 4:
                str = quality_zise;
                break;
            case 5:
                str = quality_chengse;
                break;
            case 6:
                str = quality_red;
                break;
        }

        return str;
    }

    /// <summary>
    /// Display names for type codes 1 to 10; any other code gives an empty string.
    /// </summary>
    public static string GetItemTypeName(int _type)
    {
        string str = string.Empty;
        switch (_type)
        {
            case 1:
                str = "材料";
                break;
            case 2:
                str = "货币";
                break;
            case 3:
                str = "装备";
                break;
            case 4:
                str = "礼包";
                break;
            case 5:
                str = "宠物";
                break;
            case 6:
                str = "宠物碎片";
                break;
            case 7:
                str = "升阶石";
                break;
            case 8:
                str = "幸运石";
                break;
            case 9:
                str = "宝石碎片";
                break;
            case 10:
                str = "保底符";
                break;
        }

        return str;
    }

    /// <summary>
    /// Position codes 1 to 10, matching the number before '#' in an equipment's function script;
    /// other codes give an empty string.
    /// </summary>
    public static string PosName(int pos)
    {
        string str = string.Empty;
        switch (pos)
        {
            case 1:
                str = "武器";
                break;
            case 2:
                str = "衣服";
                break;
            case 3:
                str = "头盔";
                break;
            case 4:
                str = "副手";
                break;
            case 5:
                str = "项链";
                break;
            case 6:
                str = "靴子";
                break;
            case 7:
                str = "护符";
                break;
            case 8:
                str = "戒指";
                break;
            case 9:
                str = "时装衣服";
                break;
            case 10:
                str = "时装武器";
                break;
        }

        return str;
    }

    /// <summary>
    /// Codes 1 to 11 follow the order used by AddValue and by the value list in an equipment's
    /// function script; these names are also the strings Item.GetMixAttribute switches on.
    /// </summary>
    public static string AbName(int a)
    {
        string str = string.Empty;
        switch (a)
        {
            case 1:
                str = "生命值";
                break;
            case 2:
                str = "法力值";
                break;
            case 3:
                str = "暴击";
                break;
            case 4:
                str = "抗暴";
                break;
            case 5:
                str = "物理攻击";
                break;
            case 6:
                str = "物理防御";
                break;
            case 7:
                str = "法术攻击";
                break;
            case 8:
                str = "法术防御";
                break;
            case 9:
                str = "命中";
                break;
            case 10:
                str = "闪避";
                break;
            case 11:
                str = "速度";
                break;
        }

        return str;
    }

    //计算二次属性
    public static BaseAttribute CalculateAb(BaseAttribute perAb, BaseAttribute endAb)
    {
        // Overwrites each field of endAb with endAb minus perAb and returns endAb, while perAb is
        // only read: perAb.HP 100 and endAb.HP 150 leave endAb.HP at 50.
        endAb.HP = endAb.HP - perAb.HP;
        endAb.MP = endAb.MP - perAb.MP;
        endAb.crit = endAb.crit - perAb.crit;
        endAb.antiknock = endAb.antiknock - perAb.antiknock;
        endAb.physicalAttack = endAb.physicalAttack - perAb.physicalAttack;
        endAb.physicalDefense = endAb.physicalDefense - perAb.physicalDefense;
        endAb.spellAttack = endAb.spellAttack - perAb.spellAttack;
        endAb.spellDefense = endAb.spellDefense - perAb.spellDefense;
        endAb.hit = endAb.hit - perAb.hit;
        endAb.dodge = endAb.dodge - perAb.dodge;
        endAb.speed = endAb.speed - perAb.speed;

        return endAb;
    }

    public static string PosIconName(int pos)
    {
        // Reads the 部位图标 column of the sjfsOpenGemTemplate table keyed by the position number.
        return ConfigDataHelper.GetInstance().GetValue("sjfsOpenGemTemplate", pos.ToString(), "部位图标");
    }

    /// <summary>
    /// Adds _value to the attribute numbered pos in AbName order, so 5 is physicalAttack, and
    /// returns mixAb; a number outside 1 to 11 changes nothing.
    /// </summary>
    public static BaseAttribute AddValue(BaseAttribute mixAb, int pos, float _value)
    {
        switch (pos)
        {
            case 1:
                mixAb.HP += _value;
                break;
            case 2:
                mixAb.MP += _value;
                break;
            case 3:
                mixAb.crit += _value;
                break;
            case 4:
                mixAb.antiknock += _value;
                break;
            case 5:
                mixAb.physicalAttack += _value;
                break;
            case 6:
                mixAb.physicalDefense += _value;
                break;
            case 7:
                mixAb.spellAttack += _value;
                break;
            case 8:
                mixAb.spellDefense += _value;
                break;
            case 9:
                mixAb.hit += _value;
                break;
            case 10:
                mixAb.dodge += _value;
                break;
            case 11:
                mixAb.speed += _value;
                break;
        }

        return mixAb;
    }

    /// <summary>
    /// Wraps s in an NGUI colour tag closed by [-] for qualities 1 to 6, so quality 2 gives
    /// [b5ec9b]name[-]; other qualities return s unchanged.
    /// </summary>
    public static string GetColorName(string s, int quality)
    {
        string colorname = s;

        switch (quality)
        {
            case 1:
                colorname = "[ffedd5]" + colorname + "[-]";
                break;
            case 2:
                colorname = "[b5ec9b]" + colorname + "[-]";
                break;
            case 3:
                colorname = "[8bd5ce]" + colorname + "[-]";
                break;
            case 4:
                colorname = "[e59bf5]" + colorname + "[-]";
                break;
            case 5:
                colorname = "[ffd738]" + colorname + "[-]";
                break;
            case 6:
                colorname = "[ff6882]" + colorname + "[-]";
                break;
        }

        return colorname;
    }

    public static Color GetColorOutline(int quality)
    {
        // new Color() has all four components at 0, which is what a quality outside 1 to 6
        // returns.
        Color color = new Color();
        switch (quality)
        {
            case 1:
                // Each channel is a 0–255 value divided by 255 to fit Unity's 0 to 1 range, with
                // alpha at 1.
                color = new Color(138.0f / 255.0f, 89.0f / 255.0f, 65.0f / 255.0f, 1);
                break;
            case 2:
                color = new Color(60.0f / 255.0f, 106.0f / 255.0f, 67.0f / 255.0f, 1);
                break;
            case 3:
                color = new Color(48.0f / 255.0f, 62.0f / 255.0f, 83.0f / 255.0f, 1);
                break;
            case 4:
                color = new Color(81.0f / 255.0f, 53.0f / 255.0f, 96.0f / 255.0f, 1);
                break;
            case 5:
                color = new Color(138.0f / 255.0f, 89.0f / 255.0f, 65.0f / 255.0f, 1);
                break;
            case 6:
                color = new Color(100.0f / 255.0f, 39.0f / 255.0f, 13.0f / 255.0f, 1);
                break;
        }

        return color;
    }
}
