/*
 * Drives the panel that raises the zfsj level of the equipment worn at one position, and defines
 * EquipItem, the wrapper that the panel and other code use to read one equipment grid. InitPanel
 * loads the grid from packData and clears the four-slot selection array. It then fills the two top
 * items with the current and next level bonus text and refreshes the middle grid and the rate and
 * gold labels. Selections arrive through ClickBottomItem or the "UpdataZFSelectItem" event, and
 * ClickUp checks the selection before sending a CmZfsjUpRank request. EquipItem passes its
 * properties through to EquipmentGridData and derives gem, enhancement and zfsj values from config
 * tables, caching the score and the attribute row.
 */
using UnityEngine;
using com.talneria.game.logic.messages;
using System.Collections.Generic;
using ProtoBuf;
using System.Linq;
using com.talneria.game.logic.messages.ItemMessage;
public class QiangHuaZFPanel : MonoBehaviour
{
    /// <summary>
    /// Caps the level whose stone ClickAddIcon previews, so at level 12 it asks for level 12's
    /// stone rather than 13's.
    /// </summary>
    private int maxLv = 12;
    /// <summary>
    /// Starts as an empty EquipItem and is replaced by InitPanel with the grid for the chosen
    /// position.
    /// </summary>
    private EquipItem equip = new EquipItem();
    private List<int> _types = new List<int>() { 7, 8, 10 };

    /// <summary>
    /// Set by ClickMiddleItem from the clicked child's name before QiangHuaItemPanel is opened;
    /// public static, so it can be read without a reference to this panel.
    /// </summary>
    public static int selectPos;
    /// <summary>
    /// Copy of the equipment's zfsj level taken in InitPanel.
    /// </summary>
    public static int zfLv;
    /// <summary>
    /// Template ids as strings, with empty meaning nothing chosen: 0 is the rising stone, 1 and 2
    /// are luck stones, 3 is the guarantee item. It is cleared by InitPanel and read by
    /// UpdateRateAndMoney, UpdateMiddleGrid and ClickUp.
    /// </summary>
    public static string[] selectPosId = new string[4];
    /// <summary>
    /// Equipment position given to InitPanel; it is sent as the request's position.
    /// </summary>
    private int pos;
    private Transform middleGrid;
    private UILabel txt_rate;
    private UILabel txt_spend;
    private GameObject btn_up;

    private QiangHuaTopItem TL;
    private QiangHuaTopItem TR;

    /// <summary>
    /// Caches the child lookups and attaches the top and bottom item components once per instance,
    /// before OnEnable wires clicks to them.
    /// </summary>
    private void Awake()
    {
        middleGrid = transform.FindChild("MiddleGrid");
        txt_rate = transform.FindChild("txt_rate").GetComponent<UILabel>();
        txt_spend = transform.FindChild("txt_spend").GetComponent<UILabel>();
        btn_up = transform.FindChild("btn_up").gameObject;

        TL = transform.FindChild("TopItemL").gameObject.AddComponent<QiangHuaTopItem>();
        TR = transform.FindChild("TopItemR").gameObject.AddComponent<QiangHuaTopItem>();

        // Each middle child gets a QiangHuaBottomItem, which UpdateMiddleGrid later fetches with
        // GetComponent.
        for(int i = 0; i < middleGrid.childCount; i++)
        {
            middleGrid.GetChild(i).gameObject.AddComponent<QiangHuaBottomItem>();
        }
    }

    /// <summary>
    /// The "=" assignment replaces any earlier click handler on each child and its "addIcon".
    /// OnDisable undoes these with "-=" and removes the event listener, so re-enabling does not
    /// stack handlers.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < middleGrid.childCount; i++)
        {
            UIEventListener.Get(middleGrid.GetChild(i).gameObject).onClick = ClickMiddleItem;
            UIEventListener.Get(middleGrid.GetChild(i).FindChild("addIcon").gameObject).onClick = ClickAddIcon;
        }
        UIEventListener.Get(btn_up).onClick = ClickUp;
        MessageCenter.GetInstance().AddEventListener("UpdataZFSelectItem", CMUpdate);
    }

    void OnDisable()
    {
        for (int i = 0; i < middleGrid.childCount; i++)
        {
            UIEventListener.Get(middleGrid.GetChild(i).gameObject).onClick -= ClickMiddleItem;
            UIEventListener.Get(middleGrid.GetChild(i).FindChild("addIcon").gameObject).onClick -= ClickAddIcon;
        }
        UIEventListener.Get(btn_up).onClick -= ClickUp;
        MessageCenter.GetInstance().RemoveEventListener("UpdataZFSelectItem", CMUpdate);
    }
    /// <summary>
    /// Clears the selections first, so the refresh at the end does not show stones chosen for a
    /// previously opened position. For example, at level 3 TL gets level 3's bonus and TR gets
    /// level 4's.
    /// </summary>
    public void InitPanel(int _pos)
    {
        //初始化阶石

        for (int i = 0; i < selectPosId.Length; i++)
        {
            selectPosId[i] = string.Empty;
        }
        equip = GlobalDataManager.packData.GetRoleEquipGrid(_pos);
        pos = _pos;
        zfLv = equip.zfsjLv;
        string next = string.Empty;
        // At the top level next stays empty, so TR still shows level+1 but with no bonus text.
        if (!equip.CheckZfIsMax())
        {
            next = GetUpAbParameter(equip.zfsjLv + 1);
        }
        TL.ZFInit(ItemConst.PosIconName(pos), equip.zfsjLv, GetUpAbParameter(equip.zfsjLv));
        TR.ZFInit(ItemConst.PosIconName(pos), equip.zfsjLv + 1, next);
        UpdateData();
    }
    /// <summary>
    /// Event handler for "UpdataZFSelectItem"; it ignores the payload and refreshes the same way as
    /// UpdateData.
    /// </summary>
    void CMUpdate(object o)
    {
        UpdateMiddleGrid();
        UpdateRateAndMoney();
    }
    private void UpdateData()
    {
        UpdateMiddleGrid();
        UpdateRateAndMoney();
    }

    /// <summary>
    /// Child index selects the item type: 0 reads type 7, 1 and 2 read type 8, 3 reads type 10.
    /// </summary>
    private void UpdateMiddleGrid()
    {
        List<Item> items=new List<Item>();
        for (int i = 0; i < middleGrid.childCount; i++)
        {
            switch (i)
            {
                case 0:
                    items = GlobalDataManager.packData.GetItemByType(7);
                    break;
                case 1:
                case 2:
                    items = GlobalDataManager.packData.GetItemByType(8);
                    break;
                case 3:
                    items = GlobalDataManager.packData.GetItemByType(10);
                    break;
            }
            // With none of that type in the pack, the slot is set empty with no id; otherwise it
            // gets the slot's selected id, which may itself be empty.
            if(items.Count<=0)
            {
                middleGrid.GetChild(i).GetComponent<QiangHuaBottomItem>().ZFInit(true, string.Empty);
            }
            else
            {
                middleGrid.GetChild(i).GetComponent<QiangHuaBottomItem>().ZFInit(false, selectPosId[i]);
            }
        }
    }

    /// <summary>
    /// The rate is the next level's base "上升概率" plus the "功能类型脚本" value of each chosen luck stone.
    /// For example, a base of 40 with two stones worth 10 each shows "成功率:60%". Slots 0 and 3 do
    /// not change the shown rate.
    /// </summary>
    private void UpdateRateAndMoney()
    {
        if(equip.CheckZfIsMax())
        {
            txt_rate.text = "成功率：";
            // At the top level only the captions are shown, with no numbers.
            txt_spend.text = "所需金币：";
        }
        else
        {
            int rate = int.Parse(ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", (equip.zfsjLv + 1).ToString(), "上升概率"));
            if(selectPosId[1]!=string.Empty)
            {
                rate += int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", selectPosId[1], "功能类型脚本"));
            }
            if (selectPosId[2] != string.Empty)
            {
                rate += int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", selectPosId[2], "功能类型脚本"));
            }
            //设置概率
            txt_rate.text = "成功率:" + rate.ToString() + "%";
            // The gold cost comes from the same next-level row of zfsjTemplate as the base rate.
            txt_spend.text = "所需金币：" + ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", (equip.zfsjLv + 1).ToString(), "所需金币");
        }
    }

    /// <summary>
    /// Chooses the placeholder template for a slot. Slot 0 uses the next level's "升阶石编号", slots 1
    /// and 2 use the first two comma-separated entries of itemSysSetingTemplate row 10, and slot 3
    /// uses row 4. It then shows the add icon.
    /// </summary>
    private void SetDefaultIcon(int i)
    {
        string icon = string.Empty;
        string[] ss = ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", "10", "参数").Split(',');
        switch (i)
        {
            case 0:
                icon = ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", (equip.zfsjLv + 1).ToString(), "升阶石编号");
                break;
            case 1:
                icon = ss[0];
                break;
            case 2:
                icon = ss[1];
                break;
            case 3:
                icon = ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", "4", "参数");
                break;
        }
        middleGrid.GetChild(i).FindChild("addIcon").gameObject.SetActive(true);
        middleGrid.GetChild(i).GetComponent<PackGrid>().SetIcon(icon);
    }

    //获得升阶石信息
    private List<Item> GetLuckStone(List<Item> items)
    {
        // Type 7 items are kept only when their FunTypeScript level is above the current level,
        // while all other types pass. At level 3, a stone marked 3 is dropped and one marked 4 is
        // kept.
        List<Item> its = new List<Item>();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Type == 7)
            {
                if (int.Parse(items[i].FunTypeScript) > equip.zfsjLv)
                {
                    its.Add(items[i]);
                }
            }
            else
            {
                its.Add(items[i]);
            }
        }
        return its;
    }


    private void ClickMiddleItem(GameObject go)
    {
        // The child's name must be a number, since it is parsed into selectPos.
        selectPos = int.Parse(go.name);
        UIManager.instance.showPanel(PanelName.QiangHuaItemPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(QiangHuaItemPanel));
    }

    /// <summary>
    /// Uses the slot child's name ("0" to "3") to pick the same ids as SetDefaultIcon, except that
    /// slot 0 clamps the level to maxLv. Any other name leaves id empty, which int.Parse rejects
    /// with a FormatException.
    /// </summary>
    private void ClickAddIcon(GameObject go)
    {
        string[] ss = ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", "10", "参数").Split(',');
        string id = string.Empty;
        // This local hides the static zfLv, which is left unchanged here.
        int zfLv;
        switch (go.transform.parent.name)
        {
            case "0":
                zfLv = equip.zfsjLv < maxLv ? equip.zfsjLv + 1 : maxLv;
                id = ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", zfLv.ToString(), "升阶石编号");
                break;
            case "1":
                id = ss[0];
                break;
            case "2":
                id = ss[1]; ;
                break;
            case "3":
                id = ConfigDataHelper.GetInstance().GetValue("itemSysSetingTemplate", "4", "参数"); ;
                break;
        }
        ItemOutputInfoPanel.instance.InitPanel(int.Parse(id));
    }

    /// <summary>
    /// Puts the clicked pack item into a slot by its type, and each placement refreshes through
    /// UpdateData. A rising stone fills slot 0 only while it is empty. A luck stone fills slot 1,
    /// then slot 2, and is ignored when both are full. Any other type fills slot 3 only while it is
    /// empty.
    /// </summary>
    private void ClickBottomItem(GameObject go)
    {
        Item item = go.GetComponent<PackGrid>().item;
        if (item != null)
        {
            // Built for every item, but shown only in the rising stone confirmation dialog.
            string str = "你选中的为" + item.FunTypeScript + "阶进阶石，请确认是否放入";
            if(item.Type==7)//升阶石
            {
                if (selectPosId[0] == string.Empty)
                {
                    // A stone more than one level above the current one needs confirmation. At
                    // level 3, a stone marked 5 opens the dialog, while one marked 4 is placed at
                    // once. The slot is filled only inside the dialog callback.
                    if (int.Parse(item.FunTypeScript) > equip.zfsjLv + 1)
                    {
                        DialogueTipsPanel.instance.ShowPanel("提示", str, (a) =>
                        {
                            selectPosId[0] = item.TemplateId.ToString();
                            UpdateData();
                        }, string.Empty, string.Empty);
                    }
                    else
                    {
                        selectPosId[0] = item.TemplateId.ToString();
                        UpdateData();
                    }
                }
            }
            else if (item.Type == 8)//幸运石
            {
                // A stone held only once cannot take both luck slots. With two or more of the same
                // template, both slots may hold the same id.
                if(item.Count==1&& (selectPosId[1] == item.TemplateId.ToString() || selectPosId[2] == item.TemplateId.ToString()))
                {

                }
                else if (selectPosId[1] == string.Empty)
                {
                    selectPosId[1] = item.TemplateId.ToString();
                    UpdateData();
                }
                else if (selectPosId[2] == string.Empty)
                {
                    selectPosId[2] = item.TemplateId.ToString();
                    UpdateData();
                }
            }
            else//保底
            {
                if (selectPosId[3] == string.Empty)
                {
                    selectPosId[3] = item.TemplateId.ToString();
                    UpdateData();
                }
            }
        }
    }

    /// <summary>
    /// Checks run in order (top level, stone chosen, gold), and the first failure shows feedback
    /// and stops. Luck stone counts in the pack are not rechecked here.
    /// </summary>
    private void ClickUp(GameObject go)
    {
        if (equip.CheckZfIsMax())
        {
            FeedBackPanel.instance.ShowPanel("已经是最高阶", 1f);
            return;
        }
        if (selectPosId[0] == string.Empty)
        {
            FeedBackPanel.instance.ShowPanel("未选择升阶石", 1f);
            return;
        }
        if (!equip.CheckZfMomeyIsEnough())
        {
            FeedBackPanel.instance.ShowPanel("金币不足", 1f);
            return;
        }
        CmZfsjUpRank message = new CmZfsjUpRank();
        message.position = pos;
        message.upRankImteTemplateId = int.Parse(selectPosId[0]);

        List<int> itemTypes = new List<int>();
        if (selectPosId[1] != string.Empty)
        {
            itemTypes.Add(int.Parse(selectPosId[1]));
        }
        if (selectPosId[2] != string.Empty)
        {
            itemTypes.Add(int.Parse(selectPosId[2]));
        }
        // Appended in slot order with empty slots skipped, so the request carries zero to two luck
        // stone ids.
        message.luckyImteTemplateId.AddRange(itemTypes);
        if (selectPosId[3] != string.Empty)
        {
            message.ensureImteTemplateId = int.Parse(selectPosId[3]);
        }
        else
        {
            // -1 is sent when no guarantee item is chosen.
            message.ensureImteTemplateId = -1;
        }

        SocketManager.GetInstance().SendMessage(7518, 2, message, 7519);
    }

    /// <summary>
    /// Reads the level's "提升属性的参数" from zfsjTemplate; a value of 15 gives "装备额外属性：+15%".
    /// </summary>
    private string GetUpAbParameter(int lv)
    {
        return "装备额外属性：+" + ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", lv.ToString(), "提升属性的参数") + "%";
    }
}
/// <summary>
/// Read and write properties pass straight through to the wrapped EquipmentGridData. The private
/// fields cache the last score and the attribute row, each keyed by the values they were computed
/// from.
/// </summary>
public class EquipItem
{
    /// <summary>
    /// _sqzyLv and _zfsjLv are the levels used for the cached _qhscore; a getter call with both
    /// levels unchanged returns the cache.
    /// </summary>
    private int _sqzyLv ;
    private int _zfsjLv;
    private float _qhscore;
    private int _pos;
    /// <summary>
    /// _pos and _occupation key the cached _abParameter and _abIndex, which AbIndex and AbParameter
    /// share.
    /// </summary>
    private int _occupation;
    private float _abParameter;
    private int _abIndex;
    /// <summary>
    /// Gives parameterless instances a backing object, so the pass-through properties have
    /// somewhere to read and write.
    /// </summary>
    private EquipmentGridData data = new EquipmentGridData();

    private BaseAttribute ExtraBa { get; set; }

    public EquipItem()
    {
    }
    /// <summary>
    /// Writes the position and item data into the default backing object.
    /// </summary>
    public EquipItem(int pos, ItemData _data)
    {
        this.position = pos;
        this.itemData = _data;
    }
    /// <summary>
    /// Wraps the given object itself, so property writes change it.
    /// </summary>
    public EquipItem(EquipmentGridData _data)
    {
        this.data = _data;
    }

    //===============================================================
    //服务器消息
    //===============================================================
    public int position { get { return data.position; } set { data.position = value; } }
    public ItemData itemData { get { return data.itemData; } set { data.itemData = value; } }
    public int sqzyLv { get { return data.sqzyLv; } set { data.sqzyLv = value; } }
    public int zfsjLv { get { return data.zfsjLv; } set { data.zfsjLv = value; } }
    public bool openGem { get { return data.openGem; } set { data.openGem = value; } }
    public List<GemData> gemData { get { return data.gemData; } }


    //------------------------------------
    public bool IsNoDress
    {
        // An empty slot is one with no itemData.
        get { return itemData == null ? true : false; }
    }

    public Item item
    {
        // Builds a new Item on every access, so code that reads item several times gets a separate
        // Item each time.
        get { return itemData == null ? null : new Item(itemData); }
    }
    //获取宝石等级
    public int GetGemLv()
    {
        // Takes the first three ids of gem row type 1 for this position and records the owned
        // level of each. It returns the lowest of the three, so levels 4, 2 and 5 give 2, and an
        // id with no owned gem keeps 0, which makes the result 0. Ids must hold at least three
        // entries.
        string[] Ids = GlobalDataManager.packData.GetGemRowData(position, 1);
        int[] lvs = new int[3];
        for (int i = 0; i < gemData.Count; i++)
        {
            if (gemData[i].gemId == int.Parse(Ids[0]))
            {
                lvs[0] = gemData[i].gemLv;
            }

            if (gemData[i].gemId == int.Parse(Ids[1]))
            {
                lvs[1] = gemData[i].gemLv;
            }

            if (gemData[i].gemId == int.Parse(Ids[2]))
            {
                lvs[2] = gemData[i].gemLv;
            }
        }
        int n = 0;
        for (int i = 0; i < lvs.Length; i++)
        {
            // The first pass seeds n with lvs[0], and later passes only lower it.
            if (i == 0)
            {
                n = lvs[i];
            }

            if (lvs[i] < n)
            {
                n = lvs[i];
            }
        }
        return n;
    }

    public string[] GetIcons()
    {
        // Returns one icon per id of gem row type 6, in the same order. Each icon comes from
        // sjfsGemLvTemplate for the gem's id and level, and an id with no owned gem gets an empty
        // string.
        string[] kks = GlobalDataManager.packData.GetGemRowData(position, 6);
        string[] ss = new string[kks.Length];
        for (int i = 0; i < kks.Length; i++)
        {
            bool isHaveGemData = false;
            for (int j = 0; j < gemData.Count; j++)
            {
                if (gemData[j].gemId.ToString() == kks[i])
                {
                    RowData ro = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("sjfsGemLvTemplate", new string[] { "宝石编号", gemData[j].gemId.ToString(), "等级", gemData[j].gemLv.ToString() });
                    ss[i] = ConfigDataHelper.GetInstance().GetValue(ro, "宝石图标");
                    isHaveGemData = true;
                    break;
                }
            }
            if (!isHaveGemData)
            {
                ss[i] = string.Empty;
            }
        }
        return ss;
    }

    /// <summary>
    /// Adds each gem's level value to the attribute index named in sjfsGemTemplate; gems at level 0
    /// add nothing.
    /// </summary>
    public BaseAttribute GetGemAb(BaseAttribute mixAb)
    {
        for (int i = 0; i < gemData.Count; i++)
        {
            if (gemData[i].gemLv > 0)
            {
                int index = int.Parse(ConfigDataHelper.GetInstance().GetValue("sjfsGemTemplate", gemData[i].gemId.ToString(), "属性索引"));
                RowData rowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("sjfsGemLvTemplate", new string[] { "宝石编号", gemData[i].gemId.ToString(), "等级", gemData[i].gemLv.ToString() });
                float ab = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "属性值"));
                mixAb = ItemConst.AddValue(mixAb, index, ab);
            }
        }
        return mixAb;
    }

    /// <summary>
    /// Adds the enhancement value at sqzyLv to the attribute index found for this position and
    /// occupation, and only when something is worn.
    /// </summary>
    public BaseAttribute GetSqzyAb(BaseAttribute mixAb)
    {
        if (!IsNoDress)
        {
            mixAb = ItemConst.AddValue(mixAb, AbIndex, GetMainAtk(sqzyLv));
        }
        return mixAb;
    }

    /// <summary>
    /// Each of the eleven stats adds ceil(base × rate), rounded per stat: an HP of 250 at rate 0.15
    /// gives 37.5, which adds 38. GetExtraRate is read from config again for each stat.
    /// </summary>
    public BaseAttribute GetZusjAb(BaseAttribute mixAb)
    {
        if (!IsNoDress)
        {
            mixAb.HP += Mathf.Ceil(item.AbMsg.HP * GetExtraRate());
            mixAb.MP += Mathf.Ceil(item.AbMsg.MP * GetExtraRate());
            mixAb.crit += Mathf.Ceil(item.AbMsg.crit * GetExtraRate());
            mixAb.antiknock += Mathf.Ceil(item.AbMsg.antiknock * GetExtraRate());
            mixAb.physicalAttack += Mathf.Ceil(item.AbMsg.physicalAttack * GetExtraRate());
            mixAb.physicalDefense += Mathf.Ceil(item.AbMsg.physicalDefense * GetExtraRate());
            mixAb.spellAttack += Mathf.Ceil(item.AbMsg.spellAttack * GetExtraRate());
            mixAb.spellDefense += Mathf.Ceil(item.AbMsg.spellDefense * GetExtraRate());
            mixAb.hit += Mathf.Ceil(item.AbMsg.hit * GetExtraRate());
            mixAb.dodge += Mathf.Ceil(item.AbMsg.dodge * GetExtraRate());
            mixAb.speed += Mathf.Ceil(item.AbMsg.speed * GetExtraRate());
        }
        return mixAb;
    }
    //获取强化得分
    public float GetQiangHuaScore
    {
        get
        {
            // When nothing is worn it returns 0 and leaves the cache alone. Otherwise the score is
            // the attack formula for the main attribute name and value, plus the attack formula
            // over the extra attributes, rounded up.
            if (!IsNoDress)
            {
                if (sqzyLv == _sqzyLv && zfsjLv == _zfsjLv)
                {
                    return _qhscore;
                }
                _sqzyLv = sqzyLv;
                _zfsjLv = zfsjLv;

                _qhscore = BattleFormula.GetAttack(GetMainName(), GetMainAtk(sqzyLv));
                // Starts from a fresh BaseAttribute so the extra values from an earlier call are
                // not added again.
                ExtraBa = new BaseAttribute();
                ExtraBa = GetZusjAb(ExtraBa);
                _qhscore += BattleFormula.GetAttack(ExtraBa);

                _qhscore = Mathf.Ceil(_qhscore);
                return _qhscore;
            }
            else
                return 0;
        }
    }
    private int AbIndex
    {
        // On a cache miss it scans the sqzyAbTemplate rows for this position, each listing
        // occupations separated by '#'. A matching row sets both the parameter and the index, so
        // the last match wins. With no match, the old values stay while the new key is still
        // stored.
        get
        {
            if (_pos == position && _occupation == GlobalDataManager.roleData.occupation)
            {
                return _abIndex;
            }
            _pos = position;
            _occupation = GlobalDataManager.roleData.occupation;
            List<RowData> rowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueRows("sqzyAbTemplate", new string[] { "部位索引", position.ToString() });
            for (int i = 0; i < rowData.Count; i++)
            {
                string[] job = ConfigDataHelper.GetInstance().GetValue(rowData[i], "职业ID").Split('#');
                foreach (string job_id in job)
                {
                    if (job_id == GlobalDataManager.roleData.occupation.ToString())
                    {
                        _abParameter = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowData[i], "强化属性的参数"));
                        _abIndex = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData[i], "强化属性索引"));
                    }
                }
            }
            return _abIndex;
        }
    }
    private float AbParameter
    {
        // Same lookup and shared cache as AbIndex, so calling either getter refreshes both values.
        get
        {
            if (_pos == position && _occupation == GlobalDataManager.roleData.occupation)
            {
                return _abParameter;
            }
            _pos = position;
            _occupation = GlobalDataManager.roleData.occupation;
            List<RowData> rowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueRows("sqzyAbTemplate", new string[] { "部位索引", position.ToString() });
            for (int i = 0; i < rowData.Count; i++)
            {
                string[] job = ConfigDataHelper.GetInstance().GetValue(rowData[i], "职业ID").Split('#');
                foreach (string job_id in job)
                {
                    if (job_id == GlobalDataManager.roleData.occupation.ToString())
                    {
                        _abParameter = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowData[i], "强化属性的参数"));
                        _abIndex = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData[i], "强化属性索引"));
                    }
                }
            }
            return _abParameter;
        }
    }

    //获取强化值
    public float GetMainAtk(int lv)
    {
        // Passes the parameter, the level and the item's level and quality to BattleFormula;
        // returns 0 when nothing is worn.
        if (!IsNoDress)
        {
            return BattleFormula.GetSqzyAtk(AbParameter, lv, item.Lv, item.Quality);
        }
        else
        {
            return 0;
        }
    }


    //获取转换比
    public float GetExtraRate()
    {
        // Turns the current level's percent into a fraction, so 15 becomes 0.15.
        return float.Parse(ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", zfsjLv.ToString(), "提升属性的参数")) / 100f;
    }

    public string GetMainName()
    {
        if (!IsNoDress)
        {
            // Looks up the display name of the attribute index chosen by AbIndex.
            return ItemConst.AbName(AbIndex);
        }
        else
            return string.Empty;
    }

    //判断是否达到最大强化等级
    public bool CheckSqzyIsMax()
    {
        // Max means sqzyLv has reached roleData.maxLv.
        if (sqzyLv >= GlobalDataManager.roleData.maxLv)
        {
            return true;
        }
        return false;
    }
    //判断金币是否足够
    public bool CheckSqzyMoneyIsEnough()
    {
        // Returns false once sqzyLv reaches the role's level, whatever the gold. Otherwise it
        // compares the next level's cost with the gold held, and an equal amount counts as enough.
        if (sqzyLv < GlobalDataManager.roleData.lv)
        {
            string moneyNum = ConfigDataHelper.GetInstance().GetValue("sqzyTemplate", (sqzyLv + 1).ToString(), "所需金币");
            if (int.Parse(moneyNum) <= GlobalDataManager.roleData.moneyGold)
            {
                return true;
            }
        }
        return false;
    }

    //判断强化道具数量是否足够
    public bool CheckSqzykItemIsEnough()
    {
        if (sqzyLv < GlobalDataManager.roleData.lv)
        {
            // "所需道具" is read as "id,count". With fewer than two parts no item is required, so the
            // check passes while sqzyLv is still below the role level.
            string item = ConfigDataHelper.GetInstance().GetValue("sqzyTemplate", (sqzyLv + 1).ToString(), "所需道具");
            string[] ss = item.Split(',');
            if (ss.Length >= 2)
            {
                int qhNum = GlobalDataManager.packData.GetPackItemCount(int.Parse(ss[0]));
                if (qhNum >= int.Parse(ss[1]))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    //判断转阶是否达到顶级
    public bool CheckZfIsMax()
    {
        // The cap is packData.zfMaxLv, not the panel's maxLv.
        if (zfsjLv >= GlobalDataManager.packData.zfMaxLv)
        {
            return true;
        }
        return false;
    }

    //判断转阶金币是否足够
    public bool CheckZfMomeyIsEnough()
    {
        if (zfsjLv < GlobalDataManager.packData.zfMaxLv)
        {
            // Uses the next level's "所需金币", and gold equal to the cost is enough.
            int moneyNum = int.Parse(ConfigDataHelper.GetInstance().GetValue("zfsjTemplate", (zfsjLv + 1).ToString(), "所需金币"));
            if (GlobalDataManager.roleData.moneyGold >= moneyNum)
            {
                return true;
            }
        }
        return false;
    }

    //判断转阶升阶石是否足够
    public bool ChecZfItemIsEnough()
    {
        if (zfsjLv < GlobalDataManager.packData.zfMaxLv)
        {
            // Any type 7 stone whose level number is above the current level is enough, whatever
            // its count. This is the same rule GetLuckStone uses.
            List<Item> items = GlobalDataManager.packData.GetItemByType(7);
            for (int i = 0; i < items.Count; i++)
            {
                if (int.Parse(items[i].FunTypeScript) > zfsjLv)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //判断镶嵌栏是否能开启
    public bool CheckSjCanOpen()
    {
        if (!openGem)
        {
            // Used only while the slot is closed; the open cost for this position is read as
            // "id,count".
            string[] ss = ConfigDataHelper.GetInstance().GetValue("sjfsOpenGemTemplate", position.ToString(), "开启所需道具").Split(',');
            int num = GlobalDataManager.packData.GetPackItemCount(int.Parse(ss[0]));
            if (num >= int.Parse(ss[1]))
            {
                return true;
            }
        }
        return false;
    }

    //判断能否镶嵌宝石
    public bool CheckSjCanUse()
    {
        // Needs the slot to be open and at least one type 9 gem in the pack. When exactly five gem
        // slots exist, any gem already at its maximum level returns false. Other slot counts skip
        // that check and return true.
        if (openGem)
        {
            List<Item> items = GlobalDataManager.packData.GetItemByType(9);//宝石类型

            if (items.Count > 0)//存在宝石
            {
                if (gemData.Count == 5)//存在宝石栏位5个(先天+打造)
                {
                    for (int i = 0; i < gemData.Count; i++)
                    {
                        if (gemData[i].gemLv >= GlobalDataManager.packData.GemMaxLv(gemData[i].gemId))
                        {
                            return false;
                        }
                    }

                }
                return true;
            }
        }
        return false;
    }
}
