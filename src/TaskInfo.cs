/*
 * Holds one task's template id, state and progress counters as copied from a server message, and
 * derives its display text from the missionTemplate config table. Each derived property looks up
 * its column afresh on every read, keyed by templateId. progress picks the counter matching the
 * template's function type and pairs it with a target taken from the template's function script.
 * The result is a "current/target" string that the task rows can show.
 */
using UnityEngine;

public class TaskInfo 
{
    /// <summary>
    /// This is the key for every config lookup below, and TaskData matches list entries by it.
    /// </summary>
    public int templateId { get; set; }

    /// <summary>
    /// 任务状态 1未完成 2可领取 3已完成
    /// </summary>
    public int stateType { get; set; }

    public int roleNowLv { get; set; }

    /**已挑战的战队战力*/
    public long roleBattleNum { get; set; }
    /**灵石达成度*/
    public long money { get; set; }
    /**宠物数量达成度*/
    public int petNum { get; set; }
    /**是否完成战队50阶转职*/
    public bool doneChenkPoint { get; set; }
    /**转职次数*/
    public int changeJobCount { get; set; }
    /**穿上一套完整武器装备的达成度*/
    public int equipWearNum { get; set; }
    /**是否签到满月*/
    public bool signMonth { get; set; }

    /**扫荡会员副本的次数*/
    public int sweepCount { get; set; }
    /**赠送活力的次数*/
    public int giveCount { get; set; }
    /**快速战斗会员副本的次数*/
    public int quickBattleCount { get; set; }

    /**闭关宠物等级差达成度*/
    public int petLvSpan { get; set; }
    /**宠物升星达成度*/
    public int UpStarCount { get; set; }
    /**圣戒之源努力值强化达成度*/
    public int sqzyStrengthenCount { get; set; }
    /**战魂圣殿努力值提升达成度*/
    public int zfsjUpRankCount { get; set; }
    /**升级宝石消耗灵石的达成度*/
    public int sjfsGemUseCount { get; set; }
    /**圣戒之源升级位置数的达成度*/
    public int sqzyLvPositionNum { get; set; }
    /**战魂圣殿升级位置数的达成度*/
    public int zfsjLvPositionNum { get; set; }
    /**升级宝石孔位的达成度*/
    public int sjfsOpenNum { get; set; }
    /**宝石升级的次数的达成度*/
    public int sjfsLvGemNum { get; set; }
    /**装备合成达成度*/
    public int makeEquipCount { get; set; }
    /**装备熔炼达成度*/
    public int smeltEquipCount { get; set; }

    /**竞技场挑战次数*/
    public int competitiveBattleCount { get; set; }
    /**宝玉召唤次数*/
    public int jewelCallCount { get; set; }
    /// <summary>
    /// 是否完成宝玉试炼
    /// </summary>
    public bool jewelCallShiLianCount { get; set; }
    /**黑市刷新的次数*/
    public int blackMarketRefurbishCount { get; set; }
    /**黑市购买次数*/
    public int blackMarketBuyCount { get; set; }
    /**福利野猪副本最高输出*/
    public int competitiveMaxRanking { get; set; }



    /// <summary>
    /// This is read from the table on every access; nothing is cached.
    /// </summary>
    public string title
    {
        get {
            return ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "名字");
        }
    }

    public string desc
    {
        get {
            return ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "描述");
        }
    }

    public string icon
    {
        get {
            return ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "图标");
        }
    }

    public string activeNum
    {
        get
        {
            return ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "活跃度");
        }
    }
    public int skipId
    {
        get
        {
            int id=0;
            // TryParse leaves id at 0 when the column is empty or not numeric, so 0 means no jump
            // target.
            int.TryParse(ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "跳转Id"),out id);
            return id;
        }
    }

    public string rewardId
    {
        get
        {
            return ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "奖励ID");
        }
    }


    /// <summary>
    /// The target comes from the function script column. Some types use the whole script, and
    /// others take field 0 or field 1 after splitting on commas.
    /// </summary>
    public string progress
    {
        get
        {
            string progress=string.Empty;

            // If the function type is not an integer, int.Parse throws.
            int funType = int.Parse(ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "功能类型"));
            string funScript = ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "功能脚本");

            switch (funType)
            {
                case 1:
                    progress = roleNowLv + "/" + funScript;
                    break;
                case 2:
                    progress = roleBattleNum + "/" + funScript;
                    break;
                case 3:
                    // Field 1 is parsed as a float, and both the amount and the target go through
                    // StringUtil.FitNumber for display.
                    string num3 = funScript.Split(',')[1];
                    progress = StringUtil.FitNumber(money) + "/" + StringUtil.FitNumber(float.Parse(num3));
                    break;
                case 4:
                    // With the script "3,10" and petNum 4, this gives "4/10".
                    string num4 = funScript.Split(',')[1];
                    progress = petNum + "/" + num4;
                    break;
                case 5:
                    // Yes/no goals are shown as 1/1 when done and 0/1 otherwise.
                    progress=(doneChenkPoint ? "1" : "0")+"/1";
                    break;
                case 6:
                    progress = changeJobCount+"/"+funScript;
                    break;
                case 7:
                    string num7 = funScript.Split(',')[0];
                    progress = equipWearNum + "/" + num7;
                    break;
                case 8:
                    progress =(signMonth ? "1" : "0")+ "/1";
                    break;
                case 9:
                    string num9 = funScript.Split(',')[0];
                    progress = sweepCount + "/" + num9;
                    break;
                case 10:
                    string num10 = funScript.Split(',')[0];
                    progress = giveCount + "/" + num10;
                    break;
                case 11:
                    string num11 = funScript.Split(',')[0];
                    progress = quickBattleCount + "/" + num11;
                    break;
                case 12:
                   
                    progress = petLvSpan + "/" + funScript;
                    break;
                case 13:
                    progress = UpStarCount + "/" + funScript;
                    break;
                case 14:
                    string num14 = funScript.Split(',')[0];
                    progress = sqzyStrengthenCount + "/" + num14;
                    break;
                case 15:
                    string num15 = funScript.Split(',')[0];
                    progress = zfsjUpRankCount + "/" + num15;
                    break;
                case 16:
                    string num16 = funScript.Split(',')[0];
                    progress = sjfsGemUseCount + "/" + num16;
                    break;
                case 17:
                    string num17 = funScript.Split(',')[1];
                    progress = sqzyLvPositionNum + "/" + num17;
                    break;
                case 18:
                    string num18 = funScript.Split(',')[1];
                    progress = zfsjLvPositionNum + "/" + num18;
                    break;
                case 19:
                    progress = sjfsOpenNum + "/" + funScript;
                    break;
                case 20:
                    string num20 = funScript.Split(',')[1];
                    progress = sjfsLvGemNum + "/" + num20;
                    break;
                case 21:
                    string num21 = funScript.Split(',')[0];
                    progress = makeEquipCount + "/" + num21;
                    break;
                case 22:
                    string num22 = funScript.Split(',')[0];
                    progress = smeltEquipCount + "/" + num22;
                    break;
                case 23:
                    string num23 = funScript.Split(',')[0];
                    progress = competitiveBattleCount + "/" + num23;
                    break;
                case 24:
                    string num24 = funScript.Split(',')[0];
                    progress = jewelCallCount + "/" + num24;
                    break;
                case 25:
                    progress = (jewelCallShiLianCount ? "1" : "0") + "/1";
                    break;
                case 26:
                    string num26 = funScript.Split(',')[0];
                    progress = blackMarketRefurbishCount + "/" + num26;
                    break;
                case 27:
                    string num27 = funScript.Split(',')[0];
                    progress = blackMarketBuyCount + "/" + num27;
                    break;
                case 28:
                    progress = competitiveMaxRanking +"/"+ funScript;
                    break;
            }
            // A function type with no case returns an empty string.
            return progress;
        }
    }


}
