/*
 * Keeps the player's bag items and equipment slots as client-side state, rebuilt in full by
 * UpdateData and then changed in place by incremental server updates. SmUpdateItem applies
 * additions, changes and removals in that order. It routes each item by its set type into allItems
 * or onto an equipment grid, then posts refresh events. Bag additions can trigger a quick-equip
 * check that posts a "FastEquip" event when a new piece outscores what is worn. Query methods
 * filter allItems and sort with SortForItem, while gem, enhancement and capacity helpers combine
 * equipGrids with config table lookups. UpdateData must run first, since the other methods read
 * allItems and equipGrids without creating them.
 */
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ItemMessage;
using System;


/// <summary>
/// 玩家背包数据
/// </summary>
public class PackData
{

    //当前背包格子数
    public int capacity;
    //背包扩充次数
    public int buyCapacityCount;
    //精炼度
    public int smelt;
    public int atkCache;
    //背包所有物品
    public List<Item> allItems;
    //装备格子数据
    public List<EquipItem> equipGrids;
    /// <summary>
    /// Set from the bag snapshot in UpdateData and replaced as a whole by SmUpdateMakeShowData.
    /// </summary>
    public List<MakeShowDataMsg> makeShowDataMsg;
    //用来记录桌面选中的背包物品或者装备
    public Item selectItem;
    //装备属性不一致时，用来高亮显示
    public string selectGridName;
    public int zfMaxLv = 12;
    /// <summary>
    /// Returned by GemMaxLv for every gem id; defaults to 12.
    /// </summary>
    public int gemMaxLv = 12;
    /// <summary> ↓↓↓↓↓↓↓↓↓↓↓数据↓↓↓↓↓↓↓↓↓↓↓ </summary>
    /// <param name="itemSetPackData"></param>
    public void UpdateData(ItemModuleData itemSetPackData)
    {
        // Each call discards the previous bag list and rebuilds it from the snapshot. Set type 1
        // fills the bag fields and items, set type 2 rebuilds the equipment grids, and other set
        // types are skipped. equipGrids keeps its old contents when the snapshot has no type 2
        // entry.
        allItems = new List<Item>();
        foreach (ItemSetPackData data in itemSetPackData.itemSetPackData)
        {
            switch (data.type)
            {
                //背包
                case 1:
                    // If a snapshot held more than one type 1 set, these fields would end with the
                    // last set's values while items from all of them accumulate in allItems.
                    this.capacity = data.roleBackpackItemSetData.capacity;
                    this.buyCapacityCount = data.roleBackpackItemSetData.buyCapacityCount;
                    this.smelt = data.roleBackpackItemSetData.smelt;
                    this.makeShowDataMsg = data.roleBackpackItemSetData.makeShowDataMsg;
                    foreach (ItemData item in data.roleBackpackItemSetData.itemData)
                    {
                        Item bag = new Item(item);
                        allItems.Add(bag);
                    }
                    break;
                //装备
                case 2:
                    equipGrids = new List<EquipItem>();
                    foreach (EquipmentGridData item in data.roleEquipmentItemSetData.equipmentGridData)
                    {
                        EquipItem equip = new EquipItem(item);
                        equipGrids.Add(equip);
                    }
                    break;
               
            }
        }
    }
    /// <summary>
    /// Applies one server delta: additions first, then updates, then removals, so a bag item added
    /// and removed in the same message ends up absent. The refresh and red point events fire once,
    /// after all three lists are applied.
    /// </summary>
    public void SmUpdateItem(SmItemStateUpdate smItemStateUpdate)
    {

        if (smItemStateUpdate == null)
        {
            Debug.Log("道具刷新消息为空");
            return;
        }

        AddItem(smItemStateUpdate.addItemData);
        UpdateItem(smItemStateUpdate.updateItemData);
        RemoveItem(smItemStateUpdate.removeItemId);

        ShowRedPoint();
    }

    /// <summary>
    /// Posts "UpdatePack" with no payload, then asks FennovoRedPoint to recheck the pack, role and
    /// Ss indicators.
    /// </summary>
    void ShowRedPoint()
    {
        MessageCenter.GetInstance().PostEvent("UpdatePack", null);
        //装备红点检测
        FennovoRedPoint.PostPackPoint();
        FennovoRedPoint.PostRolePoint();

        FennovoRedPoint.PostSsPoint();
    }

    //更新精炼图纸消息
    public void SmUpdateMakeShowData(SmMakeShowdataNotify msgs)
    {
        // Replaces the whole list rather than merging, so entries missing from the notification
        // are dropped.
        this.makeShowDataMsg = msgs.makeShowDataMsg;
    }

    public List<MakeShowDataMsg> GetMakeShowDataMsg()
    {
        return this.makeShowDataMsg;
    }

    #region 背包接口

    //通过物品模板id得到背包里面的的物品数量
    public int GetPackItemCount(int templateId)
    {
        // Sums Count across every stack with this template id, so stacks of 20 and 5 give 25; no
        // match gives 0.
        int num = 0;
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i].TemplateId == templateId)
                num += allItems[i].Count;
        }
        return num;
    }

    //通过物品模板id得到背包里面的的物品
    public Item GetPackItemByTemplateID(int templateId)
    {
        // The loop does not stop at a match, so the last matching item in list order is returned,
        // or null when none matches.
        Item item = null;
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i].TemplateId == templateId)
                item = allItems[i];
        }
        return item;
    }

    /// <summary>
    /// 更新背包容量
    /// </summary>
    /// <param name="_capacity">当前背包可容纳栅格数</param>
    /// <param name="_buyCapacityCount">背包扩容次数</param>
    public void UpdatePackCount(int _capacity, int _buyCapacityCount)
    {
        this.capacity = _capacity;
        this.buyCapacityCount = _buyCapacityCount;
    }

    //增加道具
    void AddItem(List<ItemData> addItems)
    {
        // Each raw entry is wrapped in a new Item before routing.
        for (int i = 0; i < addItems.Count; i++)
        {
            Item item = new Item(addItems[i]);
            AddItem(item);
        }
    }
    //加道具
    void AddItem(Item addItem)
    {
        // The set type decides where the item goes: 1 appends it to the bag and runs the
        // quick-equip check, 2 overwrites the itemData of the first grid at the item's position,
        // and any other value is ignored.
        switch (addItem.ItemSetType)
        {
            //背包
            case 1:
                allItems.Add(addItem);
                CheckFastEquip(addItem);
                break;
            //装备
            case 2:
                // If no grid has that position, the equipment addition has no effect.
                for (int i = 0; i < equipGrids.Count; i++)//装备系统的物品数据 装备格子
                {
                    if (equipGrids[i].position == addItem.PosInt)
                    {
                        equipGrids[i].itemData = addItem.itemData;
                        break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Only page type 1 items are considered. While SmeltWidget exists with showLater set, the item
    /// is queued on its lateItems list instead of being checked now; otherwise the check runs at
    /// once.
    /// </summary>
    void CheckFastEquip(Item addItem)
    {
        if (addItem.PageType != 1)
        {
            return;
        }
        
        if (SmeltWidget.instance)
        {
            if (SmeltWidget.instance.showLater)
            {
                SmeltWidget.instance.lateItems.Add(addItem);
            }
            else
            {
                CheckCanFastEquip(addItem);
            }
        }
        else
        {
            CheckCanFastEquip(addItem);
        }
    }

    /// <summary>
    /// Runs the single-item check for each entry in order, so one call can post several "FastEquip"
    /// events.
    /// </summary>
    public void CheckCanFastEquip(List<Item> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CheckCanFastEquip(items[i]);
        }
    }

    /// <summary>
    /// Considers only items the role can use: level at or below the role's, and occupation "0" or
    /// listed. The first worn grid at the same position decides: the event fires only when the new
    /// item's quick attack score is strictly higher, e.g. 120 against 100 fires but 100 against 100
    /// does not. With no worn grid at that position, the event fires unconditionally.
    /// </summary>
    void CheckCanFastEquip(Item item)
    {
        if (item.Lv <= GlobalDataManager.roleData.lv)//这装备等级小于当前等级
        {
            if (item.Occupation == "0" || CheckContain(item.Occupation))//如果是通用装备，则直接检测属性
            {
                bool isReplace = false;//是否可以进行替换
                for (int i = 0; i < equipGrids.Count; i++)
                {
                    // Empty grids are skipped, so an empty slot counts as no match and leads to
                    // the fallback post below.
                    if (equipGrids[i].IsNoDress)
                        continue;
                    if (equipGrids[i].position == item.PosInt)//相同部位
                    {
                        if (BattleFormula.GetEquipAtkFast(item, true) > BattleFormula.GetEquipAtkFast(new Item(equipGrids[i].itemData), true))//武力值比身上穿的装备的大
                        {
                            MessageCenter.GetInstance().PostEvent("FastEquip", item);//请求穿装备

                        }
                        // Set even when the new item scored lower, so a weaker item never reaches
                        // the fallback post.
                        isReplace = true;//是
                        break;
                    }
                }
                if (!isReplace)  //继续判断是否可以替换
                {
                    MessageCenter.GetInstance().PostEvent("FastEquip", item);
                }
            }
        }
    }

    /// <summary>
    /// Expects the event payload to be an Item; the cast throws InvalidCastException for anything
    /// else, and FastEquipPanel.instance must exist.
    /// </summary>
    public void FastEquipCallBack(object o)
    {
        FastEquipPanel.instance.ShowPanel((Item)o);
    }

    //更新道具
    void UpdateItem(List<ItemData> updateItems)
    {
        for (int i = 0; i < updateItems.Count; i++)
        {
            UpdateItem(updateItems[i]);
        }
    }
    //修改道具
    void UpdateItem(ItemData updateItem)
    {
        // Moves an item when its set type changed. If it is found in the bag, its data is replaced
        // in place, and a new set type of 2 flags it for a move to equipment. If it is not in the
        // bag but a worn grid shares its position and the new set type is 1, it is flagged for a
        // move to the bag.
        Item item = new Item(updateItem);
        bool isLocateItem = false;//存储的数据为物品数据
        bool isZhuangBeiItem = false;//存储的是装备数据

        for (int j = 0; j < allItems.Count; j++)
        {
            if (allItems[j].Id == item.Id)
            {
                isLocateItem = true;
                // The existing Item object stays in the list; only its itemData is swapped.
                allItems[j].itemData = item.itemData;
                if (item.ItemSetType == 2)
                {
                    isZhuangBeiItem = true;
                }
                break;
            }
        }

        if (!isLocateItem)
        {
            for (int j = 0; j < equipGrids.Count; j++)
            {
                if (equipGrids[j].IsNoDress)
                    continue;
                if (equipGrids[j].position == item.PosInt)
                {
                    if (item.ItemSetType == 1)
                    {
                        isZhuangBeiItem = true;
                    }
                    break;
                }
            }
        }

        // A move is a removal by id followed by AddItem, which routes by the new set type. For a
        // move from equipment to bag the removal finds nothing, and AddItem appends the item and
        // runs the quick-equip check.
        if (isZhuangBeiItem)
        {
            RemoveItem(item.Id);
            AddItem(item);
        }
    }
    //移除道具
    void RemoveItem(List<string> removeItemIds)
    {
        for (int i = 0; i < removeItemIds.Count; i++)
        {
            RemoveItem(removeItemIds[i]);
        }
    }
    /// <summary>
    /// Targets only the first item whose Id matches; string == compares by value.
    /// </summary>
    void RemoveItem(string removeItemId)
    {
        Item removeItem = new Item();
        for (int i = 0; i < allItems.Count; i ++)
        {
            if (allItems[i].Id == removeItemId)
            {
                removeItem = allItems[i];
                break;
            }
        }

        if (removeItem != null)
            allItems.Remove(removeItem);
    }

    //显示包裹类型
    public List<Item> GetItemByPackType(int packType)
    {
        // Returns a new list in allItems order, so callers may sort or change it without
        // reordering the bag.
        List<Item> items = new List<Item>();
        for (int i = 0; i < this.allItems.Count; i++)
        {
            if (this.allItems[i].PageType == packType)
                items.Add(this.allItems[i]);
        }
        return items;
    }
    //通过物品类型id
    public List<Item> GetItemByType(int _type)
    {
        List<Item> items = new List<Item>();
        for (int i = 0; i < this.allItems.Count; i++)
        {
            if (this.allItems[i].Type == _type)
                items.Add(this.allItems[i]);
        }
        return items;
    }

    /// <summary>
    /// Looks only at page type 3 items and keeps those whose Type appears in _types. The inner
    /// break adds each item at most once, even if _types repeats a value.
    /// </summary>
    public List<Item> GetItemByTypeList(List<int> _types)
    {
        List<Item> items = new List<Item>();
        List<Item> bagItems = GetItemByPackType(3);
        for (int i = 0; i < bagItems.Count; i++)
        {
            for (int j = 0; j < _types.Count; j++)
            {
                if (bagItems[i].Type == _types[j])
                {
                    items.Add(bagItems[i]);
                    break;
                }
            }
        }
        return items;
    }

    //获取背包中该部位穿着的装备
    public EquipItem GetRoleEquip(int pos)
    {
        // Returns the first worn grid at this position, or null when that slot is empty or no grid
        // has the position.
        for (int i = 0; i < equipGrids.Count; i++)
        {
            if (equipGrids[i].IsNoDress)
                continue;
            if (equipGrids[i].position == pos)
            {
                return equipGrids[i];
            }
        }
        return null;
    }


    //获取该部位的装备格子
    public EquipItem GetRoleEquipGrid(int pos)
    {
        // Unlike GetRoleEquip, empty grids count too, so null means no grid has this position at
        // all.
        for (int i = 0; i < equipGrids.Count; i++)
        {
            if (equipGrids[i].position == pos)
            {
                return equipGrids[i];
            }
        }
        return null;
    }

    //获取背包中没有穿着的装备 可装备的
    public List<Item> GetPackEquips(bool reverse = false)
    {
        // Returns page type 1 items sorted by SortForItem, higher quality first and then ascending
        // position; reverse flips the whole order.
        List<Item> equps = GetItemByPackType(1);
        equps.Sort(new SortForItem());
        if (reverse)
            equps.Reverse();
        return equps;
    }


    //获取宝石
    public List<Item> GetPackGems()
    {
        List<Item> items = this.GetItemByPackType(2);
        if (items.Count > 0)
            items.Sort(new SortForItem());
        return items;
    }

    //获取常规物品
    public List<Item> GetPackNormals()
    {
        List<Item> items = this.GetItemByPackType(3);
        items.Sort(new SortForItem());
        return items;
    }

    //获取某一部位所有装备并根据战力排序
    public List<Item> GetEquipByType(int _pos)
    {
        // Candidates are items of Type 3 (not page type 3) at the given position that the role can
        // wear by occupation and level.
        List<Item> normal = this.GetItemByType(3);
        List<Item> equips = new List<Item>();
        foreach (Item item in normal)
        {
            if (item.PosInt == _pos)
            {
                if (item.Occupation == "0" || CheckContain(item.Occupation))
                {
                    if (item.Lv <= GlobalDataManager.roleData.lv)
                    {
                        equips.Add(item);
                    }
                }
            }
                
        }
        // Sorts by quick attack score, highest first, because b is compared to a; scores 80, 150,
        // 120 come out as 150, 120, 80.
        equips.Sort(delegate (Item a, Item b)
        {
            return BattleFormula.GetEquipAtkFast(b,true).CompareTo(BattleFormula.GetEquipAtkFast(a,true));
        }
        );
        return equips;
    }

    /// <summary>
    /// Splits a '#'-separated occupation list and compares each piece as text with the role's
    /// occupation, so "2#5" matches occupation 5 but "05" would not.
    /// </summary>
    bool CheckContain(string str)
    {
        string[] strArr = str.Split('#');
        for (int i = 0; i < strArr.Length; i++)
        {
            if (strArr[i] == GlobalDataManager.roleData.occupation.ToString())
                return true;
        }
        return false;
    }

    //获取总背包物品数量
    public int GetPackCount()
    {
        // Sums the counts of page type 1 items only; other page types are not included.
        int num = 0;
        List<Item> items = this.GetItemByPackType(1);
        for (int i = 0; i < items.Count; i++)
        {
            num += items[i].Count;
        }
        return num;
    }

    public bool CanAddItem()
    {
        // Strictly less than capacity: 49 of 50 allows an addition, 50 of 50 does not.
        if (GetPackCount() < capacity)
            return true;
        return false;
    }

    /// <summary>
    /// Reads the "参数" column of row 3 of itemSysSetingTemplate; int.Parse throws if the cell is not
    /// an integer. GetMinCount and GetMaxCount read rows 1 and 2 the same way.
    /// </summary>
    public int GetAddCount()
    {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", 3 + string.Empty, "参数"));
    }

    /// <summary>
    /// The next purchase's price comes from the buyItemSetTemplate row keyed by buyCapacityCount +
    /// 1, e.g. row "3" after two purchases. When no purchases remain, the price is "0".
    /// </summary>
    public string GetCurAddMoney()
    {
        string money = string.Empty;
        int count = GetRemainCount();
        if (count > 0)
        {
            money = ConfigDataHelper.GetInstance().GetValue("buyItemSetTemplate", (buyCapacityCount+1).ToString(),"购买金额");
        }
        else
        {
            money = "0";
        }
        return money;
    }

    /// <summary>
    /// Allows one purchase per table row: 10 rows and 3 purchases leave 7. The result goes negative
    /// if buyCapacityCount exceeds the row count, which GetCurAddMoney treats as none left.
    /// </summary>
    public int GetRemainCount()
    {
        List<RowData> rowdatas = ConfigDataHelper.GetInstance().GetTable("buyItemSetTemplate").rowList;
        int count = rowdatas.Count - this.buyCapacityCount;
        return count;
    }

    public int GetMinCount()
    {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", 1 + string.Empty, "参数"));
    }

    public int GetMaxCount()
    {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", 2 + string.Empty, "参数"));
    }

    #endregion

    #region 精炼度
    public void UpdateSmelt(int _s)
    {
        this.smelt = _s;
    }
    #endregion


    /// <summary>
    /// Joins colored names with a newline between entries and none after the last, so ids a and b
    /// give ColorName(a) + "\n" + ColorName(b); an empty list gives an empty string.
    /// </summary>
    public string GetTemplateName(List<int> templateIds)
    {
        string names = string.Empty;
        for (int i = 0; i < templateIds.Count; i++) {
            if (i == templateIds.Count - 1)
            {
                names += ColorName(templateIds[i]);
            }
            else
            {
                names = names + ColorName(templateIds[i]) + "\n";
            }
        }
        return names;
    }

   /// <summary>
   /// Looks up quality and name in itemTemplate. Qualities 1 to 6 wrap the name in a color tag
   /// closed by "[-]" and append "X1"; any other quality returns the bare name. int.Parse throws if
   /// the quality cell is not numeric.
   /// </summary>
   public string ColorName(int templateId)
    {
        string quility = ConfigDataHelper.GetInstance().GetValue("itemTemplate", templateId.ToString(), "品质");
        string name = ConfigDataHelper.GetInstance().GetValue("itemTemplate", templateId.ToString(), "名称");
        switch (int.Parse(quility))
        {
            case 1: name = "[ECC2A9FF]" + name + "X1[-]"; break;
            case 2: name = "[7EDA5EFF]" + name + "X1[-]"; break;
            case 3: name = "[04B1E6FF]" + name + "X1[-]"; break;
            case 4: name = "[E544FCFF]" + name + "X1[-]"; break;
            case 5: name = "[F2822FFF]" + name + "X1[-]"; break;
            case 6: name = "[C64553FF]" + name + "X1[-]"; break;
        
        
        }
        return name;
    
    }

    /// <summary> type 1 id 品质grade type 2，id 等级 type 3 id 品质 等级 </summary>
    public int GetSSCount(int lv,int type)
    {
        // Counts through GlobalDataManager.packData, not this instance. Types 1 and 2 count grids
        // whose sqzyLv or zfsjLv is at least lv, e.g. lv 5 against levels 3, 5 and 7 gives 2. Type
        // 3 counts every socketed gem at or above lv across all grids, and any other type gives 0.
        int c = 0;
        if (type == 1)
        {
            for (int i = 0; i < GlobalDataManager.packData.equipGrids.Count; i++)
            {
                if (GlobalDataManager.packData.equipGrids[i].sqzyLv >= lv)
                {
                    c++;

                }
            }
        }
        else if (type == 2)
        {
            for (int i = 0; i < GlobalDataManager.packData.equipGrids.Count; i++)
            {
                if (GlobalDataManager.packData.equipGrids[i].zfsjLv >= lv)
                {
                    c++;

                }
            }
        }
        else if (type == 3)
        {
            for (int i = 0; i < GlobalDataManager.packData.equipGrids.Count; i++)
            {
                List<GemData> gd = GlobalDataManager.packData.equipGrids[i].gemData;
                for (int j = 0; j < gd.Count; j++)
                {
                    if (gd[j].gemLv >= lv)
                    {
                        c++;
                    }
                }

            }
        }
        return c;
    }

    /// <summary>
    /// Sets zfsjLv on every grid with this position, not just the first, then posts
    /// "UpdateQuangHuaPanel" with no payload.
    /// </summary>
    public void UpdateZFData(int pos,int lv)
    {
        for (int i = 0; i < equipGrids.Count; i++)
        {
            if (equipGrids[i].position == pos)
            {
                equipGrids[i].zfsjLv = lv;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateQuangHuaPanel", null);
    }

    /// <summary>
    /// Follows the same pattern as UpdateZFData, for sqzyLv.
    /// </summary>
    public void UpdateSQData(int pos, int lv)
    {
        for (int i = 0; i < equipGrids.Count; i++)
        {
            if (equipGrids[i].position == pos)
            {
                equipGrids[i].sqzyLv = lv;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateQuangHuaPanel", null);
    }

    /// <summary>
    /// Marks gems open on every grid at this position, then posts the same refresh event.
    /// </summary>
    public void OpenSJ(int pos)
    {
        for (int i = 0; i < equipGrids.Count; i++)
        {
            if (equipGrids[i].position == pos)
            {
                equipGrids[i].openGem = true;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateQuangHuaPanel", null);
    }

    /// <summary>
    /// For each grid at the position, updates the gem entry with this gemId in place, or appends a
    /// new GemData when none exists. This path therefore never adds the same gem id to a grid
    /// twice.
    /// </summary>
    public void UpSJ(int pos, int gemId, int gemLv, int gemExp)
    {
        for (int i = 0; i < equipGrids.Count; i++)
        {
            if (equipGrids[i].position == pos)
            {
                bool have = false;
                for (int j = 0; j < equipGrids[i].gemData.Count; j++)
                {
                    if (equipGrids[i].gemData[j].gemId == gemId)
                    {
                        have = true;
                        equipGrids[i].gemData[j].gemLv = gemLv;
                        equipGrids[i].gemData[j].gemExp = gemExp;
                        break;
                    }
                }
                if (!have)
                {
                    GemData gd = new GemData();
                    gd.gemId = gemId;
                    gd.gemLv = gemLv;
                    gd.gemExp = gemExp;
                    equipGrids[i].gemData.Add(gd);
                }
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateQuangHuaPanel", null);
    }

    /// <summary>
    /// Finds sjfsTemplate rows for this position and gem level. It returns the "宝石编号" cell, split
    /// on commas, of the first row whose '#'-separated "职业ID" list contains the role's occupation.
    /// With no such row it logs an error and returns null, so callers must check for null.
    /// </summary>
    public string[] GetGemRowData(int pos, int gemLv)
    {
        List<RowData> rds = ConfigDataHelper.GetInstance().getRowDataBykeyValueRows("sjfsTemplate", new string[] { "部位索引", pos.ToString(), "等级", gemLv.ToString() });
        for (int i = 0; i < rds.Count; i++)
        {
            string[] occupations = ConfigDataHelper.GetInstance().GetValue(rds[i], "职业ID").Split('#');
            for (int j = 0; j < occupations.Length; j++)
            {
                if (occupations[j] == GlobalDataManager.roleData.occupation.ToString())
                {
                    return ConfigDataHelper.GetInstance().GetValue(rds[i], "宝石编号").Split(',');
                }
            }
        }
        Debug.LogError("找不到职业");
        return null;
    }

  
    /// <summary>
    /// Returns the shared gemMaxLv whatever gemId is passed.
    /// </summary>
    public int GemMaxLv(int gemId)
    {
        return gemMaxLv;
    }
}


/// <summary>
/// Orders items only within the same page type; pairs of different page types, or page types other
/// than 1 to 3, compare as equal. Equipment sorts by quality descending, then position ascending.
/// Gems sort by template id descending, then quality ascending. Normal items sort by quality
/// descending, then template id descending, then count descending.
/// </summary>
class SortForItem : IComparer<Item>
{
    public int Compare(Item x, Item y)
    {
        if (x.PageType == 1 && y.PageType == 1)
        {
            //如果都是装备
            //品质从高到低排
            if (x.Quality > y.Quality)
                return -1;
            else if (x.Quality == y.Quality)
            {//如果品质一样，则按装备类型排
                if (x.PosInt > y.PosInt)
                    return 1;
                else if (x.PosInt == y.PosInt)
                    return 0;
                else
                    return -1;
            }
            else if (x.Quality < y.Quality)
                return 1;
        }
        else if (x.PageType == 2 && y.PageType == 2)
        {
            //如果是宝石
            //先按模板ID排，再按品质排
            if (x.TemplateId > y.TemplateId)
                return -1;
            else if (x.TemplateId == y.TemplateId)
            {
                // Here, unlike the other branches, higher quality sorts later: for the same
                // template, quality 3 comes after quality 2.
                if (x.Quality > y.Quality)
                    return 1;
                if (x.Quality == y.Quality)
                    return 0;
                else
                    return -1;
            }
            else
                return 1;
        }
        else if (x.PageType == 3 && y.PageType == 3)
        {
            //如果是物品
            //先按品质排，再按模板ID，再按数量排
            if (x.Quality > y.Quality)
            {
                return -1;
            }
            else if (x.Quality == y.Quality)
            {
                if (x.TemplateId > y.TemplateId)
                {
                    return -1;
                }
                else if (x.TemplateId == y.TemplateId)
                {
                    // Two stacks of one template and quality with counts 20 and 5 put the 20
                    // first.
                    if (x.Count > y.Count)
                    {
                        return -1;
                    }
                    else if (x.Count == y.Count)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else if (x.Quality < y.Quality)
            {
                return 1;
            }
        }
        return 0;
    }
}
