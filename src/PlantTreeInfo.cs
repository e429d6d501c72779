/*
 * Reads per-tree and per-fertilizer values from the treeTemplate, treeManureTemplate and
 * manureTemplate config tables for the tree whose id is stored in the public id field. Most
 * lookups match a treeManureTemplate row by tree and fertilizer id and parse one column, so id
 * must be set before any call. Returned numbers feed the harvest formulas, growth timers and
 * speed-up prices used by PlantTreeData and the planting panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlantTreeInfo{

    public int id;

    public string treeName {
        get {
            return ConfigDataHelper.GetInstance().GetValue("treeTemplate", id.ToString(), "树苗名称");
        }
    }

    public int GetHarvest(int manureId) {
        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("treeManureTemplate", new string[]{"树苗编号",id.ToString(),"化肥类型",manureId.ToString()});
        int seed = 0;
        string seedTemp = ConfigDataHelper.GetInstance().GetValue(row, "收获");
        // Tree 3 stores its harvest as "itemId,count", so the second value is the count; other
        // trees store a plain number.
        if (id == 3)
        {
            string[] temps = seedTemp.Split(',');
            seed = int.Parse(temps[1]);
        }
        else {
            seed = int.Parse(seedTemp);
        }
        return seed;
    }

    public long GetTime(int manureId) {
        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("treeManureTemplate", new string[] { "树苗编号", id.ToString(),"化肥类型",manureId.ToString() });
        // The config value is in minutes and is multiplied by 60000 to return milliseconds, e.g.
        // 30 becomes 1,800,000.
        return long.Parse(ConfigDataHelper.GetInstance().GetValue(row, "所需时间"))*1000*60;
    }

    public long GetAccelerateJewel(int manureId) {
        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("treeManureTemplate", new string[] { "树苗编号", id.ToString(), "化肥类型", manureId.ToString() });
        return long.Parse(ConfigDataHelper.GetInstance().GetValue(row, "加速钻石换算"));
    }

    public int GetManureItem(int type) {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("manureTemplate", type.ToString(), "道具ID"));
    }

    /// <summary>
    /// Collects the 道具ID column of every manureTemplate row in table order.
    /// </summary>
    public List<int> GetManureType() {
        List<int> ids = new List<int>();
        List<RowData> rows = ConfigDataHelper.GetInstance().GetTable("manureTemplate").rowList;
        for (int i = 0; i < rows.Count; i++)
        {
            ids.Add(int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "道具ID")));
        }
        return ids;
    }

    public string GetManureDesc(int type) {
        return ConfigDataHelper.GetInstance().GetValue("manureTemplate", type.ToString(), "描述");
    }

    public string GetIcon() {
        return ConfigDataHelper.GetInstance().GetValue("treeTemplate", id.ToString(), "图标");
    }

    public string GetDesc() {
        return ConfigDataHelper.GetInstance().GetValue("treeTemplate", id.ToString(), "描述");
    }

    public string GetHarvestIcon() {
        string icon = string.Empty;
        // Trees 1, 2 and 4 use fixed sprite names; tree 3 uses the icon of the item named first in
        // its harvest column; any other id gives an empty string.
        switch (id)
        {
            case 1://鱼心树
                icon = "qianbi";
                break;
            case 2://不爽桶
                icon = "xianyu";
                break;
            case 3://聚宝盆
                // Matches on tree id alone, without a fertilizer id.
                RowData rowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("treeManureTemplate", new string[] { "树苗编号", id.ToString() });
                string thisHave = ConfigDataHelper.GetInstance().GetValue(rowData, "收获");
                string[] valus = thisHave.Split(',');
                Item item = new Item(int.Parse(valus[0]));
                icon = item.Icon;
                break;
            case 4://恐龙蛋
                icon = "kelongguo";
                break;
        }
        return icon;
    }
}
