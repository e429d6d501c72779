/*
 * Shows the pet collection screen: a sortable grid of pets on the left and the selected pet's
 * model, name, stars and action button on the right. On enable it subscribes to the compose reply
 * (5011, 2) and to the "ChoosePetChange" and "UpdatePet" events, then calls InitToggle and
 * InitPanel. InitPanel orders the pets into rows of five and hands them to a LoopScrollView2
 * through the InitRows coroutine. InitRows then posts "ChoosePetChange", which reaches
 * OnChooseGrid and ShowPetInfo, so the display always follows the posted id. The shown model is
 * borrowed from ModelManager and pushed back before each reload and on disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.talneria.game.logic.messages;
using PetMessage = com.talneria.game.logic.messages.PetMessage;
using LitJson;

public class PetManagerPanel : BasePanel
{
    /// <summary>
    /// Static handle; nothing in this class assigns it.
    /// </summary>
    public static PetManagerPanel instance;

    #region 上部toggle菜单
    UIToggle[] topToggle;//上部菜单
    int upCount = 0;
    int downCount = 0; 
    /// <summary>
    /// Index of the active sort tab: 0 star level, 1 level, 2 grade; InitPanel switches on it.
    /// </summary>
    int chooseTopIndex;//当前选中的菜单
    #endregion

    #region 下部滚动容器

    UILabel txt_petName;
    UISprite[] stars;
    int choosePetId;
    UIScrollView scrollView;
    ParticleSystemClipper showContorl;
    int rowCount = 4;//每行的宠物数量
    float s_width;//scrollview的宽度
    float s_height;//svrollview的高度
    float p_width = 200f;//单个PetPart宽度
    float p_height = 300f;//单个PetPart高度
    float lineHeight;//单行高度
    /// <summary>
    /// Cleared by InitRows after the first pass, so row components and the loop container are only
    /// created once.
    /// </summary>
    bool isInit = true;//是否是第一次初始化滚动容器
    List<PetInfoRow> rows;//每行的容器
    LoopScrollView2 loop;//新的防止弹框的容器
    #endregion


    Transform petContent;
    /// <summary>
    /// Static, so other classes can reach the selection effect without a panel reference.
    /// </summary>
    public static Transform chooseEffect;//选择时的特效
    GameObject petModel;
    GameObject btn_train;//训练按钮
    GameObject btn_return;//返回按钮

    /// <summary>
    /// Set by ShowPetInfo from whether FindPetByID found the selected id; OnClickTrainBtn branches
    /// on it.
    /// </summary>
    bool isHasPet = false;//当前选择的宠物是否已经获得


    GameObject starParent;

    //初始化控件
    protected override void InitComponent()
    {
        // Finds and caches the child widgets by hierarchy path, so these paths must match the
        // prefab.
        base.InitComponent();
        this.btn_return = transform.FindChild("window/top/btn_close").gameObject;
        this.topToggle = transform.FindChild("GirdContent/topTag").GetComponentsInChildren<UIToggle>();
        this.scrollView = transform.FindChild("GirdContent/Scroll View").GetComponent<UIScrollView>();
        this.petContent = transform.FindChild("PetContent");
        this.txt_petName = transform.FindChild("txt_petName").GetComponent<UILabel>();
        this.btn_train = transform.FindChild("btn_train").gameObject;
        this.starParent = transform.FindChild("stars").gameObject;
        this.stars = this.starParent.GetComponentsInChildren<UISprite>();
        chooseEffect = transform.FindChild("GirdContent/ChooseEffect");
        this.rows = new List<PetInfoRow>();
    }

    //打开界面
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // Every subscription made here is removed in OnPanelDisable; because enable runs on each
        // reopen, the pairing keeps handlers from being registered twice.
        MessageCenter.GetInstance().addObsever(5011, 2, this.OnComposeCallBack);
        MessageCenter.GetInstance().AddEventListener("ChoosePetChange", OnChooseGrid);
        MessageCenter.GetInstance().AddEventListener("UpdatePet", OnPetUpdate);
        UIEventListener.Get(btn_train).onClick = OnClickTrainBtn;
        UIEventListener.Get(btn_return).onClick = OnClickBtnReturn;
        InitToggle();
        InitPanel();
    }

    //关闭界面
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(5011, 2, this.OnComposeCallBack);
        MessageCenter.GetInstance().RemoveEventListener("ChoosePetChange", OnChooseGrid);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePet", OnPetUpdate);

        if (petModel != null)
        {
            ModelManager.instance.PushModel(petModel);
            petModel = null;
        }
    }

    //初始化toggle
    void InitToggle()
    {
        // Highlights the tab at chooseTopIndex and routes every tab click to OnClickTopTag; the
        // index survives closing, so the last sort order is restored.
        for (int i = 0; i < topToggle.Length; i++)
        {
            if (i == chooseTopIndex)
            {
                SetToggleState(topToggle[i],true);
            }
            else
            {
                SetToggleState(topToggle[i],false);
            }
            UIEventListener.Get(topToggle[i].gameObject).onClick = OnClickTopTag;
        }
    }

    /// <summary>
    /// Styles a tab label: chosen tabs get white text with an outline and a vertical gradient,
    /// unchosen tabs plain text in the outline colour, and then the toggle state is set to match.
    /// </summary>
    void SetToggleState(UIToggle toggle,bool isChoose)
    {
        UILabel text = toggle.transform.FindChild("txt_value").GetComponent<UILabel>();
        if (isChoose == true)
        {
            text.color = Color.white;
            text.effectStyle = UILabel.Effect.Outline;
            text.effectColor = new Color(100 / 255f, 53 / 255f, 55 / 255f);
            text.applyGradient = true;
            text.gradientTop = new Color(255 / 255f, 188 / 255f, 117 / 255f);
            text.gradientBottom = new Color(252 / 255f, 235 / 255f, 139 / 255f);
        }
        else
        {
            text.applyGradient = false;
            text.effectStyle = UILabel.Effect.None;
            text.color = new Color(100 / 255f, 53 / 255f, 55 / 255f);
        }
        toggle.Set(isChoose);
    }

    //初始化宠物孵化面板
    void InitPanel()
    {
        // Each inner list is one row of the scroll view, passed as-is to OnUpdateRow.
        List<List<PetInfo>> rowData = new List<List<PetInfo>>();

        #region 对列表进行排序
        // Splits the entries from GetNotHaveInfo by whether the fragment count in the pack reaches
        // the amount needed to compose the pet.
        List<PetInfo> openData = GlobalDataManager.petData.GetNotHaveInfo();
        List<PetInfo> comeTrueData = new List<PetInfo>();
        List<PetInfo> notOpenData = new List<PetInfo>();
        List<PetInfo> allData = GlobalDataManager.petData.pets;
        List<PetInfo> showData = new List<PetInfo>();
        for (int i = 0; i < openData.Count; i++)
        {
            //碎片需要数量
            int needCount = openData[i].GetDebrisCount();
            //碎片物品ID
            int packID = int.Parse(openData[i].GetDebrisItemID());
            //当前碎片数量
            int curCount = GlobalDataManager.packData.GetPackItemCount(packID);
            if (curCount>=needCount)
            {
                comeTrueData.Add(openData[i]);
            }
            else
            {
                notOpenData.Add(openData[i]);
            }
        }
        // Each group is sorted separately with the comparer for the current tab. allData is
        // petData.pets itself, so it is sorted in place.
        switch (chooseTopIndex)
	    {
            case 0://星级
                comeTrueData.Sort(GlobalDataManager.petData.comparePetByStarLv);
                allData.Sort(GlobalDataManager.petData.comparePetByStarLv);
                notOpenData.Sort(GlobalDataManager.petData.comparePetByStarLv);
                break;
            case 1://等级
                comeTrueData.Sort(GlobalDataManager.petData.comparePetByLv);
                allData.Sort(GlobalDataManager.petData.comparePetByLv);
                notOpenData.Sort(GlobalDataManager.petData.comparePetByLv);
                break;
            case 2://品质
                comeTrueData.Sort(GlobalDataManager.petData.comparePetByGrade);
                allData.Sort(GlobalDataManager.petData.comparePetByGrade);
                notOpenData.Sort(GlobalDataManager.petData.comparePetByGrade);
                break;
	    }
        #endregion
        // Display order is composable pets first, then the pet list, then pets still short of
        // fragments.
        showData.AddRange(comeTrueData);
        showData.AddRange(allData);
        showData.AddRange(notOpenData);
        // Fills rows of five: the row index advances after every fifth entry. With 12 pets, i = 4
        // and i = 9 advance it, giving rows of 5, 5 and 2.
        int rows = 0;
        for (int i = 0; i < showData.Count; i++)
        {
            if (rowData.Count <= rows)
            {
                rowData.Add(new List<PetInfo>());
            }
            rowData[rows].Add(showData[i]);
            if ((i + 1) % 5 == 0)
            {
                rows++;
            }
        }
        // Reading showData[0] requires at least one pet; re-sorting also resets the selection to
        // the first shown pet.
        choosePetId = showData[0].id;//初始进入界面时选择第一个
        StartCoroutine(InitRows(rowData));
    }

    /// <summary>
    /// On the first call, adds a PetInfoRow to each existing child of the scroll view, one per
    /// frame. It then attaches a LoopScrollView2 sized to the panel width with a row height of 110.
    /// Later calls only re-feed the data.
    /// </summary>
    IEnumerator InitRows(List<List<PetInfo>> rowData)
    {
        if (isInit)
        {
            for (int i = 0; i < scrollView.transform.childCount; i++)
            {
                PetInfoRow row = scrollView.transform.GetChild(i).gameObject.AddComponent<PetInfoRow>();
                row.InitGrids();
                this.rows.Add(row);
                yield return 1;
            }
            loop = scrollView.gameObject.AddComponent<LoopScrollView2>();
            loop.width = scrollView.GetComponent<UIPanel>().width;
            loop.height = 110;
            isInit = false;
        }
        loop.Init(rowData, OnUpdateRow, null);
        // Posted after the rows are filled, so OnChooseGrid shows the pet at the head of the new
        // order.
        MessageCenter.GetInstance().PostEvent("ChoosePetChange", this.choosePetId);
    }

    //初始化宠物详细信息
    void ShowPetInfo()
    {
        // The previous model is returned first, so at most one model is held. With choosePetId 0
        // the model is cleared and nothing else changes.
        if (petModel != null)
        {
            ModelManager.instance.PushModel(petModel);
            petModel = null;
        }
        PetInfo info = null;
        if (this.choosePetId != 0)
        {
            info = GlobalDataManager.petData.FindPetByID(this.choosePetId);
            int value = 0;
            if (info != null)
            {
                this.isHasPet = true;
                starParent.SetActive(true);
                txt_petName.text = info.name_color;
                this.txt_petName.effectStyle = UILabel.Effect.Outline;
                txt_petName.effectColor = ItemConst.GetColorOutline((int)info.grade);
                this.btn_train.transform.FindChild("txt_value").GetComponent<UILabel>().text = StringUtil.readClientLanguage(2012);
                value = 1;
                // Sets one sprite per star allowed by the evolution stage; the index wraps by the
                // sprite count, so with 5 sprites and 6 stars the sixth star rewrites sprite 0.
                for (int i = 0; i < info.GetMaxStarByEvolution(); i++)
                {
                    int index = i % this.stars.Length;
                    MineUtil.SetSprite(this.stars[index], "atlaes_newpublic|NewPublicAtlas", info.GetStarIconName(i, info.starLevel));
                }
            }
            else
            {
                this.isHasPet = false;
                // For a pet not in the list, the display is built from a blank PetInfo with only
                // the id set and stars hidden.
                info = new PetInfo();
                info.id = this.choosePetId;
                info.evolutionGrade = 0;
                info.starLevel = 0;
                info.level = 0;
                info.starLevel = 0;
                starParent.SetActive(false);
                this.btn_train.transform.FindChild("txt_value").GetComponent<UILabel>().text = StringUtil.readClientLanguage(2013);
                txt_petName.text = info.name_color;
                this.txt_petName.effectStyle = UILabel.Effect.Outline;
                this.txt_petName.effectColor = ItemConst.GetColorOutline((int)info.grade);
                value = 0;
            }
            // Model is parented under petContent and drawn one sorting order above this panel. The
            // value 1 or 0 set above goes to changeBlackAndWhite, so owned and unowned pets are
            // drawn differently.
            petModel = ModelManager.instance.GetPetModel(info.id, info.evolutionGrade, petContent.transform, false, 4000, GetComponent<UIPanel>().sortingOrder + 1);
            petModel.transform.localScale = new Vector3(140, 140);
            petModel.transform.localPosition = new Vector3(0f, 0f, 0f);
            ModelManager.instance.changeBlackAndWhite(petModel, value);
        }
    }

    //点击上部分Toggle
    void OnClickTopTag(GameObject go)
    {
        // Re-runs InitPanel whenever a tab is clicked, even the one already chosen, and restyles
        // all the others as unchosen.
        for (int i = 0; i < topToggle.Length; i++)
        {
            if (topToggle[i].gameObject == go)
            {
                chooseTopIndex = i;
                SetToggleState(topToggle[i],true);
                InitPanel();
            }
            else
            {
                SetToggleState(topToggle[i],false);
            }
        }
    }

    //滚动时调用改变显示信息
    void OnUpdateRow(GameObject go, object obj)
    {
        // Callback from LoopScrollView2; obj is one inner list from InitPanel's rowData.
        List<PetInfo> thisData = obj as List<PetInfo>;
        go.GetComponent<PetInfoRow>().InitRow(thisData);
    }

    //点击返回按钮
    void OnClickBtnReturn(GameObject go)
    {
        hide();
        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
    }

    //点击孵化按钮
    void OnClickTrainBtn(GameObject go)
    {
        // A found pet becomes choosePet and opens PetPanel with isReturnBefore set, so PetPanel's
        // return button comes back here. Otherwise the fragment item for the id is shown in
        // ItemOutputInfoPanel.
        PetInfo info = null;
        if (isHasPet)
        {
            info = GlobalDataManager.petData.FindPetByID(this.choosePetId);
            GlobalDataManager.petData.choosePet = info;
            PetPanel.isReturnBefore = true;
            UIManager.instance.showPanel(PanelName.PetPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PetPanel));
            hide();
        }
        else
        {
            info = new PetInfo();
            info.id = this.choosePetId;
            info.evolutionGrade = 0;
            info.starLevel = 0;
            info.level = 0;
            info.starLevel = 0;
            Item item = new Item(int.Parse(info.GetDebrisItemID()));
            ItemOutputInfoPanel.instance.InitPanel(item);
        }
    }

    //选择的宠物改变后显示信息
    void OnChooseGrid(object obj)
    {
        // A null payload becomes 0, which ShowPetInfo treats as no selection.
        this.choosePetId = obj != null ? (int)obj : 0;
        ShowPetInfo();
    }

    //宠物变化后，重新排序
    void OnPetUpdate(object obj)
    {
        InitPanel();
    }

    void OnComposeCallBack(SocketMessage sm)
    {
        // Reply to a compose request. On success the new pet is added to petData.pets, announced
        // with "AddPetData" and shown in PetIntroducePanel. The grid is then rebuilt so the pet
        // leaves the fragment groups.
        PetMessage.SmPetSynthesis data = SocketManager.GetInstance().DeserializeProtoBuf<PetMessage.SmPetSynthesis>(sm.data);
        if (data.isOk)
        {
            Debug.logger.Log("合成成功！");
            var proto = data.petAttribute;
            PetInfo newPetInfo = new PetInfo(proto);
            GlobalDataManager.petData.pets.Add(newPetInfo);
            PetIntroducePanel.instance.ShowPanel(newPetInfo, true);
            MessageCenter.GetInstance().PostEvent("AddPetData", newPetInfo);
            InitPanel();
        }
        else
        {
            // On failure the server's message text is shown for one second.
            FeedBackPanel.instance.ShowPanel(data.info, 1f);
        }
    }
}
