/*
 * Runs the character screen: the left side shows the role's 3D model and its equipment slots, and
 * the right side has three tabs whose containers get RoleAttribute, RoleSkill and RoleProfression
 * components when the panel starts. InitComponent looks up the child transforms and builds the tab
 * and slot lists once. OnPanelEnable wires clicks and message listeners, selects the first tab and
 * refreshes slot icons and red points, and OnPanelDisable undoes that wiring and hands the model
 * back to ModelManager. Clicking a slot opens the equipment list, and the dress-all button sends
 * one wear request for every slot that is empty or can be upgraded. The server's wear reply
 * redraws the slots and shows the attribute change, using isAllDress and perEquips to tell a
 * single wear from a dress-all.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using com.talneria.game.logic.messages.ItemMessage;
using System.Linq;

public class RolePanel : BasePanel
{
    /// <summary>
    /// When true, the close button opens MainPanel; otherwise it opens FightPanel.
    /// </summary>
    public static bool isReturnMain;
    /// <summary>
    /// Holds the attribute, skill and profession tabs in that order. TouchTags and
    /// IECheckRoleTagPoint use indexes 0, 1 and 2 directly, so the order must not change.
    /// </summary>
    private List<TagSelf> tags;

    /// <summary>
    /// Holds one entry per child of LeftWidget/Equips. CheckEquipDressRedPoint reads equipment type
    /// i at index i-1, so the children are expected to be ordered by position 1 to 8.
    /// </summary>
    private List<EquipPos> equipPos;
    /// <summary>
    /// Accumulated attribute result built by GetEquipAb and handed to AtkChangePanel.
    /// </summary>
    private BaseAttribute info;
    private BaseAttribute perAb;
    /// <summary>
    /// DressAll sets this just before it sends its request, and a successful reply clears it. It
    /// decides whether the reply is handled as a dress-all or as a single wear.
    /// </summary>
    private bool isAllDress;
    /// <summary>
    /// Items that DressAll is replacing. ChangeEquipInfoList matches them to the newly worn items
    /// by PosInt.
    /// </summary>
    private List<Item> perEquips = new List<Item>();
    Transform LeftWidget, RightWidget;
    Transform abContainer,skiContaine,preContainer;
    Transform btn_close, rolePos;
    UILabel roleName;
    GameObject model;
    GameObject allDress;
    /// <summary>
    /// 改变英雄的时候重建模型，不然模型信息不全
    /// </summary>
    int curShowId = -10;
    /// <summary>
    /// Finds the panel's fixed children by path. A missing path makes FindChild return null, and
    /// the next dereference then fails.
    /// </summary>
    protected override void InitComponent()
    {
        base.InitComponent();
        LeftWidget = transform.FindChild("LeftWidget");
        RightWidget = transform.FindChild("RightWidget");

        btn_close = transform.FindChild("window/Top/btn_close");
        abContainer = RightWidget.FindChild("AbContainer");
        skiContaine = RightWidget.FindChild("SkiAbContaine");
        preContainer = RightWidget.FindChild("ProContainer");
        roleName = LeftWidget.FindChild("RolePosition/img/txt_name").GetComponent<UILabel>();
        rolePos = LeftWidget.FindChild("RolePosition/pos");
        allDress = LeftWidget.FindChild("AllDress").gameObject;

        // SetTags reads abContainer, skiContaine and preContainer, so it has to run after those
        // lookups.
        SetTags();
        SetDressPos();
    }
    /// <summary>
    /// Each enable wires handlers and listeners, shows the first tab, then refreshes the slots and
    /// tab red points.
    /// </summary>
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        for (int i = 0; i < tags.Count; i++)
        {
            // Plain assignment replaces any earlier handler, so enabling the panel again does not
            // stack click handlers.
            UIEventListener.Get(tags[i].go).onClick = TouchTags;
        }
        UIEventListener.Get(allDress).onClick = DressAll;
        UIEventListener.Get(btn_close.gameObject).onClick = ClosePanel;
        //装备接收
        MessageCenter.GetInstance().addObsever(7506, 2, ChangeEquipCallBack);
        //底部item 满级监听
        MessageCenter.GetInstance().AddEventListener("RefreshRolePoint", CheckRoleTagPoint);
        // RoleProfression posts RefreshRole with an occupation id to swap the displayed model.
        MessageCenter.GetInstance().AddEventListener("RefreshRole", ShowRole);
        MessageCenter.GetInstance().AddEventListener("RolePanelHide", Close);

        roleName.text = GlobalDataManager.roleData.roleName;



        // Selecting tab 0 calls ShowRole with the current occupation, which builds the model and
        // makes the dress-all button visible.
        TouchTags(tags[0].go);
        StartCoroutine(InitDress());
        StartCoroutine(IECheckRoleTagPoint());
    }

    /// <summary>
    /// Reverses OnPanelEnable's wiring. It then posts UpdateRole and refreshes the role red point
    /// for listeners outside this panel.
    /// </summary>
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();

        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick -= TouchTags;
        }
        UIEventListener.Get(allDress).onClick -= DressAll;
        UIEventListener.Get(btn_close.gameObject).onClick -= ClosePanel;
        MessageCenter.GetInstance().removeObserver(7506, 2, ChangeEquipCallBack);
        //底部item 满级监听
        MessageCenter.GetInstance().RemoveEventListener("RefreshRolePoint", CheckRoleTagPoint);
        MessageCenter.GetInstance().RemoveEventListener("RefreshRole", ShowRole);
        MessageCenter.GetInstance().RemoveEventListener("RolePanelHide", Close);

        MessageCenter.GetInstance().PostEvent("UpdateRole", null);
        FennovoRedPoint.PostRolePoint();

        // Returning the model and nulling the field makes the next ShowRole fetch a fresh one.
        if (model != null)
        {
            ModelManager.instance.PushModel(model);
            model = null;
        }
    }
    /// <summary>
    /// Each component is added only when missing, so starting the panel again does not create
    /// duplicates.
    /// </summary>
    protected override void OnPanelStart()
    {
        base.OnPanelStart();
        if (abContainer.GetComponent<RoleAttribute>() == null)
        {
            DLLManager.instance.AddComponent(abContainer.gameObject, typeof(RoleAttribute));
        }

        if (skiContaine.GetComponent<RoleSkill>() == null)
        {
            DLLManager.instance.AddComponent(skiContaine.gameObject, typeof(RoleSkill));
        }

        if (preContainer.GetComponent<RoleProfression>() == null)
        {
            DLLManager.instance.AddComponent(preContainer.gameObject, typeof(RoleProfression));
        }
    }

    /// <summary>
    /// Takes a boxed int, either from a RefreshRole event or from TouchTags, and casts it directly;
    /// any other payload throws.
    /// </summary>
    private void ShowRole(object _id)
    {
        int _idint = (int)_id;

        // The early return needs both a matching id and a child under rolePos. For example, if id
        // 4 is already shown, a second 4 is skipped while the model is still attached, but a 7
        // pushes the old model and fetches a new one.
        if (curShowId == _idint && rolePos.childCount>0)
        {
            return;
        }

        curShowId = _idint;

        if (model != null)
        {
            ModelManager.instance.PushModel(model);
            model = null;
        }
        
        model = ModelManager.instance.GetPlayerModel(_idint, rolePos, true, 4000, 11);
        model.transform.localPosition = Vector3.zero;
        model.gameObject.SetActive(true);
    }

    /// <summary>
    /// For each slot it finds the grid with the same position and sets that grid's gem icons. If
    /// the grid is worn, it also sets the quality outline and item icon. A slot with no worn match
    /// keeps its previous sprites.
    /// </summary>
    IEnumerator InitDress()
    {
        List<EquipItem> equipGrids = GlobalDataManager.packData.equipGrids;
        for (int i = 0; i < equipPos.Count; i++)
        {
            for (int j = 0; j < equipGrids.Count; j++)
            {
                if (equipPos[i].position == equipGrids[j].position)
                {
                    StartCoroutine(SetGemIcons(equipGrids[j], equipPos[i]));

                    if (!equipGrids[j].IsNoDress)
                    {
                        Item item = new Item(equipGrids[j].itemData);
                        equipPos[i].outline.spriteName = ItemConst.GetItemQuality(item.Quality);
                        MineUtil.SetSprite(equipPos[i].icon, "atlaes_icon|NewIconAtlas", item.Icon);
                        break;
                    }
                }
            }
        }
        // The coroutine runs synchronously up to its single yield, so the slots are already
        // redrawn when the red-point check starts.
        StartCoroutine(CheckEquipDressRedPoint());
        yield return 0;
    }

    /// <summary>
    /// Copies icons into the gem sprites by index, so icons needs at least as many entries as
    /// pos.gems.
    /// </summary>
    private IEnumerator SetGemIcons(EquipItem gem, EquipPos pos)
    {
        string[] icons = gem.GetIcons();
        for (int i = 0; i < pos.gems.Length; i++)
        {
            pos.gems[i].GetComponent<UISprite>().spriteName = icons[i];
        }
        yield return 0;
    }

    /// <summary>
    /// The clicked slot's name is its position number, used both as the equipment type to list and
    /// as curPos.
    /// </summary>
    private void ShowEquipList(GameObject go)
    {
        // Clears the previous selection first, so an empty slot leaves curGrid blank and perItem
        // null rather than stale.
        GlobalDataManager.roleData.curGrid = new EquipItem();
        GlobalDataManager.roleData.perItem = null;

        List<EquipItem> items = GlobalDataManager.packData.equipGrids;
        GlobalDataManager.roleData.equipList = GlobalDataManager.packData.GetEquipByType(int.Parse(go.name));
        GlobalDataManager.roleData.curPos = int.Parse(go.transform.name);
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].IsNoDress)
            {
                continue;
            }

            if (items[i].position.ToString() == go.transform.name)
            {
                GlobalDataManager.roleData.curGrid = items[i];
                GlobalDataManager.roleData.perItem = items[i].item;
                break;
            }
        }
        // Opens the list only when the slot is worn or the pack has candidates. For example, an
        // empty slot "3" with no type-3 items opens nothing.
        if (!GlobalDataManager.roleData.curGrid.IsNoDress || GlobalDataManager.roleData.equipList.Count > 0)
        {
            UIManager.instance.showPanel(PanelName.RoleEquipList, PanelType.SkinPanel, PanelLayer.Top, typeof(RoleEquipList));
        }
    }
    /// <summary>
    /// Handles the wear reply; this method is registered for the same id that DressAll passes as
    /// its reply code.
    /// </summary>
    void ChangeEquipCallBack(SocketMessage sm)
    {
        SmWearEquip proto = SocketManager.GetInstance().DeserializeProtoBuf<SmWearEquip>(sm.data);
        if (proto.bor)
        {
            if (!isAllDress)
            {
                // Single wear compares perItem, which ShowEquipList saved, with the item now
                // reported at curPos.
                StartCoroutine(ChangeEquipInfo(GlobalDataManager.roleData.perItem, GlobalDataManager.packData.GetRoleEquip(GlobalDataManager.roleData.curPos).item));
            }
            else
            {
                StartCoroutine(ChangeEquipInfoList(proto.itemId));
            }
            // The diff coroutines have already run up to their yield, so clearing the flag here
            // does not affect them.
            isAllDress = false;
            StartCoroutine(InitDress());
            MessageCenter.GetInstance().PostEvent("UpdateRoleAttribute", null);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(proto.info, 1f);
        }
    }

    /// <summary>
    /// Merges the new item's attributes into info. When an old item exists, its attributes go into
    /// a fresh perAb and are combined with info through ItemConst.CalculateAb. ChangeEquipInfoList
    /// calls this once per item, so info accumulates across calls.
    /// </summary>
    private BaseAttribute GetEquipAb(Item _perItem, Item _endItem)
    {
        info = _endItem.GetMixAttribute(info);
        if (_perItem != null && _perItem.itemData != null)
        {
            perAb = new BaseAttribute();
            perAb = _perItem.GetMixAttribute(perAb);
            info = ItemConst.CalculateAb(perAb, info);
        }

        return info;
    }

    /// <summary>
    /// Returns true when any of the eleven listed stats is non-zero. A null value, or one with all
    /// eleven at zero, returns false and the change panel is not shown.
    /// </summary>
    private bool CheckShow(BaseAttribute info)
    {
        if (info != null)
        {
            if (info.HP != 0 || info.MP != 0 || info.crit != 0
                || info.antiknock != 0 || info.physicalAttack != 0 || info.physicalDefense != 0
                || info.spellAttack != 0 || info.spellDefense != 0 || info.hit != 0 || info.dodge != 0 || info.speed != 0)
            {
                return true;
            }
        }
        return false;
    }

    public IEnumerator ChangeEquipInfo(Item _perItem, Item _endItem)
    {
        // Resets info so a single wear does not include figures left from an earlier diff.
        info = new BaseAttribute();
        info = GetEquipAb(_perItem, _endItem);

        if (CheckShow(info))
        {
            AtkChangePanel.instance.ShowPanel(info);
        }
        yield return 0;
    }

    /// <summary>
    /// For each id in the reply, finds the worn grid item with that Id and the replaced item at the
    /// same PosInt. All pairs are folded into one info and shown once.
    /// </summary>
    public IEnumerator ChangeEquipInfoList(List<string> ids)
    {
        info = new BaseAttribute();
        for (int i = 0; i < ids.Count; i++)
        {
            Item _endItem = null;
            for (int j = 0; j < GlobalDataManager.packData.equipGrids.Count; j++)
            {
                if (GlobalDataManager.packData.equipGrids[j].IsNoDress)
                {
                    continue;
                }

                if (GlobalDataManager.packData.equipGrids[j].item.Id == ids[i])
                {
                    _endItem = GlobalDataManager.packData.equipGrids[j].item;
                    break;
                }
            }

            Item _perItem = null;
            // The loop has no break, so if several entries match, the last one wins. A slot that
            // was empty gets no match, so _perItem stays null and only the new item's attributes
            // are added.
            for (int j = 0; j < perEquips.Count; j++)
            {
                if (perEquips[j].PosInt == _endItem.PosInt)
                {
                    _perItem = perEquips[j];
                }
            }
            info = GetEquipAb(_perItem, _endItem);
        }

        if (CheckShow(info))
        {
            AtkChangePanel.instance.ShowPanel(info);
        }
        yield return 0;
    }

    /// <summary>
    /// Checks equipment types 1 to 8. A slot gets a red point when the pack has candidates and the
    /// slot is empty, or when the first candidate's fast attack is higher than the worn item's;
    /// otherwise the point is removed.
    /// </summary>
    private IEnumerator CheckEquipDressRedPoint()
    {
        List<EquipItem> dressEquips = GlobalDataManager.packData.equipGrids;
        Item upEquip = new Item();
        for (int i = 1; i <= 8; i++)
        {
            List<Item> items = GlobalDataManager.packData.GetEquipByType(i);
            if (items.Count <= 0)
            {
                ResouceHelper.RemovePoint(equipPos[i - 1].go);
            }
            else
            {
                bool isUp = false;
                for (int j = 0; j < dressEquips.Count; j++)
                {
                    if (dressEquips[j].IsNoDress)
                    {
                        continue;
                    }
                    if (dressEquips[j].position == i)
                    {
                        upEquip = new Item(dressEquips[j].itemData);
                        isUp = true;
                        break;
                    }
                }

                if (isUp)
                {
                    // Only items[0] is compared. For example, a worn item at 120 and a first
                    // candidate at 150 add a point, while 150 against 150 removes it.
                    if (BattleFormula.GetEquipAtkFast(items[0], true) > BattleFormula.GetEquipAtkFast(upEquip, true))
                    {
                        ResouceHelper.AddPoint(equipPos[i - 1].go, new Vector2(30, 30));
                    }
                    else
                    {
                        ResouceHelper.RemovePoint(equipPos[i - 1].go);
                    }
                }
                else
                {
                    ResouceHelper.AddPoint(equipPos[i - 1].go, new Vector2(30, 30));
                }
            }
        }
        yield return 0;
    }

    private void CheckRoleTagPoint(object o)
    {
        StartCoroutine(IECheckRoleTagPoint());
    }

    /// <summary>
    /// Only tabs 1 and 2 get red points here; tab 0's point is never touched.
    /// </summary>
    IEnumerator IECheckRoleTagPoint()
    {
        //技能提升点-可提升>可学习>可升阶
        if (FennovoRedPoint.CheckRoleStudySkill() || FennovoRedPoint.CheckRoleSkillUp()
            || FennovoRedPoint.CheckCanUpSkill())
        {
            // Red point on the skill tab.
            ResouceHelper.AddPoint(tags[1].go, new Vector2(20, 50));
        }
        else
        {
            ResouceHelper.RemovePoint(tags[1].go);
        }

        //职业转职点
        if (FennovoRedPoint.CheckRoleChangeOccupation())
        {
            // Red point on the profession tab.
            ResouceHelper.AddPoint(tags[2].go, new Vector2(20, 50));
        }
        else
        {
            ResouceHelper.RemovePoint(tags[2].go);
        }
        yield return 0;
    }

    /// <summary>
    /// Picks the panel to show from isReturnMain; unlike Close, it does not call hide itself.
    /// </summary>
    private void ClosePanel(GameObject go)
    {
        if (isReturnMain)
        {
            UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
        }
        else
        {
            UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
        }
    }

    /// <summary>
    /// Responds to RolePanelHide: it hides this panel and always opens MainPanel, whatever
    /// isReturnMain says.
    /// </summary>
    private void Close(object o)
    {
        hide();
        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
    }

    /// <summary>
    /// Each child's name must parse as an int, otherwise int.Parse throws. The click handler is set
    /// here once, not in OnPanelEnable, so OnPanelDisable does not remove it.
    /// </summary>
    private void SetDressPos()
    {
        equipPos = new List<EquipPos>();
        Transform pos = LeftWidget.FindChild("Equips");
        for (int i = 0; i < pos.childCount; i++)
        {
            EquipPos p = new EquipPos();
            p.position = int.Parse(pos.GetChild(i).name);
            p.outline = pos.GetChild(i).FindChild("outline").GetComponent<UISprite>();
            p.icon = pos.GetChild(i).FindChild("icon").GetComponent<UISprite>();
            p.go = pos.GetChild(i).gameObject;;
            for (int j = 0; j < pos.GetChild(i).FindChild("gems").childCount; j++)
            {
                // Writes into p.gems by index, so EquipPos must already size gems to at least the
                // number of gem children.
                p.gems[j] = pos.GetChild(i).FindChild("gems").GetChild(j);
            }
            UIEventListener.Get(p.go).onClick = ShowEquipList;
            equipPos.Add(p);
        }
    }
    
    /// <summary>
    /// For each grid it takes the first pack candidate of that position's type. An empty slot
    /// always gets the candidate; a worn slot gets it only when the candidate's fast attack is
    /// higher, and the old item is then saved in perEquips. For example, an empty slot 5 adds just
    /// the candidate id, while a worn slot 6 at 80 against a candidate at 95 adds the candidate and
    /// records the old item.
    /// </summary>
    private void DressAll(GameObject go)
    {
        perEquips.Clear();
        // Caches the total attack before anything changes.
        BattleFormula.SetAtkCacahe = BattleFormula.GetTotalAtk();
        List<EquipItem> items = GlobalDataManager.packData.equipGrids;
        CmWearEquip cw = new CmWearEquip();
        for (int i = 0; i < items.Count; i++)
        {
            List<Item> _item = GlobalDataManager.packData.GetEquipByType(items[i].position);
            if (_item.Count > 0)//表示背包中存在该部位装备
            {
                if (items[i].IsNoDress)//一键穿戴
                {
                    cw.itemId.Add(_item[0].Id);
                }
                else if (BattleFormula.GetEquipAtkFast(_item[0], true) > BattleFormula.GetEquipAtkFast(items[i].item, true))
                {
                    cw.itemId.Add(_item[0].Id);
                    perEquips.Add(items[i].item);
                }
            }
        }

        // With nothing to wear it returns without setting isAllDress or sending anything.
        if (cw.itemId.Count <= 0)
        {
            return;
        }

        isAllDress = true;
        

        // The reply code matches the id ChangeEquipCallBack observes.
        SocketManager.GetInstance().SendMessage((short)7505, 2, cw, (short)7506);
    }
    #region 处理标签
    /// <summary>
    /// Tab 0 refreshes the model. Tabs 1 and 2 are gated by checkUICondition, and a failed check
    /// returns before any highlight changes, so the current tab stays open.
    /// </summary>
    void TouchTags(GameObject go)
    {
        if (go == tags[0].go)
        {
            ShowRole(GlobalDataManager.roleData.occupation);
        }

        if (go == tags[1].go)
        {
            //返回一个布尔 判断是否激活
            if (!GotoUitl.checkUICondition(1300, true))
            {
                return;
            }
        }

        //判断一哈是不是转职
        if (go == tags[2].go)
        {
            //返回一个布尔 判断是否激活
            if (!GotoUitl.checkUICondition(1200, true))
            {
                return;
            }
            // The profession tab hides the dress-all button; the other tabs show it.
            allDress.SetActive(false);
        }
        else
        {
            allDress.SetActive(true);
        }

        //每次设置的时候都要看 
        for (int i = 0; i < tags.Count; i++)
        {

            // The selected tab gets its highlight and container turned on and its extra object
            // hidden; the other tabs get the reverse. Only tab 2 has an extra object, the Equips
            // group, so the equipment slots hide while the profession tab is open.
            if (go == tags[i].go)
            {
                tags[i].hightLight.SetActive(true);
                tags[i].container.SetActive(true);
                if (tags[i].extarGo)
                {
                    tags[i].extarGo.SetActive(false);
                }
            }
            else
            {
                tags[i].hightLight.SetActive(false);
                tags[i].container.SetActive(false);
                if (tags[i].extarGo)
                {
                    tags[i].extarGo.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Builds the three tabs in index order. The equipment group is attached as tab 2's extra
    /// object.
    /// </summary>
    private void SetTags()
    {
        tags = new List<TagSelf>();
        TagSelf info = new TagSelf();
        info.go = RightWidget.FindChild("Tag/btn_up").gameObject;
        info.hightLight = RightWidget.FindChild("Tag/btn_up/hightlight").gameObject;
        info.container = abContainer.gameObject;
        tags.Add(info);

        info = new TagSelf();
        info.go = RightWidget.FindChild("Tag/btn_middle").gameObject;
        info.hightLight = RightWidget.FindChild("Tag/btn_middle/hightlight").gameObject;
        info.container = skiContaine.gameObject;
        tags.Add(info);
        info = new TagSelf();
        info.go = RightWidget.FindChild("Tag/btn_down").gameObject;
        info.hightLight = RightWidget.FindChild("Tag/btn_down/hightlight").gameObject;
        info.container = preContainer.gameObject;
        info.extarGo = LeftWidget.FindChild("Equips").gameObject;
        tags.Add(info);
    }
    #endregion

}
