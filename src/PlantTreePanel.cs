/*
 * Lets the player plant a tree on the land chosen in PlantMainPanel, with tree toggles on the
 * left, four fertilizer toggles and a content area for the guarding pet and expected harvest.
 * Selection lives in chooseLeftIndex, chooseManureIndex and choosePetInfo. InitLeftToggle redraws
 * the trees and calls InitPlantToggle for the selected one, which calls InitContent for the
 * selected fertilizer. Tree and fertilizer ids are read back by parsing toggle GameObject names,
 * which those methods set to 1-based indexes. A plant click sends a request, and the reply handler
 * updates PlantTreeData and returns to the main plant panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages.ActivityMessage;

public class PlantTreePanel :BasePanel {


    /// <summary>
    /// Zero-based index of the selected tree in btn_trees; the tree id is this plus one once the
    /// toggle names are set.
    /// </summary>
    private int chooseLeftIndex = 0;


    /// <summary>
    /// Index into btn_chooses; the fertilizer id is this plus one. Reset to 0 when the tree changes
    /// or the panel is disabled.
    /// </summary>
    private int chooseManureIndex = 0;

    /// <summary>
    /// Null means no pet, which InitContent turns into pet id -1 for the harvest calculations.
    /// </summary>
    private PetInfo choosePetInfo = null;

    private GameObject btn_close;

    private UILabel txt_title;

    private UIToggle[] btn_trees;

    private List<UIToggle> btn_chooses;

    private Transform content;

    private GameObject btn_plant;

    private GameObject petIconGrid;

    private bool isShowContent = true;

    /// <summary>
    /// True until the first InitPanel, so toggle click handlers are assigned only once across
    /// repeated enables.
    /// </summary>
    private bool isInit = true;
    #region 初始化
    protected override void InitComponent()
    {
        base.InitComponent();
        btn_close = transform.FindChild("window/top/btn_close").gameObject;
        txt_title = transform.FindChild("window/top/txt_title").GetComponent<UILabel>();
        // Tree ids follow the order in which GetComponentsInChildren returns the toggles.
        btn_trees = transform.FindChild("leftBg").GetComponentsInChildren<UIToggle>();
        btn_chooses = new List<UIToggle>();
        btn_chooses.Add(transform.FindChild("btn_chooseA").GetComponent<UIToggle>());
        btn_chooses.Add(transform.FindChild("btn_chooseB").GetComponent<UIToggle>());
        btn_chooses.Add(transform.FindChild("btn_chooseC").GetComponent<UIToggle>());
        btn_chooses.Add(transform.FindChild("btn_chooseD").GetComponent<UIToggle>());
        content = transform.FindChild("content");
        btn_plant = transform.FindChild("btn_plant").gameObject;
        petIconGrid = content.FindChild("outline").gameObject;
        InitLanguage();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_close).onClick = OnClickClose;
        UIEventListener.Get(btn_plant).onClick = OnClickPlant;
        UIEventListener.Get(petIconGrid).onClick = OnClickIcon;
        MessageCenter.GetInstance().addObsever(2006, 2, OnPlantTreeCallBack);
        MessageCenter.GetInstance().AddEventListener("ChooseWatchPet", OnChooseWatchPet);
        InitPanel();
    }
    #endregion
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(2006, 2, OnPlantTreeCallBack);
        MessageCenter.GetInstance().RemoveEventListener("ChooseWatchPet", OnChooseWatchPet);
        // Selection is cleared on disable, so reopening starts on the first tree, first fertilizer
        // and no pet.
        chooseLeftIndex = 0;
        chooseManureIndex = 0;
        choosePetInfo = null;
    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitPanel() {
        InitLeftToggle();
        // Cleared only after InitLeftToggle and the nested InitPlantToggle have used it to assign
        // click handlers.
        if (isInit) {
            isInit = false;
        }
    }

    /// <summary>
    /// 初始化左边Toggle
    /// </summary>
    private void InitLeftToggle() {

        for (int i = 0; i < btn_trees.Length; i++) {
            // Names the toggle with its 1-based tree id; every later lookup parses this name to
            // get the tree.
            btn_trees[i].gameObject.name = (i + 1).ToString();
            PlantTreeInfo info = new PlantTreeInfo();
            info.id = i + 1;
            btn_trees[i].transform.FindChild("txt_name").GetComponent<UILabel>().text = info.treeName;
            MineUtil.SetSprite(btn_trees[i].transform.FindChild("outline/icon").GetComponent<UISprite>(), "atlaes_icon|NewIconAtlas", info.GetIcon());
            if (isInit)
            {
                UIEventListener.Get(btn_trees[i].gameObject).onClick = OnClickLeftToggle;
            }
            if (i == chooseLeftIndex)
            {
                btn_trees[i].Set(true);
                btn_trees[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text = info.GetDesc();
                InitPlantToggle();
            }
            else
            {
                btn_trees[i].Set(false);
                // Unselected descriptions are wrapped in an NGUI color tag; OnClickLeftToggle
                // checks for ']' so it does not wrap them twice.
                btn_trees[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text ="[643537]"+info.GetDesc()+"[-]";
            }
        }
    }

    /// <summary>
    /// 初始化国际化
    /// </summary>
    private void InitLanguage() {
        
    }

    /// <summary>
    /// 初始化右边化肥类型
    /// </summary>
    private void InitPlantToggle() {
        PlantTreeInfo info = new PlantTreeInfo();
        // The tree id comes from the toggle name set in InitLeftToggle, so this must run after it.
        info.id = int.Parse(btn_trees[chooseLeftIndex].gameObject.name);

        PlantTreeData data = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;
        for (int i = 0; i < btn_chooses.Count; i++)
        {
            // Fertilizer ids 1 to 4 match the four fixed toggles.
            int manureId = i+1;
            btn_chooses[i].gameObject.name = manureId.ToString();
            btn_chooses[i].transform.FindChild("txt_title").GetComponent<UILabel>().text = info.GetManureDesc(manureId) + StringUtil.replaceString(StringUtil.readClientLanguage(2101), new object[] { MineUtil.CountDateShort(info.GetTime(manureId)) });
            // Fertilizer 1 needs no item (OnClickPlant sends it without a pack check), so it shows
            // fixed text instead of an item name and count.
            if (i == 0)
            {
                btn_chooses[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text = StringUtil.readClientLanguage(1901);
            }
            else {
                Item item = new Item(info.GetManureItem(manureId));
                int number = GlobalDataManager.packData.GetPackItemCount(item.TemplateId);
                btn_chooses[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text = StringUtil.replaceString(StringUtil.readClientLanguage(1902), new object[]{item.NameNoColor} )+ StringUtil.replaceString(StringUtil.readClientLanguage(2010), new object[] { number });
            }

            // The preview passes pet -1 and battleNum 0, so for trees 1 to 3 the multiplier is 1
            // and the base harvest is shown.
            btn_chooses[i].transform.FindChild("txt_result").GetComponent<UILabel>().text = StringUtil.replaceString(StringUtil.readClientLanguage(1903), new object[] {data.GetHarvestDesc(info.id, manureId, -1) });
            if (i == chooseManureIndex)
            {
                btn_chooses[i].Set(true);
                // InitContent runs inside this loop only for the selected fertilizer, after its
                // toggle is set.
                InitContent();
            }
            else
            {
                btn_chooses[i].Set(false);
            }
            if (isInit)
            {
                UIEventListener.Get(btn_chooses[i].gameObject).onClick = OnClickPlantToggle;
            }
        }
    }

    /// <summary>
    /// 初始化精灵
    /// </summary>
    private void InitContent() {

        PlantTreeInfo info = new PlantTreeInfo();
        info.id = int.Parse(btn_trees[chooseLeftIndex].gameObject.name);
        int manureType = int.Parse(btn_chooses[chooseManureIndex].gameObject.name);
        PlantTreeData data = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;

        // -1 tells the harvest methods there is no pet, giving quality 0 and no power bonus.
        int leftId = 0;
        if (choosePetInfo == null)
        {
            content.FindChild("outline").GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality(1);
            content.FindChild("outline/icon").gameObject.SetActive(false);
            leftId = -1;
        }
        else
        {
            content.FindChild("outline").GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality((int)choosePetInfo.grade);
            content.FindChild("outline/icon").gameObject.SetActive(true);
            MineUtil.SetSprite(content.FindChild("outline/icon").GetComponent<UISprite>(), "atlaes_monsticon|MonsterIcon", choosePetInfo.GetHeadIcon());
            leftId = choosePetInfo.id;
        }
        // Tree 4 shows only a total text; other trees show a bonus percentage, the harvest icon
        // and a rounded total.
        if (info.id == 4)
        {
            content.FindChild("txt_result").gameObject.SetActive(false);
            content.FindChild("txt_total").gameObject.SetActive(true);
            content.FindChild("txt_addtion").gameObject.SetActive(false);
            content.FindChild("txt_desc").GetComponent<UILabel>().text = StringUtil.readClientLanguage(1904);
            content.FindChild("txt_total").GetComponent<UILabel>().text = StringUtil.readClientLanguage(1905) + data.GetHarvestDesc(info.id, manureType, leftId,0);
    
        }
        else {
            content.FindChild("txt_result").gameObject.SetActive(true);
            content.FindChild("txt_total").gameObject.SetActive(false);
            content.FindChild("txt_addtion").gameObject.SetActive(true);
            // The bonus fraction becomes a percentage, e.g. 0.5 shows as 50; the total is base ×
            // (1 + bonus) rounded, so base 100 then shows 150.
            int addition = Mathf.RoundToInt((float)(data.GetAddtitionHarvest(info.id, manureType, leftId) * 100));
            int temp = Mathf.RoundToInt( info.GetHarvest(manureType) * (1 + data.GetAddtitionHarvest(info.id, manureType, leftId)));
            content.FindChild("txt_desc").GetComponent<UILabel>().text = StringUtil.readClientLanguage(1906);
            content.FindChild("txt_addtion").GetComponent<UILabel>().text = StringUtil.replaceString(StringUtil.readClientLanguage(1907), new object[] { addition });
            MineUtil.SetSprite(content.FindChild("txt_result/icon").GetComponent<UISprite>(), "atlaes_icon|NewIconAtlas", info.GetHarvestIcon());
            content.FindChild("txt_result/txt_total").GetComponent<UILabel>().text = temp.ToString();
        }


    }
    #region 回调方法
    /// <summary>
    /// 左边的种类
    /// </summary>
    /// <param name="go"></param>
    private void OnClickLeftToggle(GameObject go)
    {
        // Matches the clicked object by name, i.e. the tree id, and resets fertilizer and pet for
        // the new tree.
        for (int i = 0; i < btn_trees.Length; i++)
        {
            if (btn_trees[i].gameObject.name == go.name)
            {
                chooseLeftIndex = i;
                chooseManureIndex = 0;
                choosePetInfo = null;
                btn_trees[i].Set(true);
                PlantTreeInfo info = new PlantTreeInfo();
                info.id = int.Parse(btn_trees[i].gameObject.name);
                btn_trees[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text = info.GetDesc();
                InitPlantToggle();
            }
            else
            {
                btn_trees[i].Set(false);
                string temp = btn_trees[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text;
                // Wraps only text with no ']' after its first character, so descriptions already
                // tagged in InitLeftToggle are left as they are.
                if (temp.IndexOf("]") <= 0)
                {
                    btn_trees[i].transform.FindChild("txt_desc").GetComponent<UILabel>().text = "[643537]" + temp + "[-]";
                }
            }
        }

    }
    /// <summary>
    /// 右边糙化肥类型
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPlantToggle(GameObject go)
    {
        for (int i = 0; i < btn_chooses.Count; i++)
        {
            if (btn_chooses[i].gameObject.name == go.name)
            {
                chooseManureIndex = i;
                btn_chooses[i].Set(true);
                InitContent();
            }
            else
            {
                btn_chooses[i].Set(false);
            }
        }
    }
    /// <summary>
    /// 关闭回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClickClose(GameObject go)
    { 
        hide();
        // Closing reopens the main plant panel instead of only hiding this one.
        UIManager.instance.showPanel(PanelName.PlantTreeMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PlantMainPanel));
    }
    /// <summary>
    /// 种树的回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPlant(GameObject go) {
        PlantTreeInfo info = new PlantTreeInfo();
        info.id = int.Parse(btn_trees[chooseLeftIndex].gameObject.name);
        int manureId = int.Parse(btn_chooses[chooseManureIndex].gameObject.name);
        Item item = new Item(info.GetManureItem(manureId));
        // Fertilizer 1 is sent at once; others need at least one in the pack, otherwise a dialog
        // offers the item for its diamond price.
        if (manureId == 1)
        {
            SendPlantMsg(info, manureId);
        }
        else if (GlobalDataManager.packData.GetPackItemCount(item.TemplateId) > 0)
        {
            SendPlantMsg(info, manureId);
        }
        else
        {
            DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112), StringUtil.replaceString(StringUtil.readClientLanguage(2009), new object[] { item.NameNoColor, item.MoneyJewel }), (object data) =>
            {
                // Diamonds are checked when the callback given to the dialog runs, not when the
                // dialog opens.
                if (GlobalDataManager.roleData.moneyJewel >= item.MoneyJewel)
                {
                    SendPlantMsg(info, manureId);
                }
                else {
                    FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(3), 1f);
                } 
            }, string.Empty, string.Empty);
        } 
    }

    private void SendPlantMsg(PlantTreeInfo info,int manuerId) {
        CmPlanttree mgs = new CmPlanttree();
        mgs.landId = PlantMainPanel.chooseLandID;
        mgs.treeId = info.id;
        mgs.manureId = manuerId;
        // A pet is optional except for tree 4, for which the request is not sent without one.
        if (choosePetInfo != null)
        {
            mgs.petTemplateId = choosePetInfo.id;
        }
        else if (choosePetInfo == null && mgs.treeId == 4) {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1908), 1f);
            return;
        }
        // The reply is expected on id 2006, the pair OnPlantTreeCallBack listens on.
        SocketManager.GetInstance().SendMessage(2005, 2, mgs, 2006);
    }
    /// <summary>
    /// 打开选择宠物界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickIcon(GameObject go) {
        UIManager.instance.showPanel(PanelName.ChoosePetPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(ChoosePetPanel));
        ChoosePetPanel panel = UIManager.instance.getPanel(PanelName.ChoosePetPanel) as ChoosePetPanel;
        // The pet panel is given the current tree and fertilizer ids, parsed from the selected
        // toggle names.
        panel.InitData(int.Parse(btn_trees[chooseLeftIndex].gameObject.name), int.Parse(btn_chooses[chooseManureIndex].gameObject.name));
    }
    /// <summary>
    /// 种树的回调
    /// </summary>
    /// <param name="sm"></param>
    private void OnPlantTreeCallBack(SocketMessage sm) {
        SmPlanttree sp = SocketManager.GetInstance().DeserializeProtoBuf<SmPlanttree>(sm.data);
        if (sp.bor)
        {
            PlantTreeData data = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;
            // updateData replaces the land's record and posts UpdateLandData before this panel
            // hides.
            data.updateData(sp.msgLandData);
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1909), 1f);
            hide();
            UIManager.instance.showPanel(PanelName.PlantTreeMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PlantMainPanel));
        }
        else {
            FeedBackPanel.instance.ShowPanel(sp.info, 1f);
        }
    }

    private void OnChooseWatchPet(object obj) {
        PetInfo info = obj as PetInfo;
        // A null or non-PetInfo payload keeps the current pet but still redraws.
        if (info != null) {
            choosePetInfo = info;
        }
        InitPlantToggle();
        InitContent();
    }
    #endregion
}
