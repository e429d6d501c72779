/*
 * Reads one sign-in day's settings from the weekly template, keyed by the day number held in day:
 * name, icon, reward drops, tab ids and reward preview text. Every property and method looks the
 * row up again on each call and caches nothing, so changing day changes all later results. GetItem
 * is static and reads a separate shop template for a given day.
 */
using System.Collections.Generic;
using System;

public class WeekSignInfo
{
    public WeekSignInfo()
    {
    }
    /// <summary>
    /// All reads below depend on day matching a configured day value.
    /// </summary>
    public WeekSignInfo(int day)
    {
        this.day = day;
    }
    public int day { get; set; }
    public string name
    {
        get
        {
            RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("weekTemplate", "天数", day.ToString());
            string name = ConfigDataHelper.GetInstance().GetValue(rd, "名称");
            return name;
        }
    }
    public List<CDropInfo> reward
    {
        get
        {
            RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("weekTemplate", "天数", day.ToString());
            string dropId = ConfigDataHelper.GetInstance().GetValue(rd, "奖励");
            // The drop id from the row is expanded into reward entries; the 1 is passed through to
            // DropOutData unchanged.
            List<CDropInfo> reward = DropOutData.getByDropId(dropId, 1);
            return reward;
        }
    }
    public string iconName
    {
        get
        {
            RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("weekTemplate", "天数", day.ToString());
            string iconName = ConfigDataHelper.GetInstance().GetValue(rd, "图标");
            return iconName;
        }
    }
    /// <summary>
    /// Returns the tab ids as strings in configured order. Callers int.Parse each entry, so every
    /// entry must be numeric.
    /// </summary>
    public string[] GetPageID()
    {
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("weekTemplate", "天数", day.ToString());
        string[] pageId = ConfigDataHelper.GetInstance().GetValue(rd, "对应的分页id").Split(',');
        return pageId;
    }
    /// <summary>
    /// The reward description is used as the key, so Dictionary.Add throws if two preview ids share
    /// a description.
    /// </summary>
    public Dictionary<string, string> GetRewardInfo()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("weekTemplate", "天数", day.ToString());
        string[] ids = ConfigDataHelper.GetInstance().GetValue(rd, "奖励信息预览").Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            dic.Add(ConfigDataHelper.GetInstance().GetValue("weekSignRewardTemplate", ids[i], "奖励描述"), ConfigDataHelper.GetInstance().GetValue("weekSignRewardTemplate", ids[i], "奖励信息"));
        }
        return dic;
    }
    /// <summary>
    /// The item id, count and unit price must all be numeric, or int.Parse throws.
    /// </summary>
    public static SaleItem GetItem(int day)
    {
        SaleItem item = new SaleItem();
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("weekSignShopTemplate", "天数", day.ToString());
        item.item = new Item(int.Parse(ConfigDataHelper.GetInstance().GetValue(rd, "道具id")));
        item.num = int.Parse(ConfigDataHelper.GetInstance().GetValue(rd, "道具数量"));
        item.price = int.Parse(ConfigDataHelper.GetInstance().GetValue(rd, "价格"));
        return item;
    }
}
