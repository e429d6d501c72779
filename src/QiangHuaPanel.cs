/*
 * Drives a three-tab equipment upgrade panel: a left column of equipment slots, a right-hand
 * sub-panel for the selected tab, a role model preview and money labels. InitComponent finds the
 * child nodes, builds the tag list and attaches one sub-panel component to each tab container.
 * Each enable wires click handlers and server message observers, selects the first tab and shows
 * the role model, and each disable removes them and returns the model. Server replies update the
 * shared pack data, and the "UpdateQuangHuaPanel" event then refreshes the slot labels, the right
 * panel, red points and money. Tab state lives in selectTag and slot state in SelectPos, and most
 * methods branch on them.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ItemMessage = com.talneria.game.logic.messages.ItemMessage;

public class QiangHuaPanel : BasePanel
{
    public GameObject selectTag;
    /// <summary>
    /// 1-based slot number: value n reparents the selection icon under LeftGrid child n-1, so it
    /// must lie between 1 and LeftGrid.childCount or GetChild fails.
    /// </summary>
    public int SelectPos
    {
        get { return selectPos; }
        set
        {
            selectPos = value;
            selectIcon.parent = LeftGrid.GetChild(value - 1);
            //如果没有动画这里需要重置一下localPosition
            selectIcon.localPosition = Vector3.zero;
            // Reparenting through Transform.parent keeps the world scale, so the local scale is
            // reset as well to make the icon match the slot.
            selectIcon.localScale = Vector3.one;
        }
    }
    private int selectPos;
    private Transform LeftGrid;
    private Transform ZiFu;
    private Transform ShengQuan;
    private Transform ShiJing;

    private GameObject close;
    private Transform selectIcon;

    private UILabel txt_jewel;
    private UILabel txt_gold;

    private Transform rolePos;
    private GameObject model;
    /// <summary>
    /// Starting value that keeps the first ShowRole call from returning early, unless a requested
    /// id equals -10.
    /// </summary>
    private int curShowId = -10;

    /// <summary>
    /// Filled only by SetTags, in the order sliced up top, ShengQuan at 0, ZiFu at 1 and ShiJing at
    /// 2. Every tags[0], tags[1] and tags[2] lookup in this class relies on that order.
    /// </summary>
    private List<TagSelf> tags = new List<TagSelf>()
    { };

    protected override void InitComponent()
    {
        base.InitComponent();
        LeftGrid = transform.FindChild("LeftGrid");
        ZiFu = transform.FindChild("ZiFu");
        ShengQuan = transform.FindChild("ShengQuan");
        ShiJing = transform.FindChild("ShiJing");
        close = transform.FindChild("window/Top/btn_close").gameObject;
        selectIcon = transform.FindChild("selectIcon");
        txt_jewel = transform.FindChild("money/jewel/txt_jewel").GetComponent<UILabel>();
        txt_gold = transform.FindChild("money/gold/txt_gold").GetComponent<UILabel>();
        rolePos = transform.FindChild("rolePos");

        SetTags();

        // These are the same objects that SetTags stores as the tab containers, so InitRight's
        // GetComponent calls on tags[i].container find the components added here.
        ShengQuan.gameObject.AddComponent<QiangHuaSQPanel>();
        ZiFu.gameObject.AddComponent<QiangHuaZFPanel>();
        ShiJing.gameObject.AddComponent<QiangHuaSJPanel>();
    }

 
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // Handlers are assigned with '=', so each enable replaces whatever delegate those
        // listeners held instead of stacking a second copy.
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick = TouchTags;
        }
        for (int i = 0; i < LeftGrid.childCount; i++)
        {
            //先添加后向Grid添加Item 所以没有处理无Item时加事件的情况
            UIEventListener.Get(LeftGrid.GetChild(i).gameObject).onClick = ClickPos;
        }
        UIEventListener.Get(close).onClick = ClickClose;
        // 消息
        MessageCenter.GetInstance().addObsever((int)ItemMessage.MsgType.SM_SQZY_STRENGTHEN, 2, SQUpLvCallBack);
        MessageCenter.GetInstance().addObsever((int)ItemMessage.MsgType.SM_SJFS_GEM_OPEN, 2, SJOpenCallBack);
        MessageCenter.GetInstance().addObsever((int)ItemMessage.MsgType.SM_SJFS_GEM_USE, 2, SJUseCallBack);
        MessageCenter.GetInstance().addObsever((int)ItemMessage.MsgType.SM_ZFSJ_UP_RANK, 2, ZiFuUpLvCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateQuangHuaPanel", CMUpdateData);

        txt_jewel.text = GlobalDataManager.roleData.moneyJewel.ToString();
        txt_gold.text = GlobalDataManager.roleData.moneyGold.ToString();
        // Tab 0 is never gated in TouchTags, so this always selects it, sets slot 1, fills the
        // left labels and right panel, and runs the red point pass.
        TouchTags(tags[0].go);
        // ShowRole takes an object and unboxes it to int, so the occupation value passed here must
        // box an int.
        ShowRole(GlobalDataManager.roleData.occupation);
    }
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick -= TouchTags;
        }
        // Mirrors OnPanelEnable one for one, so every handler and observer added there is removed
        // here.
        for (int i = 0; i < LeftGrid.childCount; i++)
        {
            UIEventListener.Get(LeftGrid.GetChild(i).gameObject).onClick -= ClickPos;
        }
        UIEventListener.Get(close).onClick -= ClickClose;
        MessageCenter.GetInstance().removeObserver((int)ItemMessage.MsgType.SM_SQZY_STRENGTHEN, 2, SQUpLvCallBack);
        MessageCenter.GetInstance().removeObserver((int)ItemMessage.MsgType.SM_SJFS_GEM_OPEN, 2, SJOpenCallBack);
        MessageCenter.GetInstance().removeObserver((int)ItemMessage.MsgType.SM_SJFS_GEM_USE, 2, SJUseCallBack);
        MessageCenter.GetInstance().removeObserver((int)ItemMessage.MsgType.SM_ZFSJ_UP_RANK, 2, ZiFuUpLvCallBack);

        MessageCenter.GetInstance().RemoveEventListener("UpdateQuangHuaPanel", CMUpdateData);

        // The model goes back to ModelManager and the field is cleared. ShowRole's
        // rolePos.childCount check then decides whether the next enable loads a model again, even
        // though curShowId still matches.
        if (model != null)
        {
            ModelManager.instance.PushModel(model);
            model = null;
        }
    }
    /// <summary>
    /// Handler for the "UpdateQuangHuaPanel" event; the argument is ignored. It re-reads pack and
    /// role data for whichever tab and slot are currently selected.
    /// </summary>
    private void CMUpdateData(object o)
    {
        //各种界面更新
        InitLeft();
        InitRight();
        StartCoroutine(IETagRedPoint());
        //文字
        txt_jewel.text = GlobalDataManager.roleData.moneyJewel.ToString();
        txt_gold.text = GlobalDataManager.roleData.moneyGold.ToString();
    }

    private void ShowRole(object _id)
    {
        int id = (int)_id;
        // The model is kept only when the same id is requested and rolePos still holds a child;
        // otherwise the old model is returned to the pool before a new one is placed under
        // rolePos.
        if (curShowId == id && rolePos.childCount > 0)
        {
            return;
        }
        curShowId = id;
        if (model != null)
        {
            ModelManager.instance.PushModel(model);
        }
        model = null;
        model = ModelManager.instance.GetPlayerModel(id, rolePos, true, 4000, 11);
        model.transform.localPosition = Vector3.zero;
        model.gameObject.SetActive(true);
    }

    #region 初始化
    /// <summary>
    /// Writes each equipment slot's level text for the selected tab. Only slots present in
    /// equipGrids are touched, and others keep their old text. The label is found by index
    /// (position - 1). For example, on tab 0 a grid at position 2 with sqzyLv 3 sets LeftGrid child
    /// 1's label to "+3". A level of 0 or below blanks the label.
    /// </summary>
    private void InitLeft()
    {
        List<EquipItem> grids = GlobalDataManager.packData.equipGrids;
        for (int i = 0; i < grids.Count; i++)
        {
            if (selectTag == tags[0].go)
            {
                if (grids[i].sqzyLv <= 0)
                {
                    LeftGrid.GetChild(grids[i].position - 1).FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                }
                else
                {
                    LeftGrid.GetChild(grids[i].position - 1).FindChild("Label").GetComponent<UILabel>().text = "+" + grids[i].sqzyLv;
                }
            }
            else if (selectTag == tags[1].go)
            {
                if (grids[i].zfsjLv <= 0)
                {
                    LeftGrid.GetChild(grids[i].position - 1).FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                }
                else
                {
                    LeftGrid.GetChild(grids[i].position - 1).FindChild("Label").GetComponent<UILabel>().text = grids[i].zfsjLv + "阶";
                }
            }
            else
            {
                int lv = grids[i].GetGemLv();
                if (lv <= 0)
                {
                    LeftGrid.GetChild(grids[i].position - 1).FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                }
                else
                {
                    LeftGrid.GetChild(grids[i].position - 1).FindChild("Label").GetComponent<UILabel>().text = lv + "级";
                }
            }
        }
    }
    /// <summary>
    /// Passes the current slot to the sub-panel of the selected tab. As in InitLeft, anything that
    /// is not tab 0 or 1 is treated as tab 2.
    /// </summary>
    private void InitRight()
    {
        if (selectTag == tags[0].go)
        {
            tags[0].container.GetComponent<QiangHuaSQPanel>().InitPanel(SelectPos);
        }
        else if (selectTag == tags[1].go)
        {
            tags[1].container.GetComponent<QiangHuaZFPanel>().InitPanel(SelectPos);
        }
        else
        {
            tags[2].container.GetComponent<QiangHuaSJPanel>().InitPanel(SelectPos);
        }
    }

    //检查标签和页签状态
    private IEnumerator IETagRedPoint()
    {
        List<EquipItem> grids = GlobalDataManager.packData.equipGrids;
        // The tabs are checked in order 0, 1, 2, and only the selected tab sets the slot points.
        // When a tab has nothing to do, slot points are cleared only if that tab is the selected
        // one.
        if (FennovoRedPoint.CheckSqzyRedPoint())
        {
            ResouceHelper.AddPoint(tags[0].go, new Vector2(10, 50));
            for (int i = 0; selectTag == tags[0].go && i < grids.Count; i++)
            {
                if (!grids[i].CheckSqzyIsMax() && grids[i].CheckSqzyMoneyIsEnough() && grids[i].CheckSqzykItemIsEnough())
                {
                    ResouceHelper.AddPoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject, new Vector2(35, 60));
                }
                else
                {
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
        }
        else
        {
            ResouceHelper.RemovePoint(tags[0].go);
            if (selectTag == tags[0].go)
            {
                for (int i = 0; i < grids.Count; i++)
                {
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
        }
        if (FennovoRedPoint.CheckZfRedPoint())
        {
            ResouceHelper.AddPoint(tags[1].go, new Vector2(10, 50));
            for (int i = 0; selectTag == tags[1].go && i < grids.Count; i++)
            {
                if (!grids[i].CheckZfIsMax() && grids[i].CheckZfMomeyIsEnough() && grids[i].ChecZfItemIsEnough())
                {
                    ResouceHelper.AddPoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject, new Vector2(35, 60));
                }
                else
                {
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
        }
        else
        {
            ResouceHelper.RemovePoint(tags[1].go);
            if (selectTag == tags[1].go)
            {
                for (int i = 0; i < grids.Count; i++)
                {
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
        }
        if (FennovoRedPoint.CheckSjRedPoint())
        {
            ResouceHelper.AddPoint(tags[2].go, new Vector2(10, 50));
            for (int i = 0; selectTag == tags[2].go && i < grids.Count; i++)
            {
                if (grids[i].CheckSjCanOpen() || grids[i].CheckSjCanUse())
                {
                    ResouceHelper.AddPoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject, new Vector2(35, 60));
                }
                else
                {
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
        }
        else
        {
            ResouceHelper.RemovePoint(tags[2].go);
            if (selectTag == tags[2].go)
            {
                for (int i = 0; i < grids.Count; i++)
                {
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
        }
        // Everything above runs inside the StartCoroutine call itself, before this first yield.
        // The coroutine then waits one frame and ends.
        yield return 0;
    }
    #endregion

    #region 检测红点
    private void CheckShowRedPoint(object o)
    {
        StartCoroutine(IECheckShowRedPoint());
    }
    /// <summary>
    /// Recomputes badges for the selected tab only, and derives the tab badge from the slot results
    /// rather than from a global check. count tallies slots with nothing to do. With 8 grids and 7
    /// of them not actionable, count is 7, which is not 8, so the tab badge is added. With no
    /// grids, count 0 equals 0 and the badge is removed.
    /// </summary>
    private IEnumerator IECheckShowRedPoint()
    {
        int count = 0;
        List<EquipItem> grids = GlobalDataManager.packData.equipGrids;
        if (selectTag == tags[0].go)
        {
            for (int i = 0; i < grids.Count; i++)
            {
                if (!grids[i].CheckSqzyIsMax() && grids[i].CheckSqzyMoneyIsEnough() && grids[i].CheckSqzykItemIsEnough())
                {
                    ResouceHelper.AddPoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject, new Vector2(35, 60));
                }
                else
                {
                    count++;
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
            if (count != grids.Count)
            {
                ResouceHelper.AddPoint(tags[0].go, new Vector2(10, 50));
            }
            else
            {
                ResouceHelper.RemovePoint(tags[0].go);
            }
        }
        else if (selectTag == tags[1].go)
        {
            for (int i = 0; i < grids.Count; i++)
            {
                if (!grids[i].CheckZfIsMax() && grids[i].CheckZfMomeyIsEnough() && grids[i].ChecZfItemIsEnough())
                {
                    ResouceHelper.AddPoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject, new Vector2(35, 60));
                }
                else
                {
                    count++;
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
            if (count != grids.Count)
            {
                ResouceHelper.AddPoint(tags[1].go, new Vector2(10, 50));
            }
            else
            {
                ResouceHelper.RemovePoint(tags[1].go);
            }
        }
        else
        {
            for (int i = 0; i < grids.Count; i++)
            {
                if (grids[i].CheckSjCanOpen() || grids[i].CheckSjCanUse())
                {
                    ResouceHelper.AddPoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject, new Vector2(35, 60));
                }
                else
                {
                    count++;
                    ResouceHelper.RemovePoint(LeftGrid.FindChild(grids[i].position + string.Empty).gameObject);
                }
            }
            if (count != grids.Count)
            {
                ResouceHelper.AddPoint(tags[2].go, new Vector2(10, 50));
            }
            else
            {
                ResouceHelper.RemovePoint(tags[2].go);
            }
        }


        yield return 0;
    }

    #endregion

    #region SocketCallBack
    /// <summary>
    /// Reply to a ZiFu rank-up request. The old rank is read from the currently selected slot
    /// before UpdateZFData overwrites it, so the comparison must happen first. Old 5 and new 3
    /// shows the loss message with 2.
    /// </summary>
    private void ZiFuUpLvCallBack(SocketMessage sm)
    {
        com.talneria.game.logic.messages.ItemMessage.SmZfsjUpRank sp = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ItemMessage.SmZfsjUpRank>(sm.data);
        // When bor is false, the server-supplied info text is shown and pack data is left
        // unchanged; the other callbacks follow the same pattern.
        if (sp.bor)
        {
            int oldlv = GlobalDataManager.packData.GetRoleEquipGrid(SelectPos).zfsjLv;
            if (oldlv < sp.lv)
            {
                FeedBackPanel.instance.ShowPanel("升阶成功", 1);
            }
            else if (oldlv == sp.lv)
            {
                FeedBackPanel.instance.ShowPanel("升阶失败,但幸好未降阶", 1);
            }
            else
            {
                FeedBackPanel.instance.ShowPanel("升阶失败,下降了" + (oldlv - sp.lv) + "阶", 1);
            }
            // Pack data is updated with the position sent in the reply, not SelectPos.
            GlobalDataManager.packData.UpdateZFData(sp.position, sp.lv);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sp.info, 1);
        }
    }
    private void SQUpLvCallBack(SocketMessage sm)
    {
        com.talneria.game.logic.messages.ItemMessage.SmSqzyStrengthen sp = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ItemMessage.SmSqzyStrengthen>(sm.data);
        if (sp.bor)
        {
            FeedBackPanel.instance.ShowPanel("升级成功", 1);
            GlobalDataManager.packData.UpdateSQData(sp.position, sp.lv);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sp.info, 1);
        }
    }
    private void SJOpenCallBack(SocketMessage sm)
    {
        com.talneria.game.logic.messages.ItemMessage.SmSjfsGemOpen sp = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ItemMessage.SmSjfsGemOpen>(sm.data);
        if (sp.bor)
        {
            FeedBackPanel.instance.ShowPanel("开启成功", 1f);
            GlobalDataManager.packData.OpenSJ(sp.position);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sp.info, 1);
        }
    }
    private void SJUseCallBack(SocketMessage sm)
    {
        com.talneria.game.logic.messages.ItemMessage.SmSjfsGemUse sp = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ItemMessage.SmSjfsGemUse>(sm.data);
        if (sp.bor)
        {
            // A crit of 1 or less shows only the experience gained; a crit of 2 or more prefixes
            // the multiplier, for example a crit of 3 with addExp 50 mentions both 3 and 50.
            if (sp.crit <= 1)
                FeedBackPanel.instance.ShowPanel("获得了" + sp.addExp + "经验", 1f);
            else
            {
                FeedBackPanel.instance.ShowPanel(sp.crit + "倍暴击,获得了" + sp.addExp + "经验", 1f);
            }
            // The reply carries the slot's resulting gem id, level and experience, and UpSJ
            // receives them as a set.
            GlobalDataManager.packData.UpSJ(sp.position, sp.gemId, sp.gemLv, sp.gemExp);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sp.info, 1);
        }
    }
    #endregion

    //点击位置
    private void ClickPos(GameObject go)
    {
        // The slot's GameObject name is its 1-based position; int.Parse throws on a non-numeric
        // name.
        SelectPos = int.Parse(go.name);
        InitRight();
    }
    private void ClickClose(GameObject go)
    {
        // Requests MainPanel from UIManager; this handler does nothing to this panel directly.
        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
    }
    private void TouchTags(GameObject go)
    {
        // Tabs 1 and 2 are gated by their open condition. On failure the method returns before any
        // state changes, so the previous tab stays selected and highlighted.
        if (go == tags[1].go && !GotoUitl.checkUICondition((int)OpenType.ZiFuShenJie, true))
        {
            return;
        }
        if (go == tags[2].go && !GotoUitl.checkUICondition((int)OpenType.ShiJingFuTi, true))
        {
            return;
        }
        // Exactly one tab ends up with its highlight and container active; a go matching no tag
        // deactivates all three.
        for (int i = 0; i < tags.Count; i++)
        {
            if (tags[i].go == go)
            {
                tags[i].hightLight.SetActive(true);
                tags[i].container.SetActive(true);
            }
            else
            {
                tags[i].hightLight.SetActive(false);
                tags[i].container.SetActive(false);
            }
        }
        // selectTag must be set before InitLeft and InitRight, because both branch on it.
        selectTag = go;
        InitLeft();
        SelectPos = 1;
        //这句代码是为了让右侧面板也起作用
        ClickPos(LeftGrid.GetChild(0).gameObject);
        // Red points run last so they see the newly selected tab.
        StartCoroutine(IETagRedPoint());
    }
    /// <summary>
    /// The add order fixes each tab's index, and every other method indexes tags by that order.
    /// </summary>
    private void SetTags()
    {
        TagSelf tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_up").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_up/hightlight").gameObject;
        tag.container = transform.FindChild("ShengQuan").gameObject;
        tags.Add(tag);

        tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_middle").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_middle/hightlight").gameObject;
        tag.container = transform.FindChild("ZiFu").gameObject;
        tags.Add(tag);

        tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_down").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_down/hightlight").gameObject;
        tag.container = transform.FindChild("ShiJing").gameObject;
        tags.Add(tag);
    }
}
