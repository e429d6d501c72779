/*
 * Client-side view of one inventory item: a server ItemData record plus template fields read from
 * the itemTemplate config table by templateId. Equipment stats come from two sources: the main
 * attribute, parsed out of the template's function script, and the random extra attributes,
 * wrapped from equipRandomAbMsg. GetMixAttribute folds both into a caller's totals. Parsed and
 * derived values are cached in private fields that use 0 or an empty string to mean not yet
 * computed, while the template properties query the config table again on every read.
 * ItemOutputInfo describes where an item can be obtained and whether that source is unlocked.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages;
using ItemMessage = com.talneria.game.logic.messages.ItemMessage;
using UnityEngine;

public class Item//物品信息（仓库信息）
{
    /// <summary>
    /// Lazy caches: an empty string means not yet computed, so a value that really is empty is
    /// rebuilt on every read.
    /// </summary>
    private string mainPosString = string.Empty;
    private string mainAbString = string.Empty;
    private string extraAbString = string.Empty;
    private string extraAb = string.Empty;

    /// <summary>
    /// The parameterless constructor leaves this null, so any property that reads it would then
    /// throw NullReferenceException.
    /// </summary>
    public ItemMessage.ItemData itemData;

    ///二次属性
    private BaseAttribute abMsg;

    //物品基本评分，与强化无关
    private float baseScore;

    /// <summary>
    /// Caches for the main-attribute numbers, where 0 means not yet parsed; GetMainAttribute fills
    /// all of them at once.
    /// </summary>
    private int mainPosInt;
    private int mainAbInt;
    private int mainAb;

    #region 函数
    public Item()
    { }

    public Item(ItemMessage.ItemData item)
    {
        this.itemData = new ItemMessage.ItemData();
        this.itemData = item;
    }

    /// <summary>
    /// Builds a record with only templateId set, which is enough for template lookups such as Name,
    /// Icon or Quality; id and count keep their defaults.
    /// </summary>
    public Item(int templateId)
    {
        ItemMessage.ItemData data = new ItemMessage.ItemData();
        data.templateId = templateId;
        this.itemData = data;
    }

    public BaseAttribute AbMsg
    {
        get
        {
            // Created on first access from itemData.equipRandomAbMsg and kept; later reads return
            // this same instance even if itemData is reassigned.
            if (abMsg == null)
            {
                abMsg = new BaseAttribute(this.itemData.equipRandomAbMsg);
            }
            return abMsg;
        }
    }

    /// <summary>
    /// Adds every extra attribute and then the main attribute to mixAb and returns it. The main
    /// attribute is routed by matching MainAbString against the names ItemConst.AbName produces: a
    /// main attribute of 物理攻击 with MainAb 120 adds 120 to physicalAttack. A name outside the eleven
    /// cases adds nothing.
    /// </summary>
    public BaseAttribute GetMixAttribute(BaseAttribute mixAb)
    {
        mixAb.HP += ExtraHp;
        mixAb.MP += ExtraMp;
        mixAb.crit += ExtraCrit;
        mixAb.antiknock += ExtraAntiknock;
        mixAb.physicalAttack += ExtraPhysicalAttack;
        mixAb.physicalDefense += ExtraPhysicalDefense;
        mixAb.spellAttack += ExtraSpellAttack;
        mixAb.spellDefense += ExtraSpellDefense;
        mixAb.hit += ExtraHit;
        mixAb.dodge += ExtraDodge;
        mixAb.speed += ExtraSpeed;

        // Reading MainAbString or MainAb may parse FunTypeScript on first use through
        // GetMainAttribute.
        switch (MainAbString)
        {
            case "生命值":
                mixAb.HP += MainAb;
                break;
            case "法力值":
                mixAb.MP += MainAb;
                break;
            case "暴击":
                mixAb.crit += MainAb;
                break;
            case "抗暴":
                mixAb.antiknock += MainAb;
                break;
            case "物理攻击":
                mixAb.physicalAttack += MainAb;
                break;
            case "物理防御":
                mixAb.physicalDefense += MainAb;
                break;
            case "法术攻击":
                mixAb.spellAttack += MainAb;
                break;
            case "法术防御":
                mixAb.spellDefense += MainAb;
                break;
            case "命中":
                mixAb.hit += MainAb;
                break;
            case "闪避":
                mixAb.dodge += MainAb;
                break;
            case "速度":
                mixAb.speed += MainAb;
                break;
        }

        return mixAb;
    }

    public float BaseScore
    {
        get
        {
            // An item whose score really is 0 is recomputed through BattleFormula.GetEquipAtkFast
            // on every read.
            if (baseScore == 0)
            {
                baseScore = BattleFormula.GetEquipAtkFast(this, true);
            }
            return baseScore;
        }
    }

    #region 主属性

    public int PosInt
    {
        get
        {
            // The first read of any main-attribute getter calls GetMainAttribute, which also
            // stores all five values through the setters, so one parse fills every cache.
            if (mainPosInt == 0)
            {
                mainPosInt = int.Parse(GetMainAttribute(MainAbType.PosInt));
            }
            return mainPosInt;
        }
        set
        {
            mainPosInt = value;
        }
    }

    public string MainPosString
    {
        get
        {
            if (mainPosString == string.Empty)
            {
                mainPosString = GetMainAttribute(MainAbType.PosString);
            }
            return mainPosString;
        }
        set { mainPosString = value; }
    }

    public int MainAbInt
    {
        get
        {
            if (mainAbInt == 0)
            {
                mainAbInt = int.Parse(GetMainAttribute(MainAbType.AbInt));
            }
            return mainAbInt;
        }
        set
        {
            mainAbInt = value;
        }
    }

    public string MainAbString
    {
        get
        {
            if (mainAbString == string.Empty)
            {
                mainAbString = GetMainAttribute(MainAbType.AbString);
            }

            return mainAbString;
        }
        set { mainAbString = value; }
    }

    public int MainAb
    {
        get
        {
            if (mainAb == 0)
            {
                mainAb = int.Parse(GetMainAttribute(MainAbType.Ab));
            }
            return mainAb;
        }
        set
        {
            mainAb = value;
        }
    }

    /// <summary>
    /// Parses FunTypeScript, laid out as position#v1,v2,...,vN. The number before '#' is the
    /// equipment position. The first non-zero value in the list is the main attribute, and its
    /// 1-based index gives the attribute type. For example, 1#0,0,0,0,120 gives position 1 (PosName
    /// 武器), type 5 (AbName 物理攻击) and value 120. All five results are written to the cached
    /// properties, then the one named by _type is returned as a string.
    /// </summary>
    public string GetMainAttribute(MainAbType _type)
    {
        // A script without '#' has no parStrings[1] and throws IndexOutOfRangeException.
        string[] parStrings = this.FunTypeScript.Split('#');
        string[] abString = parStrings[1].Split(',');
        int mainType = 0;
        string mainStrInt = string.Empty;
        // Stops at the first non-zero entry. If every entry is 0, mainType stays 0 and mainStrInt
        // stays empty, so the int.Parse for MainAb below throws FormatException.
        for (int i = 0; i < abString.Length; i++)
        {
            if (int.Parse(abString[i]) != 0)
            {
                mainType = i + 1;
                mainStrInt = abString[i];

                break;
            }
        }

        // Setting through the properties fills every cache, so later reads of any main-attribute
        // getter skip this parse.
        this.PosInt = int.Parse(parStrings[0]);
        this.MainPosString = ItemConst.PosName(int.Parse(parStrings[0]));
        this.MainAbInt = mainType;
        this.MainAbString = ItemConst.AbName(mainType);
        this.MainAb = int.Parse(mainStrInt);

        string str = string.Empty;
        switch (_type)
        {
            case MainAbType.PosInt:
                str = parStrings[0];//位置
                break;
            case MainAbType.PosString:
                str = ItemConst.PosName(int.Parse(parStrings[0]));//位置
                break;
            case MainAbType.AbInt:
                str = mainType.ToString();//属性
                break;
            case MainAbType.AbString:
                str = ItemConst.AbName(mainType);//属性
                break;
            case MainAbType.Ab:
                str = mainStrInt;//成长
                break;
        }

        return str;
    }

    public string GetMainAbForShow()
    {
        // Mathf.Ceil of a whole number gives a float with no fraction, so the text reads, for
        // example, 物理攻击：120.
        return MainAbString + "：" + Mathf.Ceil(MainAb);
    }
    #endregion

    #region 副属性求和
    /// <summary>
    /// Each Extra property forwards one field of AbMsg, which is created on first use.
    /// </summary>
    public float ExtraHp
    {
        get { return AbMsg.HP; }
    }
    public float ExtraMp
    {
        get { return AbMsg.MP; }
    }
    public float ExtraCrit
    {
        get { return AbMsg.crit; }
    }
    public float ExtraAntiknock
    {
        get { return AbMsg.antiknock; }
    }
    public float ExtraPhysicalAttack
    {
        get { return AbMsg.physicalAttack; }
    }
    public float ExtraPhysicalDefense
    {
        get { return AbMsg.physicalDefense; }
    }
    public float ExtraSpellAttack
    {
        get { return AbMsg.spellAttack; }
    }
    public float ExtraSpellDefense
    {
        get { return AbMsg.spellDefense; }
    }
    public float ExtraHit
    {
        get { return AbMsg.hit; }
    }
    public float ExtraDodge
    {
        get { return AbMsg.dodge; }
    }
    public float ExtraSpeed
    {
        get { return AbMsg.speed; }
    }

    //物品副属性显示
    public string ExtraAbString
    {
        get
        {
            // Built once into the field: each positive attribute adds its name, a colon and its
            // value, followed by a comma, and the last comma is then cut off. HP 50 and crit 3
            // give 生命值：50,暴击：3. Zero and negative values are left out, and if none are positive
            // the string stays empty and is rebuilt on every read.
            if (extraAbString == string.Empty)
            {
                if (AbMsg != null)
                {
                    string str = string.Empty;

                    if (AbMsg.HP > 0)
                    {
                        str = "生命值：" + AbMsg.HP + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.MP > 0)
                    {
                        str = "法力值：" + AbMsg.MP + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.crit > 0)
                    {
                        str = "暴击：" + AbMsg.crit + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.antiknock > 0)
                    {
                        str = "抗暴：" + AbMsg.antiknock + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.physicalAttack > 0)
                    {
                        str = "物理攻击：" + AbMsg.physicalAttack + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.physicalDefense > 0)
                    {
                        str = "物理防御：" + AbMsg.physicalDefense + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.spellAttack > 0)
                    {
                        str = "法术攻击：" + AbMsg.spellAttack + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.spellDefense > 0)
                    {
                        str = "法术防御：" + AbMsg.spellDefense + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.hit > 0)
                    {
                        str = "命中：" + AbMsg.hit + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.dodge > 0)
                    {
                        str = "闪避：" + AbMsg.dodge + ",";
                        extraAbString += str;
                    }
                    if (AbMsg.speed > 0)
                    {
                        str = "速度：" + AbMsg.speed + ",";
                        extraAbString += str;
                    }
                }

                if (extraAbString.Length > 0)
                {
                    extraAbString = extraAbString.Substring(0, extraAbString.Length - 1);
                }
            }

            return extraAbString;
        }
    }

    //物品属性
    public string ExtraAb
    {
        get
        {
            // A non-empty assigned text overrides the generated one; an empty value falls back to
            // ExtraAbString.
            if (extraAb == string.Empty)
            {
                extraAb = ExtraAbString;
            }
            return extraAb;
        }
        set
        {
            extraAb = value;
        }
    }
    /// <summary>
    /// Lays ExtraAb out as entries each followed by three spaces. abCount is raised before the
    /// check, so a line break goes before the 3rd, 6th, 9th entry: a,b,c,d becomes a and b, a line
    /// break, then c and d.
    /// </summary>
    public string ExtraAbShow()
    {
        string str = string.Empty;

        int abCount = 0;

        if (ExtraAb == string.Empty)
            return str;


        string[] abs = ExtraAb.Split(',');

        for (int i = 0; i < abs.Length; i++)
        {
            abCount++;

            if (abCount % 3 == 0)
            {
                str += "\n";
            }


            str += abs[i] + "   ";
        }

        return str;
    }
    #endregion

    public bool IsChips()
    {
        // 6 is the value of ItemConst.itemType_chip.
        return Type == 6;
    }
    #endregion

    #region ItemData
    public string Id
    {
        get { return this.itemData.id; }
    }

    public int TemplateId
    {
        get { return this.itemData.templateId; }
    }

    public int Count
    {
        get { return this.itemData.count; }
        // Writes straight into itemData, so the server record held by this item changes too.
        set { this.itemData.count = value; }
    }

    public int ItemSetType
    {
        get { return this.itemData.itemSetType; }
    }
    #endregion

    #region Excel
    /// <summary>
    /// Sets the quality-coloured name plus extra, then outlines the label in the matching quality
    /// colour from NameOutline.
    /// </summary>
    public void SetNameColor(UILabel label, string extra = "")
    {
        label.text = this.Name + extra;

        label.effectStyle = UILabel.Effect.Outline;
        label.effectColor = this.NameOutline;
    }

    public string Name
    {
        get
        {
            // Like every template property in this region, this reads the itemTemplate row for
            // templateId on each call without caching. The numeric properties use int.Parse or
            // long.Parse and throw on a cell that is not a number.
            string name = ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "名称");
            // GetColorName wraps the name in an NGUI colour tag for qualities 1 to 6.
            return ItemConst.GetColorName(name, this.Quality);
        }
    }

    public string NameNoColor
    {
        get
        {
            return ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "名称");
        }
    }


    public Color NameOutline
    {
        get
        {
            return ItemConst.GetColorOutline(this.Quality);
        }
    }

    public string Desc
    {
        get { return ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "描述"); }
    }

    public string Icon
    {
        get { return ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "图标"); }
    }

    public int Type
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "道具类型")); }
    }

    public int PageType
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "分页类型")); }
    }

    public int Quality
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "品质")); }
    }

    public string Occupation
    {
        get { return ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "职业"); }
    }
    public int Lv
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "等级")); }
    }

    public long MoneyJewel
    {
        get { return long.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "钻石价格")); }
    }

    public long MoneyGold
    {
        get { return long.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "金币价格")); }
    }

    public long SellMoneyGold
    {
        get { return long.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "出售金币")); }
    }

    public bool Use
    {
        get
        {
            string use = ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "是否可以主动使用");
            // Only the exact text false disables use; any other text counts as usable.
            if (use == "false")
            { return false; }

            return true;
        }
    }

    public int FunType
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "功能类型")); }
    }

    public string FunTypeScript
    {
        get { return ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "功能类型脚本"); }
    }

    //物品产出信息（由于每一个物品可能有多个产出地，读取数据部分对数据进行处理后得到如下类型）
    public List<ItemOutputInfo> OutputInfo
    {
        get
        {
            // Parses the 物品产出信息 cell, a comma-separated list where each entry is either a bare
            // type number or type:ids, with the ids joined by '#'. For example, 1:101#102,3 yields
            // two entries: type 1 with crossIds 101 and 102, and type 3 with crossIds null.
            List<ItemOutputInfo> itemScoures = new List<ItemOutputInfo>();

            string outputString = ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemData.templateId.ToString(), "物品产出信息");
            List<int> intOutput = new List<int>();
            // A single entry containing ':' also takes this branch, since only the presence of ','
            // or ':' is tested; a cell with neither is read as one bare type.
            if (outputString.IndexOf(",") >= 0 || outputString.IndexOf(":") >= 0)
            {
                string[] outputStr = outputString.Split(',');

                for (int i = 0; i < outputStr.Length; i++)
                {
                    ItemOutputInfo outputInfo = new ItemOutputInfo();
                    if (outputStr[i].IndexOf(":") >= 0)
                    {
                        string[] str = outputStr[i].Split(':');
                        outputInfo.type = (ItemOutputType)int.Parse(str[0]);
                        outputInfo.crossIds = new List<int>();
                        if (str[1].IndexOf("#") >= 0)
                        {
                            string[] crossIds = str[1].Split('#');
                            for (int j = 0; j < crossIds.Length; j++)
                            {
                                outputInfo.crossIds.Add(int.Parse(crossIds[j]));
                            }
                        }
                        else
                        {
                            outputInfo.crossIds.Add(int.Parse(str[1]));
                        }
                        
                        
                    }
                    else
                    {
                        outputInfo.type = (ItemOutputType)int.Parse(outputStr[i]);
                        outputInfo.crossIds = null;
                    }
                    itemScoures.Add(outputInfo);
                }
            }
            else
            {
                ItemOutputInfo outputInfo = new ItemOutputInfo();
                outputInfo.type = (ItemOutputType)int.Parse(outputString);
                outputInfo.crossIds = null;
                itemScoures.Add(outputInfo);
            }

            return itemScoures;
        }
    }
    #endregion
}

/// <summary>
/// Value type for one place an item comes from: the source type and, when the entry listed ids,
/// those ids; otherwise crossIds is null.
/// </summary>
public struct ItemOutputInfo
{
    public ItemOutputType type;
    public List<int> crossIds;

    public bool IsOpen()
    {
        // Cross sources depend on the player's passCrossId. BlackMarket and Summon depend on
        // GotoUitl.checkUICondition with their unlock type. PKStore is always open, and None and
        // unlisted types are closed.
        switch (this.type)
        {
            case ItemOutputType.None:
                return false;
            case ItemOutputType.Cross:
                // Traced through GetNowMaxCrossId, this is true exactly when the first listed id
                // is below passCrossId: ids 5,3,8 with passCrossId 7 return 5, so the source is
                // open; ids 9,3 return 9, so it stays closed.
                if(GetNowMaxCrossId()<GlobalDataManager.chapterData.passCrossId)
                {
                    return true;
                }
                
                return false;
            case ItemOutputType.PKStore:
                return true;
            case ItemOutputType.BlackMarket:
                if (GotoUitl.checkUICondition((int)OpenType.CangBaoGe, false))
                {
                    return true;
                }

                return false;
            case ItemOutputType.Summon:
                if (GotoUitl.checkUICondition((int)OpenType.ZhaoHuan, false))
                {
                    return true;
                }

                return false;
            default:
                return false;
        }
    }


    public int GetNowMaxCrossId()
    {
        // Starts from the first id and moves up to any larger id still below passCrossId; crossIds
        // needs at least one element, and a null list throws.
        int maxid = crossIds[0];
        for(int i=0;i<crossIds.Count;i++)
        {
            if (crossIds[i] < GlobalDataManager.chapterData.passCrossId && maxid < crossIds[i])
            {
                maxid = crossIds[i];
            }
        }

        return maxid;
    }
}

//用于打造界面，根据位置获取对应属性
public class EquipAttribute
{
    public int pos;
    public string posName;
    public string mainName;
    public int mainAtb;
    public Dictionary<string, float> extraAtb;//副属性的名称与数值，抗暴特殊

    /// <summary>
    /// Starts from position 0, empty names and an empty dictionary, so callers can add to extraAtb
    /// without a null check.
    /// </summary>
    public EquipAttribute()
    {
        pos = 0;
        posName = string.Empty;
        mainAtb = 0;
        mainName = string.Empty;
        extraAtb = new Dictionary<string, float>();
    }
}
