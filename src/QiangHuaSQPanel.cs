/*
 * Provides the strengthening view for one equipment position, plus a gem cell type built like the
 * socket cell of the gem panel. QiangHuaSQPanel reads the equipment from pack data in InitPanel.
 * It shows the current level on the left top item and the next level on the right, and lists the
 * gold and item cost of the next level from the strengthening table. The upgrade button checks the
 * limits in a fixed order before sending the strengthen request, and disabling the panel posts an
 * UpdateRole event.
 */
using System;
using UnityEngine;
using com.talneria.game.logic.messages;
using ItemMessage = com.talneria.game.logic.messages.ItemMessage;
/// <summary>
/// Same config lookups as the socket cell of the gem panel, but an empty cell shows a blank name,
/// and there is no remaining-experience helper.
/// </summary>
public class QiangHuaSQGemGrid : MonoBehaviour
{
    public ItemMessage.GemData gem;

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
        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("sjfsGemLvTemplate", new string[] { "宝石编号", gem.gemId.ToString(), "等级", gem.gemLv.ToString() });
        Icon.spriteName = ConfigDataHelper.GetInstance().GetValue(row, "宝石图标");
        Name.text = ConfigDataHelper.GetInstance().GetValue(row, "宝石名称");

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
        Name.text = string.Empty;
        Atk.text = string.Empty;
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
        // True at or beyond the maximum level for this gem id; it needs a non-null gem.
        return gem.gemLv < GlobalDataManager.packData.GemMaxLv(gem.gemId) ? false : true;
    }

    /// <summary>
    /// 获得下一级所需经验
    /// </summary>
    public int GetNextExp()
    {
        int lv = 0;
        // Clamped to the maximum, so a max-level gem reads its own level row instead of a level
        // above it.
        if (gem.gemLv + 1 > GlobalDataManager.packData.GemMaxLv(gem.gemId))
        {
            lv = gem.gemLv;
        }
        else
        {
            lv = gem.gemLv + 1;
        }

        RowData row = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("sjfsGemLvTemplate", new string[] { "等级", lv.ToString(), "宝石编号", gem.gemId.ToString() });
        return int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "经验值"));
    }
}

public class QiangHuaSQPanel : MonoBehaviour
{
    /// <summary>
    /// Position of the equipment shown; it is sent as the target of the strengthen request.
    /// </summary>
    int pos;

    Transform BottomItemL;
    Transform BottomItemR;

    GameObject btn_up;

    QiangHuaTopItem TL;
    QiangHuaTopItem TR;

    QiangHuaBottomItem BL;
    QiangHuaBottomItem BR;

    GameObject addIcon;

    EquipItem equip = new EquipItem();

    void Awake()
    {
        BottomItemL = transform.FindChild("BottomItemL");
        BottomItemR = transform.FindChild("BottomItemR");
        btn_up = transform.FindChild("btn_up").gameObject;
        TL = transform.FindChild("TopItemL").gameObject.AddComponent<QiangHuaTopItem>();
        TR = transform.FindChild("TopItemR").gameObject.AddComponent<QiangHuaTopItem>();
        BL = BottomItemL.gameObject.AddComponent<QiangHuaBottomItem>();
        BR = BottomItemR.gameObject.AddComponent<QiangHuaBottomItem>();
        addIcon = BottomItemR.FindChild("addIcon").gameObject;
    }

    void OnEnable()
    {
        UIEventListener.Get(btn_up).onClick = ClickUp;
        UIEventListener.Get(addIcon).onClick = ClickRightGrid;
    }

    void OnDisable()
    {
        UIEventListener.Get(btn_up).onClick -= ClickUp;
        UIEventListener.Get(addIcon).onClick -= ClickRightGrid;
        // Posted on every disable, whether or not a strengthen request was sent while the panel
        // was open.
        MessageCenter.GetInstance().PostEvent("UpdateRole");
    }

    public void InitPanel(int pos)
    {
        equip = GlobalDataManager.packData.GetRoleEquipGrid(pos);
        this.pos = pos;

        int lv = equip.sqzyLv;

        string rightMainAtkDesc = string.Empty;

        // With no equipment worn, the left side shows the no-attribute text and the right side has
        // no description, but both levels still display.
        if (equip.IsNoDress)
        {
            rightMainAtkDesc = "未穿戴" + ItemConst.PosName(equip.position) + "无属性加成";
            TL.SQInit(ItemConst.PosIconName(pos), lv, rightMainAtkDesc);
            TR.SQInit(ItemConst.PosIconName(pos), lv + 1, string.Empty);
        }
        else
        {
            // At max level the right side gets no stat text; otherwise it previews the main stat
            // at lv + 1.
            rightMainAtkDesc=!equip.CheckSqzyIsMax()?( equip.GetMainName() + ":+" + equip.GetMainAtk(lv + 1)):string.Empty;
           
            TL.SQInit(ItemConst.PosIconName(pos), lv, equip.GetMainName() + ":+" + equip.GetMainAtk(lv));
            TR.SQInit(ItemConst.PosIconName(pos), lv + 1, rightMainAtkDesc);
        }

        // At max level both cost slots show zero with no icon, and the strengthening table is not
        // read.
        if (equip.CheckSqzyIsMax())
        {
            BL.SQInit(string.Empty, "0", "金币", string.Empty, false);
            BR.SQInit(string.Empty, "0", "强化石", string.Empty, false);
        }
        else
        {
            // Costs come from the row for lv + 1, the level being bought; the gold label shows
            // owned over required.
            string moneyNum = ConfigDataHelper.GetInstance().GetValue("sqzyTemplate", (lv + 1).ToString(), "所需金币");
            string num = GlobalDataManager.roleData.GetMoney() + "/" + StringUtil.FitNumber(int.Parse(moneyNum));
            BL.SQInit("qianbi", num, "金币", string.Empty, false);
            string[] row = ConfigDataHelper.GetInstance().GetValue("sqzyTemplate", (lv + 1).ToString(), "所需道具").Split(',');
            // The item column splits into an id and a count; with fewer than two parts the item
            // slot is hidden and the gold slot moves to the freed position.
            if (row.Length >= 2)
            {
                Item item = new Item(int.Parse(row[0]));
                int numL = GlobalDataManager.packData.GetPackItemCount(int.Parse(row[0]));
                // The flag is true when the pack holds fewer than the required count.
                bool canUse = numL >= int.Parse(row[1]) ? false : true;
                BR.SQInit(item.Icon, numL + "/" + row[1], "强化石", ItemConst.GetItemQuality(item.Quality), canUse);
                BottomItemL.localPosition = new Vector3(200, -125, 0);
                BottomItemR.gameObject.SetActive(true);
            }
            else
            {
                BottomItemL.localPosition = new Vector3(270, -120, 0);
                BottomItemR.gameObject.SetActive(false);
            }
        }
    }

    void ClickRightGrid(GameObject go)
    {
        // Opens the item source panel only while the required item is short.
        if (!equip.CheckSqzykItemIsEnough())
        {
            string[] row = ConfigDataHelper.GetInstance().GetValue("sqzyTemplate", (equip.sqzyLv + 1).ToString(), "所需道具").Split(',');
            ItemOutputInfoPanel.instance.InitPanel(int.Parse(row[0]));
        }
    }

    void ClickUp(GameObject go)
    {
        // Checks run in order: max level, strengthening level below the role level, gold, then
        // item; the first failing check shows its message and no request is sent.
        if (equip.CheckSqzyIsMax())
        {
            FeedBackPanel.instance.ShowPanel("已是最大等级",1);
        }
        else if (equip.sqzyLv >= GlobalDataManager.roleData.lv)
        {
            FeedBackPanel.instance.ShowPanel("不能高于人物等级",1);
        }
        else if (!equip.CheckSqzyMoneyIsEnough())
        {
            FeedBackPanel.instance.ShowPanel("金币不足",1);
        }
        else if (!equip.CheckSqzykItemIsEnough())
        {
            FeedBackPanel.instance.ShowPanel("道具不足",1);
        }
        else
        {
            ItemMessage.CmSqzyStrengthen msg = new ItemMessage.CmSqzyStrengthen();
            msg.position = pos;
            SocketManager.GetInstance().SendMessage((short)7516, 2, msg, (short)7517);
        }
    }
}
