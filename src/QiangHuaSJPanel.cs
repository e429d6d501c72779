/*
 * Drives the gem-socket upgrade view for one equipment position. QiangHuaSJPanel reads that
 * position's equipment from the pack data, fills one QiangHuaSjGemGrid per configured socket,
 * shows the selected socket's experience bar and the item slots below, and sends either an open
 * request or an item-use request. Awake must run before InitPanel, because it caches child
 * transforms, attaches the cell components and builds the use-item list from a config row. The
 * selected cell is shared state: clicks change it, UpdateExp reads it, and SetNumber uses its
 * remaining experience to decide how many of each of three item kinds to submit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages;
using ItemMessage = com.talneria.game.logic.messages.ItemMessage;
using ProtoBuf;

/// <summary>
/// One socket cell; it keeps the gem it shows and answers experience queries about it, which the
/// panel uses for the bar and for item counts.
/// </summary>
public class QiangHuaSjGemGrid : MonoBehaviour
{
    /// <summary>
    /// Null only when InitData was given null; GetNextExp, GetExp and isMax read its fields
    /// directly, so they need a gem to have been set first.
    /// </summary>
    public ItemMessage.GemData gem;

    /// <summary>
    /// Looked up through FindChild on every access, so the cell needs children named icon, name and
    /// atk.
    /// </summary>
    UISprite Icon
    {
        get { return transform.FindChild("icon").GetComponent<UISprite>(); }
    }

    UILabel Name
    {
        get { return transform.FindChild("name").GetComponent<UILabel>(); }
    }

    UILabel Atk
    {
        get { return transform.FindChild("atk").GetComponent<UILabel>(); }
    }

    /// <summary>
    /// 初始化镶嵌点数据
    /// </summary>
    public void InitData(ItemMessage.GemData _gem)
    {
        gem = _gem;
        if (_gem == null)
        {
            SetNull();
            return;
        }
        // The level table row is matched on both gem id and current level, so a level-0
        // placeholder from SetTop reads the level-0 row for its icon and name.
        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("sjfsGemLvTemplate", new string[] { "宝石编号", gem.gemId.ToString(), "等级", gem.gemLv.ToString() });
        Icon.spriteName = ConfigDataHelper.GetInstance().GetValue(row, "宝石图标");
        Name.text = ConfigDataHelper.GetInstance().GetValue(row, "宝石名称");

        // Level 0 shows no attribute; otherwise the attribute index comes from the gem table and
        // the value from the level row, joined with a plus sign.
        if (gem.gemLv == 0)
        {
            Atk.text = string.Empty;
        }
        else
        {
            string index = ConfigDataHelper.GetInstance().GetValue("sjfsGemTemplate", _gem.gemId.ToString(), "属性索引");
            Atk.text = ItemConst.AbName(int.Parse(index)) + "+" + ConfigDataHelper.GetInstance().GetValue(row, "属性值");
        }
    }

    private void SetNull()
    {
        Icon.spriteName = string.Empty;
        Name.text = "未开启";
        Atk.text = string.Empty;
    }

    /// <summary>
    /// 离下一级所需经验
    /// </summary>
    public int GetExp()
    {
        // Experience still missing for the next level; for example, a need of 300 with 120 held
        // gives 180, which SetNumber turns into item counts.
        return GetNextExp() - GetCurExp();
    }

    /// <summary>
    /// 获得当前经验值
    /// </summary>
    public int GetCurExp()
    {
        if (gem != null)
        {
            return gem.gemExp;
        }
        return 0;
    }

    /// <summary>
    /// 是否是满级
    /// </summary>
    public bool isMax()
    {
        // True once the level reaches or passes the maximum that the pack data reports for this
        // gem id.
        return gem.gemLv < GlobalDataManager.packData.GemMaxLv(gem.gemId) ? false : true;
    }

    /// <summary>
    /// 获得下一级所需经验
    /// </summary>
    public int GetNextExp()
    {
        int lv = 0;
        // The looked-up level is clamped to the maximum: with a maximum of 10, a level-10 gem
        // reads the level-10 row, while a level-4 gem reads level 5.
        if (gem.gemLv + 1 > GlobalDataManager.packData.GemMaxLv(gem.gemId))
        {
            lv = gem.gemLv;
        }
        else
        {
            lv = gem.gemLv + 1;
        }

        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("sjfsGemLvTemplate", new string[]{"等级",lv.ToString(),"宝石编号",gem.gemId.ToString()});
        return int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "经验值"));
    }
}

public class QiangHuaSJPanel : MonoBehaviour
{
    /// <summary>
    /// Position currently shown; InitPanel compares it with the new position to decide whether to
    /// reset the selection.
    /// </summary>
    int pos;

    Transform selectIcon;
    private QiangHuaSjGemGrid _selectGrid;
    /// <summary>
    /// 当前所选镶嵌点
    /// </summary>
    QiangHuaSjGemGrid SelectGrid
    {
        get
        {
            return _selectGrid;
        }
        // The setter moves the highlight sprite under the chosen cell and resets its local
        // position and scale, so the value must be non-null.
        set
        {
            _selectGrid = value;
            selectIcon.parent = _selectGrid.transform;
            selectIcon.localPosition = Vector3.zero;
            selectIcon.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Item template ids from a comma-separated config value; their order matches useItemModels,
    /// the bottom grid slots and the slot names 2 and 3 in JumpClick.
    /// </summary>
    string[] defaultId;

    Transform btn_use;
    UILabel txt_btn;
    Transform TopGrid;
    Transform Exp;
    Transform BottomGrid;
    QiangHuaTopItem TM;

    /// <summary>
    /// One request entry per default id, reused for every use; SetNumber overwrites the counts
    /// before each send.
    /// </summary>
    List<ItemMessage.UseItemModel> useItemModels;

    EquipItem equip = new EquipItem();

    void Awake()
    {
        btn_use = transform.FindChild("btn_use");
        txt_btn = btn_use.FindChild("txt_value").GetComponent<UILabel>();
        TopGrid = transform.FindChild("Grid");
        Exp = transform.FindChild("Exp");
        BottomGrid = transform.FindChild("BottomGrid");
        selectIcon = transform.FindChild("selectIcon");
        // Components are attached at runtime, one per existing child, so the number of cells
        // follows the prefab.
        TM = transform.FindChild("main").gameObject.AddComponent<QiangHuaTopItem>();
        for (int i = 0; i < TopGrid.childCount; i++)
        {
            TopGrid.GetChild(i).gameObject.AddComponent<QiangHuaSjGemGrid>();
        }
        for (int i = 0; i < BottomGrid.childCount; i++)
        {
            BottomGrid.GetChild(i).gameObject.AddComponent<QiangHuaBottomItem>();
        }

        useItemModels = new List<ItemMessage.UseItemModel>();
        // Every count starts at zero; only entries that SetNumber makes positive are put into a
        // request.
        defaultId = ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", "9", "参数").Split(',');
        for (int i = 0; i < defaultId.Length; i++)
        {
            ItemMessage.UseItemModel model = new ItemMessage.UseItemModel();
            model.itemTemplateId = int.Parse(defaultId[i]);
            model.itemNum = 0;
            useItemModels.Add(model);
        }
    }

    void OnEnable()
    {
        for (int i = 0; i < TopGrid.childCount; i++)
        {
            // Assignment replaces any handler already on the listener; OnDisable removes the same
            // handlers, so a hidden panel does not react to clicks.
            UIEventListener.Get(TopGrid.GetChild(i).gameObject).onClick = ClickTopGrid;
        }
        for (int i = 0; i < BottomGrid.childCount; i++)
        {
            UIEventListener.Get(BottomGrid.GetChild(i).FindChild("addIcon").gameObject).onClick = JumpClick;
        }
        UIEventListener.Get(btn_use.gameObject).onClick = ClicpUseOrOpen;
    }

    void OnDisable()
    {
        for (int i = 0; i < TopGrid.childCount; i++)
        {
            UIEventListener.Get(TopGrid.GetChild(i).gameObject).onClick -= ClickTopGrid;
        }
        for (int i = 0; i < BottomGrid.childCount; i++)
        {
            UIEventListener.Get(BottomGrid.GetChild(i).FindChild("addIcon").gameObject).onClick -= JumpClick;
        }
        UIEventListener.Get(btn_use.gameObject).onClick -= ClicpUseOrOpen;
    }

    public void InitPanel(int _pos)
    {
        // Equipment is read first because SetTop, SetBottom and UpdateExp all read equip.
        equip = GlobalDataManager.packData.GetRoleEquipGrid(_pos);
        // The selection resets to the first socket only when the position changes, so refreshing
        // the same position keeps the chosen socket.
        if (pos != _pos)
        {
            SelectGrid = TopGrid.GetChild(0).GetComponent<QiangHuaSjGemGrid>();
        }
        pos = _pos;
        TM.SJInit(ItemConst.PosIconName(pos), equip.GetGemLv(), string.Empty);
        SetTop();
        SetBottom();
    }

    /// <summary>
    /// 设置镶嵌点显示
    /// </summary>
    void SetTop()
    {
        // The config row lists the gem ids for this position at the current gem level; cells
        // beyond its length are hidden.
        string[] row = GlobalDataManager.packData.GetGemRowData(pos, equip.GetGemLv());
        for (int i = 0; i < TopGrid.childCount; i++)
        {
            TopGrid.GetChild(i).gameObject.SetActive(true);
            if (i < row.Length)
            {
                ItemMessage.GemData gemData = new ItemMessage.GemData();
                bool isOpen = false;
                // A gem the equipment already has keeps its level and experience; otherwise a
                // placeholder with the configured id, level 0 and zero experience is shown.
                for (int j = 0; j < equip.gemData.Count; j++)
                {
                    if (equip.gemData[j].gemId == int.Parse(row[i]))
                    {
                        gemData = equip.gemData[j];
                        isOpen = true;
                        break;
                    }
                }
                if (!isOpen)
                {
                    gemData.gemId = int.Parse(row[i]);
                    gemData.gemLv = 0;
                    gemData.gemExp = 0;
                }
                TopGrid.GetChild(i).GetComponent<QiangHuaSjGemGrid>().InitData(gemData);
            }
            else
            {
                TopGrid.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Runs after the cells are refilled, so the bar reads the selected cell's updated gem.
        UpdateExp();
    }

    /// <summary>
    /// 设置所需道具显示
    /// </summary>
    void SetBottom()
    {
        // Once the sockets are open, one bottom slot is shown per default id, which needs the
        // bottom grid to have at least that many children.
        if (equip.openGem)
        {
            txt_btn.text = "使用";
            for (int i = 0; i < defaultId.Length; i++)
            {
                BottomGrid.GetChild(i).gameObject.SetActive(true);
                BottomGrid.GetChild(i).GetComponent<QiangHuaBottomItem>().SJInit(defaultId[i]);
            }
            BottomGrid.GetComponent<UIGrid>().Reposition();
        }
        else
        {
            txt_btn.text = "开启";
            Exp.GetComponent<UISlider>().value = 0;
            Exp.FindChild("Label").GetComponent<UILabel>().text = "未开启";
            for (int i = 0; i < BottomGrid.childCount; i++)
            {
                if (i == 0)
                {
                    // The value splits into an item id and then a required count; with 3 in the
                    // pack and 5 required, the label reads 3/5 and the flag is true, since it is
                    // set when the pack holds fewer than required.
                    string[] row = ConfigDataHelper.GetInstance().GetValue("sjfsOpenGemTemplate", pos.ToString(), "开启所需道具").Split(',');
                    int count = GlobalDataManager.packData.GetPackItemCount(int.Parse(row[0]));
                    Item item = new Item(int.Parse(row[0]));
                    string number = GlobalDataManager.packData.GetPackItemCount(int.Parse(row[0])) + "/" + int.Parse(row[1]);
                    bool canUse = GlobalDataManager.packData.GetPackItemCount(int.Parse(row[0])) < int.Parse(row[1]);
                    BottomGrid.GetChild(i).GetComponent<QiangHuaBottomItem>().SQInit(item.Icon, number, item.Name, string.Empty, canUse);
                    // Only the first slot stays visible here, so it is placed at the grid origin
                    // directly instead of through Reposition.
                    BottomGrid.GetChild(i).transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    BottomGrid.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 更新经验显示
    /// </summary>
    void UpdateExp()
    {
        // With no selection, or before the sockets are opened, the bar is emptied and the unopened
        // label is shown.
        if (SelectGrid != null && equip.openGem)
        {
            int exp = SelectGrid.GetNextExp();
            if (SelectGrid.isMax())
            {
                // At max level the clamped requirement is shown over itself; exp / exp is integer
                // division, so any nonzero requirement fills the bar to 1.
                Exp.GetComponent<UISlider>().value = exp / exp;
                Exp.FindChild("Label").GetComponent<UILabel>().text = exp + "/" + exp;
            }
            else
            {
                // The float casts keep the ratio fractional; for example, 120 out of 300 gives
                // 0.4.
                Exp.GetComponent<UISlider>().value = (float)SelectGrid.GetCurExp() / (float)exp;
                Exp.FindChild("Label").GetComponent<UILabel>().text = SelectGrid.GetCurExp() + "/" + exp;
            }
        }
        else
        {
            Exp.GetComponent<UISlider>().value = 0;
            Exp.FindChild("Label").GetComponent<UILabel>().text = "未开启";
        }
    }

    /// <summary>
    /// 点击镶嵌点
    /// </summary>
    void ClickTopGrid(GameObject go)
    {
        SelectGrid = go.GetComponent<QiangHuaSjGemGrid>();
        UpdateExp();
    }

    /// <summary>
    /// 点击使用按钮
    /// </summary>
    void ClicpUseOrOpen(GameObject go)
    {
        // When the sockets are open, the checks run in order: a selection exists, the gem is not
        // at max level, and at least one item count is positive after SetNumber; only then is the
        // use request built.
        if (equip.openGem)
        {
            if (SelectGrid == null)
            {
                FeedBackPanel.instance.ShowPanel("请选择宝石", 1);
                return;
            }
            if (SelectGrid.isMax())
            {
                FeedBackPanel.instance.ShowPanel("已满级", 1);
                return;
            }
            SetNumber();
            bool showFeedback = true;
            for (int i = 0; i < useItemModels.Count; i++)
            {
                if (useItemModels[i].itemNum > 0)
                {
                    showFeedback = false;
                    break;
                }
            }
            if (showFeedback)
            {
                FeedBackPanel.instance.ShowPanel("宝石碎片为空", 1);
                return;
            }
            ItemMessage.CmSjfsGemUse msg = new ItemMessage.CmSjfsGemUse();
            msg.position = equip.position;
            msg.gemId = SelectGrid.gem.gemId;
            // Only entries with a positive count are added, so the request lists just the items
            // being spent.
            for (int i = 0; i < useItemModels.Count; i++)
            {
                if (useItemModels[i].itemNum > 0)
                {
                    msg.useItemModel.Add(useItemModels[i]);
                }
            }
            SocketManager.GetInstance().SendMessage((short)7522, 2, msg, (short)7523);
            return;
        }
        else
        {
            // Before opening, the equipment's open check decides between sending the open request
            // and showing the shortage message.
            if (equip.CheckSjCanOpen())
            {
                ItemMessage.CmSjfsGemOpen msg = new ItemMessage.CmSjfsGemOpen();
                msg.position = equip.position;
                SocketManager.GetInstance().SendMessage((short)7520, 2, msg, (short)7521);
            }
            else
            {
                FeedBackPanel.instance.ShowPanel("开启符不足", 1);
            }
        }
    }

    /// <summary>
    /// 设置使用道具数量
    /// </summary>
    void SetNumber()
    {
        // Fills counts greedily across the first three bottom slots. If the first kind covers the
        // gap, exactly the needed count is used; otherwise all of that kind is used, its MaxExp is
        // taken from the gap and the next kind is tried. For example, a gap of 250 with an Exp of
        // 100 needs ceil(2.5) = 3 of the first kind.
        float gap = SelectGrid.GetExp();
        QiangHuaBottomItem itemL = BottomGrid.GetChild(0).GetComponent<QiangHuaBottomItem>();
        int numberL = (int)Math.Ceiling((float)(gap / itemL.Exp));
        // Requiring Count > 0 stops an empty slot from meeting a need that the subtractions have
        // made zero or negative.
        if (itemL.Count > 0 && itemL.Count >= numberL)
        {
            useItemModels[0].itemNum = numberL;
            useItemModels[1].itemNum = 0;
            useItemModels[2].itemNum = 0;
            return;
        }
        gap = gap - itemL.MaxExp;
        QiangHuaBottomItem itemM = BottomGrid.GetChild(1).GetComponent<QiangHuaBottomItem>();
        int numberM = (int)Math.Ceiling((float)(gap / itemM.Exp));
        if (itemM.Count > 0 && itemM.Count >= numberM)
        {
            useItemModels[0].itemNum = itemL.Count;
            useItemModels[1].itemNum = numberM;
            useItemModels[2].itemNum = 0;
            return;
        }
        gap = gap - itemM.MaxExp;
        QiangHuaBottomItem itemH = BottomGrid.GetChild(2).GetComponent<QiangHuaBottomItem>();
        int numberH = (int)Math.Ceiling((float)(gap / itemH.Exp));
        if (itemH.Count > 0 && itemH.Count >= numberH)
        {
            useItemModels[0].itemNum = itemL.Count;
            useItemModels[1].itemNum = itemM.Count;
            useItemModels[2].itemNum = numberH;
            return;
        }
        // Reached when even the third kind falls short, so every owned item of all three kinds is
        // submitted.
        useItemModels[0].itemNum = itemL.Count;
        useItemModels[1].itemNum = itemM.Count;
        useItemModels[2].itemNum = itemH.Count;
    }

    void JumpClick(GameObject go)
    {
        string id = string.Empty;
        // The clicked icon's parent name selects the slot; slot 1 shows the open item before the
        // sockets are opened and the first default item afterwards.
        switch (go.transform.parent.name)
        {
            case "1":
                string[] row = ConfigDataHelper.GetInstance().GetValue("sjfsOpenGemTemplate", pos.ToString(), "开启所需道具").Split(',');
                id = equip.openGem ? defaultId[0] : row[0];
                break;
            case "2":
                id = defaultId[1];
                break;
            case "3":
                id = defaultId[2];
                break;
            default:
                break;
        }
        ItemOutputInfoPanel.instance.InitPanel(int.Parse(id));
    }
}
