/*
 * Shows one pet in detail, with the model, name and stars on the left and three tabs on the right:
 * property, star-up and evolution. On enable, data falls back to petData.choosePet, toggles are
 * renamed to their index, tab 0 is selected, and listeners are added for "PetUpLevel",
 * "UpdatePack" and the server replies 5005 (star-up) and 5007 (evolution). InitPanel and
 * OnChangePetModel then draw it. The OK button forwards to the tab component picked by
 * chooseIndex, and server replies refresh data by looking the pet up again by id. Disable clears
 * data and returns the model to ModelManager.
 */
using UnityEngine;
using DG.Tweening;
using com.talneria.game.logic.messages;
using PetMessage = com.talneria.game.logic.messages.PetMessage;
using LitJson;

public class PetPanel : BasePanel {

    /// <summary>
    /// Read by the return button: true goes back to PetManagerPanel, false to FightPanel.
    /// PetManagerPanel sets it to true before opening this panel.
    /// </summary>
    public static bool isReturnBefore = true;
    Transform leftPanel;                //左侧面板
    Transform rightPanel;               //右侧面板

    GameObject returnBtn;               //返回按钮

    UIToggle[] toggles;
    /// <summary>
    /// Null until enable or InitPanel fills it from petData.choosePet; it is cleared on disable, so
    /// each opening picks up the current choice.
    /// </summary>
    public PetInfo data;                   //当前数据
    GameObject petModel;                //宠物模型
    /// <summary>
    /// 0 property, 1 star-up, 2 evolution; it stays on the last tab that passed its unlock check.
    /// </summary>
    int chooseIndex;                    //当前选中的属性面板
    UIWidget showContent;               //显示的区域
    UISprite petNameBG;                 //宠物名字背景
    UILabel petName;                    //宠物名字
    UISprite petQualityBG;              //宠物品质背景
    UISprite[] petQuality;              //宠物星阶显示
    public GameObject btn_ok;                 //确认按钮
    UIWidget property;
    UIWidget upStart;
    UIWidget evolution;
    PetProperty petProperty;
    PetUpStart petUpStart;
    PetEvolution petEvolution;
    protected override void InitComponent()
    {
        base.InitComponent();
        returnBtn = transform.FindChild("window/Top/btn_close").gameObject;
        leftPanel = transform.FindChild("Left");
        rightPanel = transform.FindChild("Right");
        showContent = leftPanel.FindChild("ShowContent").GetComponent<UIWidget>();
        petNameBG = leftPanel.FindChild("PetName").GetComponent<UISprite>();
        petName = leftPanel.FindChild("PetName/txt_value").GetComponent<UILabel>();
        petQuality = leftPanel.FindChild("stars").GetComponentsInChildren<UISprite>();
        btn_ok = leftPanel.FindChild("btn_ok").gameObject;
        property = rightPanel.FindChild("PetProperty").GetComponent<UIWidget>();
        upStart = rightPanel.FindChild("PetUpStart").GetComponent<UIWidget>();
        evolution = rightPanel.FindChild("PetEvolution").GetComponent<UIWidget>();
        toggles = rightPanel.FindChild("Tag").GetComponentsInChildren<UIToggle>();
    }

    void InitPanel()
    {
        // Falls back to the pet chosen elsewhere when no data was set directly on the public
        // field.
        if (data == null)
        {
            data = GlobalDataManager.petData.choosePet;
        }
        petName.text = data.name_color;
        // One star sprite per star allowed by the evolution stage, wrapping by the sprite count
        // when there are more stars than sprites.
        for (int i = 0; i < data.GetMaxStarByEvolution(); i++)
        {
            int index = i % petQuality.Length;
            MineUtil.SetSprite(petQuality[index], "atlaes_newpublic|NewPublicAtlas", data.GetStarIconName(i, data.starLevel));
        }

        // Each tab component is added only once per widget.
        petProperty = property.transform.GetComponent<PetProperty>();
        // Finds each tab component or adds it, so repeated calls reuse the same component instead
        // of stacking duplicates.
        if (petProperty == null)
        {
            petProperty = property.gameObject.AddComponent<PetProperty>();
        }
        petUpStart = upStart.transform.GetComponent<PetUpStart>();
        if (petUpStart == null)
        {
            petUpStart = upStart.gameObject.AddComponent<PetUpStart>();
        }
        petEvolution = evolution.transform.GetComponent<PetEvolution>();
        if (petEvolution == null)
        {
            petEvolution = evolution.gameObject.AddComponent<PetEvolution>();
        }
    }

    void InitLanguage()
    {

    }

    //关闭界面
    void OnClickBtnReturn(GameObject go)
    {
        if (isReturnBefore)
        {
            UIManager.instance.showPanel(PanelName.PetManagerPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PetManagerPanel));
        }
        else
        {
            UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
        }
    }

    /// <summary>
    /// 宠物升星后进化需要变化模型
    /// </summary>
    public void OnChangePetModel()
    {
        // Re-fetches by id because star-up or evolution can change the pet's evolution grade and
        // so its model. The old model is pushed back before the new one is loaded.
        data = GlobalDataManager.petData.FindPetByID(data.id);
        InitPanel();
        if (petModel != null)
        {
            ModelManager.instance.PushModel(petModel);
            petModel = null;
        }
        // Model is parented to the show area and drawn one sorting order above this panel.
        petModel = ModelManager.instance.GetPetModel(data.id, data.evolutionGrade, showContent.cachedTransform, false, 4000, GetComponent<UIPanel>().sortingOrder + 1);
        petModel.transform.localPosition = Vector3.zero;
    }

    void OnPetUpLevel(object obj)
    {
        // Refreshes data and the left side after a level-up event.
        data = GlobalDataManager.petData.FindPetByID(data.id);
        InitPanel();
    }

    void OnClickOK(GameObject go)
    {
        // Forwards the OK press: 0 opens the level-up panel, 1 sends a star-up request and 2 sends
        // an evolution request. Replies come back through the 5005 and 5007 callbacks.
        switch (chooseIndex)
        {
            case 0:
                petProperty.ShowUpLevelPanel();
                break;
            case 1:
                petUpStart.SendUpStar();
                break;
            case 2:
                this.petEvolution.SendEvolutionMsg();
                break;
        }
    }

    void OnClickTag(GameObject go)
    {
        // Relies on OnPanelEnable having renamed each toggle to its index.
        SetToggleState(int.Parse(go.name));
    }

    void SetToggleState(int choose)
    {
        switch (choose)
        {
            case 0:
                chooseIndex = 0;
                MineUtil.SetValue(btn_ok.transform, "升级");
                btn_ok.GetComponent<BoxCollider>().enabled = true;
                btn_ok.GetComponent<UISpriteSelf>().SetGray(false);
                break;
            case 1:
                // Tabs 1 and 2 are gated by checkUICondition with 1600 and 1700. When the check
                // fails the toggle is disabled and chooseIndex is left unchanged, so the highlight
                // loop below keeps the previous tab highlighted. For example, clicking a locked
                // tab 2 while on tab 0 leaves tab 0 highlighted.
                if (!GotoUitl.checkUICondition(1600, true))
                {
                    toggles[1].enabled = false;
                }
                else
                {
                    toggles[1].enabled = true;
                    MineUtil.SetValue(btn_ok.transform, "升星");
                    chooseIndex = 1;
                    btn_ok.GetComponent<BoxCollider>().enabled = true;
                    btn_ok.GetComponent<UISpriteSelf>().SetGray(false);
                }
                break;
            case 2:
                if (!GotoUitl.checkUICondition(1700, true))
                {
                    toggles[2].enabled = false;
                }
                else
                {
                    toggles[2].enabled = true;
                    MineUtil.SetValue(btn_ok.transform, "进化");
                    chooseIndex = 2;
                    // The evolution button is clickable and coloured only while
                    // data.CanEvolution() is true.
                    btn_ok.GetComponent<BoxCollider>().enabled = data.CanEvolution();
                    btn_ok.GetComponent<UISpriteSelf>().SetGray(!data.CanEvolution());
                }
                break;
        }
        // Highlights the tab at chooseIndex, shows that tab's first toggled object and restyles
        // its label, and hides and plain-styles the rest.
        for (int i = 0; i < toggles.Length; i++)
        {
            UILabel txt = toggles[i].transform.FindChild("Label").GetComponent<UILabel>();
            if (chooseIndex == i)
            {
                toggles[i].Set(true);
                toggles[i].GetComponent<UIToggledObjects>().activate[0].SetActive(true);
                txt.effectStyle = UILabel.Effect.Outline;
                txt.effectColor = new Color(100f/255f, 53f/255f, 55f/255f, 1f);
                txt.color = new Color(255f/255f, 237f/255f, 213f/255f, 1f);
            }
            else
            {
                toggles[i].Set(false);
                toggles[i].GetComponent<UIToggledObjects>().activate[0].SetActive(false);
                txt.effectStyle = UILabel.Effect.None;
                txt.color = new Color(100f / 255f, 53f / 255f, 55f / 255f, 1f);
            }
        }
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        if (data == null)
        {
            data = GlobalDataManager.petData.choosePet;
        }
        // Runs before SetToggleState, so it needs the data assigned just above.
        this.CheckAddPoint(null);
        // Names each toggle after its index so OnClickTag can int.Parse the clicked object's name.
        for (int i = 0; i < this.toggles.Length; i++) {
            this.toggles[i].name = i.ToString();
        }
        chooseIndex = 0;
        this.SetToggleState(chooseIndex);
        for (int i = 0; i < this.toggles.Length; i++) {
            UIEventListener.Get(this.toggles[i].gameObject).onClick = OnClickTag;
        }
        UIEventListener.Get(returnBtn).onClick = OnClickBtnReturn;
        UIEventListener.Get(btn_ok).onClick = OnClickOK;
        MessageCenter.GetInstance().AddEventListener("PetUpLevel", OnPetUpLevel);
        MessageCenter.GetInstance().AddEventListener("UpdatePack", this.CheckAddPoint);
        MessageCenter.GetInstance().addObsever(5005, 2, this.OnUpStarCallBack);
        MessageCenter.GetInstance().addObsever(5007, 2, this.OnEvolutionCallBack);

        InitPanel();
        OnChangePetModel();
    }

    // update the point icon
    private void CheckAddPoint(object obj) {
        // The last toggle is treated as the evolution tab. It carries the point icon, offset by
        // (26, 70), only while the pet can evolve. It is re-checked on "UpdatePack", since pack
        // changes can change that.
        if (this.data.CanEvolution())
        {
            ResouceHelper.AddPoint(this.toggles[this.toggles.Length - 1].gameObject, new Vector2(26, 70));
        }
        else
        {
            ResouceHelper.RemovePoint(this.toggles[this.toggles.Length - 1].gameObject);
        }

    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().RemoveEventListener("PetUpLevel", OnPetUpLevel);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePack", this.CheckAddPoint);
        MessageCenter.GetInstance().removeObserver(5005, 2, this.OnUpStarCallBack);
        MessageCenter.GetInstance().removeObserver(5007, 2, this.OnEvolutionCallBack);

        // Clearing data makes the next enable reload petData.choosePet.
        data = null;
        if (petModel != null)
        {
            ModelManager.instance.PushModel(petModel);
            petModel = null;
        }
    }

    private void OnEvolutionCallBack(SocketMessage msg) {
		// On success, the evolution tab is refreshed and OnChangePetModel re-fetches data.
		// ZhuanZhiPanel is passed one less than the refreshed evolution grade, and
		// "ChangePetModel" is posted with the updated data. On failure the server text is shown
		// for one second.
		PetMessage.SmPetEvolution info = SocketManager.GetInstance().DeserializeProtoBuf<PetMessage.SmPetEvolution>(msg.data);
        if (info.isOk)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1704), 1f);
            this.petEvolution.InitPanel();
            this.OnChangePetModel();
            ZhuanZhiPanel.instance.ShowPet(data.id, data.evolutionGrade - 1, null, null, false, 4000, 17);
            MessageCenter.GetInstance().PostEvent("ChangePetModel", data);
        }
        else {
            FeedBackPanel.instance.ShowPanel(info.info, 1f);
        }
    }

    private void OnUpStarCallBack(SocketMessage msg) {
        // On success, the star-up tab is refreshed, data is re-fetched by id and the left side
        // redrawn; on failure the server text is shown for one second.
        PetMessage.SmAddPetStarExp info = SocketManager.GetInstance().DeserializeProtoBuf<PetMessage.SmAddPetStarExp>(msg.data);
        Debug.logger.Log("UpStar:"+info.isOk);
        if (info.isOk)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1505), 1f);
            this.petUpStart.RefreshPanel();
            data = GlobalDataManager.petData.FindPetByID(data.id);
            this.InitPanel();
        }
        else {
            FeedBackPanel.instance.ShowPanel(info.info, 1f);
        }
    }
}
