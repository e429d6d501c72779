/*
 * Team editor screen: line-up slots on the right and a scrollable pet list on the left. On enable
 * it copies the saved team into the local teamInfo array, builds the slots from it and the
 * configured unlock levels, and fills the pet list sorted by the chosen tab. Clicking a pet posts
 * UpTeam, which puts it in the first empty slot or takes it out of the team; dragging between
 * slots posts TeamChange, which rebuilds teamInfo from slot states. On disable the changed
 * formation is sent to the server, and the reply handler copies teamInfo into the shared team
 * data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using com.talneria.game.logic.messages.PetMessage;

public class TeamEditorPanel : BasePanel {
    [HideInInspector]
    public static bool isReturnMain = false;//是否返回主界面
    [HideInInspector]
    public static GameObject chooseEffect;
    /// <summary>
    /// Index of the selected sort tab: 0 sorts by star level, 1 by level, 2 by grade; reset to 0 on
    /// disable.
    /// </summary>
    private int chooseTag = 0;
    /// <summary>
    /// Working copy of the four slots, indexed like teamGrids; type 0 is the player, 1 a pet, -1
    /// empty.
    /// </summary>
    TeamInfo[] teamInfo = new TeamInfo[4];//0到3

    #region UI
    Transform trans;
    GameObject btn_Return;//返回

    Transform RightContent;
    Transform LeftContent;

    UIScrollView cardPack;
    UIPanel cardPanel;
    Vector2 scrollSize;
    float lineHeight = 120;
    float cellWidth = 120;
    int lineCount = 0;//一页有几行
    int rowCount = 5;
    bool isFirst = true;
    float offsetMax;


    List<TeamEditorGrid> teamGrids;

    UIPanel modelLayer;
    UIPanel uiLayer;
    #endregion

    LoopScrollView2 loop;
    List<TeamEditorRow> rows;
    /// <summary>
    /// True until InitRows has created the row components and the loop scroll view once.
    /// </summary>
    bool isInit = true;
    /// <summary>
    /// 左侧标签
    /// </summary>
    UIToggle[] toggles;

    #region init
    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        trans = transform;
        btn_Return = trans.FindChild("window/Top/btn_close").gameObject;
       
        uiLayer = trans.FindChild("UILayer").GetComponent<UIPanel>();
        modelLayer = trans.FindChild("ModelLayer").GetComponent<UIPanel>();

        LeftContent = uiLayer.transform.FindChild("LeftContent");
        RightContent = uiLayer.transform.FindChild("RightContent");

        cardPack = LeftContent.FindChild("CardPack").GetComponent<UIScrollView>();
        cardPanel = cardPack.transform.GetComponent<UIPanel>();
        scrollSize = cardPanel.GetViewSize();

        chooseEffect = LeftContent.transform.FindChild("chooseEffect").gameObject;
        //上方筛选
        toggles = LeftContent.transform.FindChild("toggleBg").GetComponentsInChildren<UIToggle>();

        teamGrids = new List<TeamEditorGrid>();
        // A TeamEditorGrid is added to each child of RightContent in child order, so teamGrids[i]
        // pairs with teamInfo[i].
        for (int i = 0; i < RightContent.childCount; i++)
        {
            var go = RightContent.GetChild(i).gameObject;
            var teamGrid = DLLManager.instance.AddComponent(go, typeof(TeamEditorGrid)) as TeamEditorGrid;
            teamGrids.Add(teamGrid);
        }
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // The save-reply observer is added here and removed inside OnSaveTeamInfoCallBack, so it
        // outlives the event listeners removed on disable.
        MessageCenter.GetInstance().addObsever(5009, 2, OnSaveTeamInfoCallBack);
        MessageCenter.GetInstance().AddEventListener("TeamChange", OnTeamChange);
        MessageCenter.GetInstance().AddEventListener("UpTeam", OnUpTeam);

        UIEventListener.Get(btn_Return).onClick = OnClickClose;

        InitTag();
        //初始化数据
        InitPanel();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().RemoveEventListener("TeamChange", OnTeamChange);
        MessageCenter.GetInstance().RemoveEventListener("UpTeam", OnUpTeam);

        // Saving runs after the listeners are removed; the server reply can still be handled
        // because its observer stays registered.
        SaveTeamData();

        chooseTag = 0;
    }

    private void OnClickClose(GameObject obj)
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

    void InitPanel()
    {

        // The saved slots are copied first, so edits go to teamInfo and SaveTeamData can compare
        // them with the saved team.
        for (int i = 0; i < teamInfo.Length; i++)
        {
            teamInfo[i] = GlobalDataManager.teamData.teamData[i];
        }
        InitTeamGrid();//初始化上方宠物组grid

        //初始化左侧卡包
        InitCardPack();
    }
    /// <summary>
    /// 初始化上方选项
    /// </summary>
    void InitTag()
    {
        // Highlights the tab at chooseTag and binds every tab to OnClickTag.
        for (int i = 0; i < toggles.Length; i++)
        {
            if (i == chooseTag)
            {
                SetToggleState(toggles[i], true);
            }
            else
            {
                SetToggleState(toggles[i], false);
            }
            UIEventListener.Get(toggles[i].gameObject).onClick = OnClickTag;
        }
      
    }

    /// <summary>
    /// 处理tag点击事件
    /// </summary>
    /// <param name="go"></param>
    void OnClickTag(GameObject go)
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            // Only the clicked tab rebuilds the pet list; every other tab is shown as unselected.
            if (toggles[i].gameObject == go)
            {
                chooseTag = i;
                SetToggleState(toggles[i], true);
                InitCardPack();
            }
            else
            {

                SetToggleState(toggles[i], false);
            }
        }
    }
    /// <summary>
    /// 处理toggle状态
    /// </summary>
    /// <param name="toggle"></param>
    /// <param name="isChoose"></param>
    void SetToggleState(UIToggle toggle, bool isChoose)
    {
        // Each toggle needs a txt_value label; the chosen tab gets a white gradient label with an
        // outline, the others a plain coloured label.
        UILabel label = toggle.transform.FindChild("txt_value").GetComponent<UILabel>();
        if (isChoose)
        {
            label.color = Color.white;
            label.effectStyle = UILabel.Effect.Outline;
            label.effectColor = new Color(100 / 255f, 53 / 255f, 55 / 255f);
            label.applyGradient = true;
            label.gradientTop = new Color(255 / 255f, 188 / 255f, 117 / 255f);
            label.gradientBottom = new Color(252 / 255f, 235 / 255f, 139 / 255f);
        }
        else
        {
            label.applyGradient = false;
            label.effectStyle = UILabel.Effect.None;
            label.color = new Color(100 / 255f, 53 / 255f, 55 / 255f);
        }

        toggle.Set(isChoose);
    }

    /// <summary>
    /// 初始化上方切换宠物队伍
    /// </summary>
    void InitTeamGrid()
    {
        var dataList = ConfigDataHelper.GetInstance().GetTable("teamGridConfig").rowList;
        // Slot models get the model layer's order + 1 and the UI layer gets + 2, so labels and
        // lock widgets draw above the models.
        int order = modelLayer.sortingOrder + 1;
        uiLayer.sortingOrder = modelLayer.sortingOrder + 2;
        for (int i = 0; i < teamInfo.Length; i++)
        {
            //重设父节点
            teamGrids[i].transform.parent = modelLayer.transform;
            // The slot root moves to the model layer while its lock, info, star and type widgets
            // move to RightContent in the UI layer, splitting models and widgets across the two
            // sorting orders.
            teamGrids[i].lockObj.transform.parent = RightContent.transform;
            teamGrids[i].petInfo.transform.parent = RightContent.transform;
            teamGrids[i].starParent.transform.parent = RightContent.transform;
            teamGrids[i].petType.transform.parent = RightContent.transform;

            // Config row i gives slot i's unlock level; below it the slot is locked, otherwise it
            // is built from the teamInfo type (0 player, 1 pet, -1 empty).
            if (i < dataList.Count)
            {
                int unlockLv = int.Parse(ConfigDataHelper.GetInstance().GetValue(dataList[i], "人物等级"));
                if (GlobalDataManager.roleData.lv >= unlockLv)
                {
                    switch (teamInfo[i].type)
                    {
                        case 0:
                            teamGrids[i].InitGrid(TeamEditorGrid.GridState.PushPlayerModel, null, order);
                            break;
                        case 1:
                            // Slot ids are strings, so the pet id is parsed back to an int for the
                            // lookup.
                            PetInfo p = GlobalDataManager.petData.FindPetByID(int.Parse(teamInfo[i].id));
                            teamGrids[i].InitGrid(TeamEditorGrid.GridState.PushPetModel, p, order);
                            break;
                        case -1:
                            teamGrids[i].InitGrid(TeamEditorGrid.GridState.Null, null, 1);
                            break;
                    }
                }
                else
                {
                    teamGrids[i].InitGrid(TeamEditorGrid.GridState.Lock, null, 1);
                    teamGrids[i].SetLock(unlockLv);
                }
            }
            else
            {
                // When there are fewer config rows than slots, the extra slots are only logged and
                // keep whatever state they had.
                Debug.Log("队列解锁数据错误");
            }
        }
    }
    /// <summary>
    /// 初始化左侧卡包，宠物列表
    /// </summary>
    void InitCardPack()
    {
        cardPack.GetComponent<UIPanel>().depth = uiLayer.depth+1;

        List<List<PetInfo>> petInfos = new List<List<PetInfo>>();
        List<PetInfo> pets = GlobalDataManager.petData.pets;
        chooseEffect.SetActive(false);
        switch (chooseTag)
        {
            case 0:
                // List.Sort reorders the shared pet list in place with the tab's comparer; any
                // other tab value leaves the order as it is.
                pets.Sort(GlobalDataManager.petData.comparePetByStarLv);
                break;
            case 1:
                pets.Sort(GlobalDataManager.petData.comparePetByLv);
                break;
            case 2:
                pets.Sort(GlobalDataManager.petData.comparePetByGrade);
                break;
        }

        // Pets are paired into rows of two: with 5 pets the rows hold [0,1], [2,3] and [4], since
        // rowIndex advances after every second pet.
        int rowIndex = 0;
        for (int i = 0; i < pets.Count; i++)
        {
            if (petInfos.Count <= rowIndex)
            {
                petInfos.Add(new List<PetInfo>());
            }
            petInfos[rowIndex].Add(pets[i]);
            if ((i + 1) % 2 == 0)
            {
                rowIndex++;
            }        
        }
        StartCoroutine(InitRows(petInfos));
    }

    IEnumerator InitRows(List<List<PetInfo>>grids)
    {
        // The first call turns each existing child of the card pack into a TeamEditorRow, one per
        // frame, then adds the looping scroll view; later calls only hand it the new rows.
        if (isInit)
        {

            rows = new List<TeamEditorRow>();
            for (int i = 0; i < cardPack.transform.childCount; i++)
            {
                GameObject go = cardPack.transform.GetChild(i).gameObject;
                TeamEditorRow row = go.AddComponent<TeamEditorRow>();
                row.InitGrid();
                rows.Add(row);
                yield return 1;
            }
            loop = cardPack.gameObject.AddComponent<LoopScrollView2>();
            loop.width = cardPack.GetComponent<UIPanel>().width;
            loop.height = 100;
            isInit = false;
        }
            // OnUpdateRow receives a row object and one pair of pets from grids.
            loop.Init(grids, OnUpdateRow, null);
      
    }

    void OnUpdateRow(GameObject go,object obj)
    {
        List<PetInfo> listPet = obj as List<PetInfo>;
        // teamInfo is passed so the row can mark pets already in the team.
        go.GetComponent<TeamEditorRow>().InitRow(listPet,teamInfo);
    }
    #endregion
    #region PetTeam

    //上阵
    public void UpdateTeam(TeamPetGrid grid)
    {
        // The pet id is compared as a string against the teamInfo ids.
        int idx = GetTeamIndexById(grid.data.id.ToString());
        if (idx == -1)//没有上阵，现在上阵
        {
            // With slots [player, pet, empty, locked], a newly added pet goes to index 2; with no
            // empty slot a full-team message is shown instead.
            int nullGridIdx = GetNextNullGridIdx();
            if (nullGridIdx == -1)
            {
                FeedBackPanel.instance.ShowPanel("上阵的宠物已满，请先下阵宠物", 1);
            }
            else
            {
                teamGrids[nullGridIdx].InitGrid(TeamEditorGrid.GridState.PushPetModel, grid.data, modelLayer.sortingOrder + 1);
                teamInfo[nullGridIdx].id = grid.data.id.ToString();
                teamInfo[nullGridIdx].type = 1;
                grid.SetGridSelect(true);
            }
        }
        else//已经上阵，现在下阵
        {
            // Removing a pet resets its slot to Null and its teamInfo entry to type -1 with no id.
            teamGrids[idx].InitGrid(TeamEditorGrid.GridState.Null, null, 1);
            teamInfo[idx].id = null;
            teamInfo[idx].type = -1;
            grid.SetGridSelect(false);
        }
    }
    //获得下一个空的（Null）格子
    int GetNextNullGridIdx()
    {
        // Locked slots are skipped, so only unlocked empty slots are found.
        for (int i = 0; i < teamGrids.Count; i++)
        {
            if (teamGrids[i].state == TeamEditorGrid.GridState.Null)
            {
                return i;
            }
        }
        return -1;
    }
    //通过id得到在队伍的下标，未找到返回-1
    int GetTeamIndexById(string id)
    {
        int idx = -1;
        for (int i = 0; i < teamInfo.Length; i++)
        {
            // Returns the first slot whose id matches.
            if (teamInfo[i].id != null && teamInfo[i].id == id)
            {
                return i;
            }
        }
        return idx;
    }
    /// <summary>
    /// 卡槽发生位置变化时调用
    /// </summary>
    /// <param name="obj"></param>
    void OnTeamChange(object obj)
    {
        // Rebuilds teamInfo from slot states after a drag: the player slot takes the role id, a
        // pet slot its pet id as a string, and locked or empty slots become type -1.
        for (int i = 0; i < teamGrids.Count; i++)
        {
            switch (teamGrids[i].state)
            {
                case TeamEditorGrid.GridState.Lock:
                case TeamEditorGrid.GridState.Null:
                    teamInfo[i].id = null;
                    teamInfo[i].type = -1;
                    break;
                case TeamEditorGrid.GridState.PushPlayerModel:
                    teamInfo[i].id = GlobalDataManager.roleData.id;
                    teamInfo[i].type = 0;
                    break;
                case TeamEditorGrid.GridState.PushPetModel:
                    teamInfo[i].id = teamGrids[i].data.id.ToString();
                    teamInfo[i].type = 1;
                    break;
                default:
                    break;
            }
        }
    }

    void OnUpTeam(object obj)
    {
        TeamPetGrid grid = obj as TeamPetGrid;
        UpdateTeam(grid);
    }
    /// <summary>
    /// 请求更改队伍信息
    /// </summary>
    void SaveTeamData()
    {
        CmPetFormation petFormation = new CmPetFormation();
        //如果宠物队列只有一个格子有独上阵的宠物，不允许保存
        bool isFlag = false;//格子上是否有人物
        bool isTeamChange = false;//宠物队列是否发生变化
        // isTeamChange is set when any slot's id or type differs from the saved team; isFlag when
        // any slot holds the player.
        for (int i = 0; i < teamInfo.Length; i++)
        {
            if (teamInfo[i].id != GlobalDataManager.teamData.teamData[i].id
                || teamInfo[i].type != GlobalDataManager.teamData.teamData[i].type)
            {
                isTeamChange = true;
            }
            if (teamInfo[i].type == 0)
            {
                isFlag = true;
            }
        }
        // Nothing is sent unless the player is in the team, and then only if something changed;
        // the message lists every non-empty slot with its position.
        if (isFlag)//队伍中有人物
        {
            for (int i = 0; i < teamInfo.Length; i++)
            {
                if (teamInfo[i].type != -1)//不是空格的情况下
                {
                    PetFormAtion p = new PetFormAtion();
                    p.id = teamInfo[i].id;
                    p.position = i;
                    petFormation.petFormAtion.Add(p);
                }
            }
            if (isTeamChange)
            {
                SocketManager.GetInstance().SendMessage(5008, 2, petFormation, 5009);
            }
        }
    }

    void OnSaveTeamInfoCallBack(SocketMessage sm)
    {
        try
        {
            // On success teamInfo replaces the saved team slot by slot and UpdateTeam is posted;
            // otherwise the server's info text is shown. The finally block removes the observer
            // even when parsing throws.
            var tProtocol = SocketManager.GetInstance().DeserializeProtoBuf<SmPetFormation>(sm.data);
            if (tProtocol.isOk)
            {
                Debug.Log("编队信息保存成功！");
                for (int i = 0; i < teamInfo.Length; i++)
                {
                    GlobalDataManager.teamData.teamData[i] = teamInfo[i];
                    MessageCenter.GetInstance().PostEvent("UpdateTeam", null);
                }
            }
            else
            {
                FeedBackPanel.instance.ShowPanel(tProtocol.info, 1);
            }
        }
        finally
        {
            MessageCenter.GetInstance().removeObserver(5009, 2, OnSaveTeamInfoCallBack);
        }
    }
    #endregion


}
