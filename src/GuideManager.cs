/*
 * Runs a config-driven tutorial. Steps come from the guideTemplate table, groups from guideGroup,
 * highlight targets from highLightTemplate, and dialogue from StoryTemplate. Progress is kept in
 * guideDic as group id to saved step, where 0 means not started and endStep (-1) means finished.
 * That map is written as "id_step#id_step" into roleData.newRoleData and sent to the server.
 * Message-center events start, finish or end steps. Strong steps send input only to the Guide
 * layer through a clipped mask and a click-forwarding hand. Week steps leave normal UI input
 * working and place an arrow on the target object.
 */
using UnityEngine;
using System.Collections;
using com.game;
using System.Collections.Generic;
using System;
using DG.Tweening;
using com.talneria.game.logic.messages;
using PlayerRoleMessage = com.talneria.game.logic.messages.PlayerRoleMessage;
using ProtoBuf;

public class GuideManager : MonoBehaviour
{
    /// <summary>
    /// Only isGuide reads this step id.
    /// </summary>
    public const int step_challengBossOver = 4;
    public const int step_summonOver = 330;
    public const int step_dragOver = 350;
    public const int groupOpenMain = 8;
    public const int groupOpenPetGift = 9;
    public const int GuideType_Strong = 1;
    public const int GuideType_Week = 2;
    /// <summary>
    /// Marks both "no step running" for currentStep and "group finished" for a guideDic value.
    /// </summary>
    public const int endStep = -1;

    public const int Type_Click = 1;
    public const int Type_Story_Click = 2;
    public const int Type_Story = 3;
    public const int Type_Drag = 4;
    /// <summary>
    /// Also used as the retry count in setWeekObj: 10 tries at 0.2 s each, about 2 s of waiting.
    /// </summary>
    public const int Type_Begin = 10;

    #region
    public static GuideManager instance;
    #endregion

    private UICamera uiCamera;
    private GameObject guideHand;
    private GameObject guidePanel;
    private GameObject arrow;
    private UIPanel clipPanel;
    private Transform Story;
    /// <summary>
    /// Index 0 is used for highlight shape 1, index 1 for shape 2, and index 2 for the full-screen
    /// story mask in showStory.
    /// </summary>
    private Texture2D[] maskTex;
    private Transform dragWidget;

    public int currentStep
    {
        get;
        set;
    }
    /// <summary>
    /// Keys and values are boxed ints, so reads are cast back with (int).
    /// </summary>
    public Hashtable guideDic = new Hashtable();
    void Awake()
    {
        instance = this;
        maskTex = new Texture2D[3];
        maskTex[0] = Resources.Load("Guide/2") as Texture2D;
        maskTex[1] = Resources.Load("Guide/1") as Texture2D;
        maskTex[2] = Resources.Load("Guide/3") as Texture2D;
        // InitGuide runs before the panel is built, so currentStep is set before any event can
        // arrive.
        InitGuide();
        InitGuidePanel();
    }
    private void InitGuidePanel()
    {
        ResourceManager.LoadRes("prefab_guidepanel");
        AssetBundle bundle = ResourceManager.GetAssetBundleFromDic("prefab_guidepanel");
        guidePanel = GameObject.Instantiate(bundle.LoadAsset("GuidePanel")) as GameObject;
        // The panel is parented to the first UIRoot found, with scale reset so it keeps its
        // authored size under that root.
        guidePanel.transform.parent = GameObject.FindObjectOfType<UIRoot>().transform;
        guidePanel.transform.localScale = Vector3.one;

        guidePanel.layer = LayerMask.NameToLayer("Guide");
        // The guide panel sorts at 70 and its clip panel at 69, so the arrow and hand draw above
        // the darkened mask.
        guidePanel.GetComponent<UIPanel>().sortingOrder = 70;
        // Only the panel and its direct children are moved to the Guide layer; deeper descendants
        // keep their authored layer.
        for (int i = 0; i < guidePanel.transform.childCount; i++)
        {
            guidePanel.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Guide");
        }

        uiCamera = GameObject.FindObjectOfType<UICamera>();
        guideHand = guidePanel.transform.FindChild("clickWidget").gameObject;
        arrow = guidePanel.transform.FindChild("arrow").gameObject;
        clipPanel = guidePanel.transform.FindChild("ClipPanel").GetComponent<UIPanel>();
        clipPanel.sortingOrder = 69;
        Story = guidePanel.transform.FindChild("Story");
        // DragWidget is looked up after the panel is deactivated; FindChild still finds inactive
        // children.
        guidePanel.SetActive(false);

        dragWidget = guidePanel.transform.FindChild("DragWidget");
    }
    #region
    void Start()
    {

    }

    public void OnEnable()
    {
        MessageCenter.GetInstance().AddEventListener("triggerGuideEvent", triggerGuide);
        MessageCenter.GetInstance().AddEventListener("finishGuideEvent", finishGuide);
        MessageCenter.GetInstance().AddEventListener("closePanelGuideEvent", closePanelGuide);
    }

    public void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("triggerGuideEvent", triggerGuide);
        MessageCenter.GetInstance().RemoveEventListener("finishGuideEvent", finishGuide);
        MessageCenter.GetInstance().RemoveEventListener("closePanelGuideEvent", closePanelGuide);
    }
    private void closePanelGuide(object o)
    {
        if (currentStep == endStep)
        {
            return;
        }
        // The event payload is a boxed int holding a PanelName value.
        PanelName panelName = (PanelName)(int)o;
        string groupId = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "组id");
        // The group's end column is a comma-separated list of PanelName names. Closing any panel
        // on that list ends the whole group.
        string[] endPanelName = ConfigDataHelper.GetInstance().GetValue("guideGroup", groupId, "结束脚本").Split(',');
        for (int i = 0; i < endPanelName.Length; i++)
        {
            if (endPanelName[i] == panelName.ToString())
            {
                saveGroupEnd(int.Parse(groupId));
                currentStep = endStep;
                // With the step now endStep, this lets checkGuideCondition choose the next
                // eligible group.
                triggerGuide(null);
                break;
            }
        }
    }
    /// <summary>
    /// Public entry for the trigger event. Any exception while reading config or building the step
    /// is logged, and the mask and panel are turned off so the game is not left with input blocked.
    /// </summary>
    public void triggerGuide(object o)
    {
        try
        {
            checkGuideCondition();    
            triggerGuide();
        }
        catch (Exception e)
        {
            Debug.logger.LogError("guideError", e.Message);
            Debug.logger.LogError("guideError", e.StackTrace);
            changeMask(false);
            guidePanel.SetActive(false);
        }
    }

    private void triggerGuide()
    {
        // Dispatches the current step by the guideTemplate type column: 1 is strong and 2 is week.
        // Other values show nothing. At endStep, input and rendering return to normal.
        Debug.logger.Log("引导步骤:" + currentStep);
        if (currentStep == endStep)
        {
            changeMask(false);
            guidePanel.SetActive(false);
            return;
        }
        // Story and drag widgets from the previous step are hidden before the new step decides
        // what to show.
        Story.gameObject.SetActive(false);
        dragWidget.gameObject.SetActive(false);
        int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "引导类型"));
        switch (type)
        {
            case GuideType_Strong:
                strongGuide();
                break;
            case GuideType_Week:
                weekGuide();
                break;
        }
    }

    public void weekGuide()
    {
        guideHand.SetActive(false);
        guidePanel.SetActive(false);
        // Week mode keeps the UI clickable; only the arrow on the target is added.
        changeMask(true, GuideType_Week);
        int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "步骤类型"));
        string highLightId = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "高亮对象");
        if (highLightId != endStep.ToString())
        {
            // Any coroutine still waiting for an earlier target is stopped, so two searches never
            // attach handlers at once.
            if (weekCheck != null)
            {
                StopCoroutine(weekCheck);
            }
            // Holds the running setWeekObj coroutine so the next week step can stop it.
            weekCheck = setWeekObj(highLightId, type);
            StartCoroutine(weekCheck);
        }
        if (type == Type_Drag)
        {
            dragGuide();
        }
    }

    IEnumerator weekCheck;
    private IEnumerator setWeekObj(string highLightId, int stepType)
    {
        // Finds the target by its GameObject name and retries while it does not exist yet, for
        // example while a panel is still loading. It then attaches the arrow to the target and,
        // for click steps, hooks the target's own click so the step finishes when the player
        // really presses it.
        string[] indexs = ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "weekIndex").Split(',');
        string[] sizes = ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "size").Split(',');
        string highLightName = ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "对象");
        GameObject obj = GameObject.Find(highLightName);
        if (obj == null)
        {
            for (int i = 0; i < Type_Begin; i++)
            {
                yield return new WaitForSeconds(0.2f);
                obj = GameObject.Find(highLightName);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            Debug.logger.Log("guide", "引导找不到对象：" + highLightName);
            yield break;
        }

        // Making the arrow a child of the target keeps it on the target if the target moves or
        // scrolls.
        arrow.transform.parent = obj.transform;
        arrow.transform.localScale = Vector2.one;
        guideHandPositionWeek(arrow.transform, obj.transform, indexs, sizes);
        // Waiting a frame before hooking clicks lets the click that opened the target's panel pass
        // first.
        yield return 3;
        switch (stepType)
        {
            case Type_Click:
                // Using += keeps the target's existing click handler, so the game action still
                // runs alongside the guide.
                UIEventListener.Get(obj).onClick += onClickWeekGuide;
                break;
            case Type_Story_Click:
                // guideType 2 keeps showStory from adding the full-screen strong-guide click
                // catcher.
                showStory(false, highLightId, 2);
                UIEventListener.Get(obj).onClick += onClickWeekGuide;
                break;
        }
    }
    /// <summary>
    /// Drag steps show only the drag widget on the guide panel; the hand, mask, arrow and story are
    /// hidden.
    /// </summary>
    private void dragGuide()
    {
        guidePanel.SetActive(true);
        guideHand.SetActive(false);
        clipPanel.gameObject.SetActive(false);
        arrow.transform.gameObject.SetActive(false);
        Story.gameObject.SetActive(false);
        dragWidget.gameObject.SetActive(true);
    }

    private void onClickWeekGuide(GameObject go)
    {
        Debug.logger.Log(go.name);
        // The arrow returns under the guide panel before the step ends, so it no longer follows
        // the clicked object.
        arrow.transform.parent = guidePanel.transform;
        finishGuide(null);
        // The handler is removed so later clicks on the same object do not finish later steps.
        UIEventListener.Get(go).onClick -= onClickWeekGuide;
    }

    public void strongGuide()
    {
        int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "步骤类型"));
        string highLightId = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "高亮对象");
        // Strong mode sends events only to the Guide layer, so only the hand or a story catcher
        // can take clicks.
        guidePanel.SetActive(true);
        changeMask(true, GuideType_Strong);
        // A missing highlight id, or "-1", means no cut-out. Story steps can then reactivate the
        // panel in showStory.
        if (!string.IsNullOrEmpty(highLightId) && highLightId != endStep.ToString())
        {
            setStrongGuideHandPosition();
        }
        else
        {
            guideHand.SetActive(false);
            guidePanel.SetActive(false);
        }
        switch (type)
        {
            case Type_Begin:
                StartCoroutine(ShowFirstIntroduce());
                break;
            case Type_Click:
                // The hand is a Guide-layer collider over the target. onClickGuide forwards its
                // click to the real target.
                UIEventListener.Get(guideHand).onClick = onClickGuide;          
                break;
            case Type_Story_Click:
                // Passing "-1" skips the empty-mask branch, but flag is false here, so only the
                // text is shown.
                showStory(false, endStep.ToString());
                UIEventListener.Get(guideHand).onClick = onClickGuide;
                break;
            case Type_Story:
                // With flag true and the default guideType of 1, the whole screen becomes the
                // click that finishes this step.
                showStory(true, highLightId);
                break;
        }
    }

    private IEnumerator ShowFirstIntroduce()
    {
        ResourceManager.LoadRes("prefab_firstintroducepanel");
        AssetBundle bundle = ResourceManager.GetAssetBundleFromDic("prefab_firstintroducepanel");
        GameObject panelGo = GameObject.Instantiate(bundle.LoadAsset("FirstIntroducePanel")) as GameObject;
        panelGo.transform.parent = GameObject.FindObjectOfType<UIRoot>().transform;
        panelGo.transform.localScale = Vector3.one;

        panelGo.layer = LayerMask.NameToLayer("Guide");
        // Sorts at 69, under the guide panel at 70; as in InitGuidePanel, only direct children
        // change layer.
        panelGo.GetComponent<UIPanel>().sortingOrder = 69;
        for (int i = 0; i < panelGo.transform.childCount; i++)
        {
            panelGo.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Guide");
        }
        panelGo.AddComponent<FirstIntroducePanel>();
        yield return 0;
    }
    public void showStory(bool flag, string highlightId = "-1", int guideType = 1)
    {
        Story.gameObject.SetActive(true);
        // Story text and its side come from StoryTemplate by the step's story id. Direction -1 or
        // 1 uses the left bubble, 2 uses the right, and other values leave both bubbles unchanged.
        // The index column is the bubble's x position.
        string storyID = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "剧情id");
        string storyText = ConfigDataHelper.GetInstance().GetValue("StoryTemplate", storyID, "内容");
        int role = int.Parse(ConfigDataHelper.GetInstance().GetValue("StoryTemplate", storyID, "人物方向"));
        int index = int.Parse(ConfigDataHelper.GetInstance().GetValue("StoryTemplate", storyID, "index"));
        switch (role)
        {
            case -1:
            case 1:
                Story.FindChild("roleL").gameObject.SetActive(true);
                Story.FindChild("roleR").gameObject.SetActive(false);
                Story.FindChild("roleL/content").GetComponent<UILabel>().text = storyText;
                Story.FindChild("roleL").localPosition = new Vector2(index, -39);
                break;
            case 2:
                Story.FindChild("roleL").gameObject.SetActive(false);
                Story.FindChild("roleR").gameObject.SetActive(true);
                Story.FindChild("roleR/content").GetComponent<UILabel>().text = storyText;
                Story.FindChild("roleR").localPosition = new Vector2(index, -39);
                break;
        }
        if (flag)
        {
            // A "-1" highlight shows the full-screen mask texture with an empty clip region, with
            // no cut-out and no arrow.
            if (highlightId == endStep.ToString())
            {
                guidePanel.SetActive(true);
                clipPanel.gameObject.SetActive(true);
                clipPanel.clipTexture = maskTex[2];
                clipPanel.baseClipRegion = new Vector4(0, 0, 0, 0);
                arrow.transform.gameObject.SetActive(false);
            }

            if (guideType == GuideType_Strong)
            {
                guideHand.SetActive(true);
                guideHand.transform.localPosition = Vector2.zero;
                // The 1280 by 720 collider centred at zero covers the whole screen, so any click
                // finishes the step.
                guideHand.GetComponent<BoxCollider>().size = new Vector2(1280, 720);
                UIEventListener.Get(guideHand).onClick = (obj) =>
                {
                    finishGuide(null);
                };
            }
        }
    }
    private void onClickGuide(GameObject go)
    {
        // The hand absorbs the click on the Guide layer. The real target is found by name and sent
        // an OnClick message so its own handler runs. If the target is missing, the step is not
        // finished and stays on screen.
        string highLightId = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "高亮对象");
        string name = ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "对象");
        GameObject temp = GameObject.Find(name);
        if (temp == null)
        {
            Debug.logger.LogError("guide", "引导找不到对象：" + name);
            return;
        }
        temp.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        finishGuide(null);
    }

    public void setStrongGuideHandPosition()
    {
        guidePanel.SetActive(true);
        clipPanel.gameObject.SetActive(true);
        string highLightId = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "高亮对象");
        int shape = int.Parse(ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "shape"));
        int arrowType = int.Parse(ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "arrow"));
        string[] indexes = ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "index").Split(',');
        string[] sizes = ConfigDataHelper.GetInstance().GetValue("highLightTemplate", highLightId, "size").Split(',');

        // Shape 1 or 2 selects the clip texture; other values keep the previous texture.
        switch (shape)
        {
            case 1:
                clipPanel.clipTexture = maskTex[0];
                break;
            case 2:
                clipPanel.clipTexture = maskTex[1];
                break;
        }
        // index holds the cut-out's centre x,y and size holds its width,height, all in the clip
        // panel's local units.
        clipPanel.baseClipRegion = new Vector4(float.Parse(indexes[0]), float.Parse(indexes[1]), float.Parse(sizes[0]), float.Parse(sizes[1]));
        if (arrowType == 1)
        {
            guideHand.SetActive(true);
            arrow.gameObject.SetActive(true);
            guideHandPosition(arrow.transform, indexes, sizes);
        }
        else
        {
            guideHand.SetActive(false);
            arrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Puts the arrow 30 units beyond the highlight's edge, toward the screen centre. For index
    /// (100, 200) and size (80, 60), y is 200 - 30 - 30 = 140, flipped to point up, bobbing from
    /// 130 to 150. A target at y ≤ 0 gets the arrow above it instead. The hand's collider is then
    /// matched to the highlight rectangle.
    /// </summary>
    private void guideHandPosition(Transform arrow, string[] indexes, string[] sizes)
    {
        float x = 0;
        float y = 0;
        if (float.Parse(indexes[1]) > 0)
        {
            arrow.eulerAngles = new Vector2(180, 0);
            x = float.Parse(indexes[0]);
            y = float.Parse(indexes[1]) - float.Parse(sizes[1]) * 0.5f - 30;
            arrow.localPosition = new Vector2(x, y);
        }
        else
        {
            arrow.eulerAngles = Vector2.zero;
            x = float.Parse(indexes[0]);
            y = float.Parse(indexes[1]) + float.Parse(sizes[1]) * 0.5f + 30;
            arrow.localPosition = new Vector2(x, y);
        }
        arrow.GetComponent<TweenPosition>().from = new Vector2(x, y - 10);
        arrow.GetComponent<TweenPosition>().to = new Vector2(x, y + 10);

        guideHand.transform.localPosition = new Vector2(float.Parse(indexes[0]), float.Parse(indexes[1]));
        guideHand.GetComponent<BoxCollider>().size = new Vector2(float.Parse(sizes[0]), float.Parse(sizes[1]));
    }

    /// <summary>
    /// Positions are local to the target, because setWeekObj parents the arrow to it. Targets in
    /// the upper half get no rotation and the rest are turned 180° about z. A target rotated about
    /// z makes the arrow bob sideways and turn 90° instead.
    /// </summary>
    private void guideHandPositionWeek(Transform arrow, Transform t, string[] indexes, string[] sizes)
    {
        arrow.gameObject.SetActive(true);
        float x = float.Parse(indexes[0]);
        float y = float.Parse(indexes[1]);

        if (y > 0)
        {
            arrow.eulerAngles = Vector3.zero;
        }
        else
        {
            arrow.eulerAngles = new Vector3(0, 0, 180);
        }
        arrow.GetComponent<UIWidget>().depth = 20;
        arrow.localPosition = new Vector2(x, y);
        if (t.eulerAngles.z != 0)
        {
            arrow.GetComponent<TweenPosition>().from = new Vector2(x - 5, y);
            arrow.GetComponent<TweenPosition>().to = new Vector2(x + 5, y);
            arrow.localEulerAngles = new Vector3(0, 0, 90);
        }
        else
        {
            arrow.GetComponent<TweenPosition>().from = new Vector2(x, y - 5);
            arrow.GetComponent<TweenPosition>().to = new Vector2(x, y + 5);
        }
    }

    public void finishGuide(object o)
    {
        guideHand.SetActive(false);
        guidePanel.SetActive(false);
        Story.gameObject.SetActive(false);

        // The step advances before save and triggerGuide. save reads the finished step's row,
        // while triggerGuide shows the new step.
        int lastStep = currentStep;
        currentStep = findNext();
        save(lastStep);

        int breakStep = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", lastStep.ToString(), "完成后中断"));
        // A break flag of 1 ends the chain: input returns to normal and the next step waits for a
        // later trigger event.
        if (breakStep == 1)
        {
            changeMask(false);
        }
        else
        {
            triggerGuide(null);
        }
    }

    public void save(int lastStep)
    {
        // Only steps whose save flag is 1 write progress. The group's entry becomes that step's
        // save id, which InitGuide later resumes from.
        int flag = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", lastStep.ToString(), "是否保存"));
        if (flag == 1)
        {
            int id = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", lastStep.ToString(), "保存id"));
            int groupId = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", lastStep.ToString(), "组id"));
            // The whole map is serialized and sent, not just the changed group.
            guideDic[groupId] = id;
            string result = dicToString();
            GlobalDataManager.roleData.newRoleData = result;
            PlayerRoleMessage.CmUpdateNewRoleData msg = new PlayerRoleMessage.CmUpdateNewRoleData();
            msg.newRoleData = result;
            SocketManager.GetInstance().SendMessage((short)11, 2, msg, (short)-1);
        }
    }
    public void saveGroupEnd(int groupId)
    {
        // Unlike save, this always writes and sends, setting the group to finished.
        guideDic[groupId] = endStep;
        string result = dicToString();
        GlobalDataManager.roleData.newRoleData = result;
        PlayerRoleMessage.CmUpdateNewRoleData msg = new PlayerRoleMessage.CmUpdateNewRoleData();
        msg.newRoleData = result;
        SocketManager.GetInstance().SendMessage((short)11, 2, msg, (short)-1);
    }

    private int findNext()
    {
        if (currentStep == endStep)
        {
            return endStep;
        }
        // An empty next-step column ends the chain; otherwise the value must parse as an int, or
        // the exception reaches triggerGuide's catch.
        string next = ConfigDataHelper.GetInstance().GetValue("guideTemplate", currentStep.ToString(), "下一步");
        if (string.IsNullOrEmpty(next))
        {
            return endStep;
        }
        return int.Parse(next);
    }

    void Update()
    {

    }

    /// <summary>
    /// Strong: clicks reach only the Guide layer, and both layers render. Week: clicks reach only
    /// NGUI, while guide visuals still render. Off: only NGUI renders and takes clicks. Nothing
    /// changes if no UICamera was found.
    /// </summary>
    public void changeMask(bool flag, int guideType = 1)
    {
        if (uiCamera == null)
        {
            return;
        }

        if (flag)
        {
            switch (guideType)
            {
                case GuideType_Strong:
                    uiCamera.eventReceiverMask = LayerMask.GetMask("Guide");
                    uiCamera.GetComponent<Camera>().cullingMask = LayerMask.GetMask("Guide", "NGUI");
                    break;
                case GuideType_Week:
                    uiCamera.eventReceiverMask = LayerMask.GetMask("NGUI");
                    uiCamera.GetComponent<Camera>().cullingMask = LayerMask.GetMask("Guide", "NGUI");
                    break;
            }
        }
        else
        {
            uiCamera.eventReceiverMask = LayerMask.GetMask("NGUI");
            uiCamera.GetComponent<Camera>().cullingMask = LayerMask.GetMask("NGUI");
        }
    }

    public void checkGuideCondition()
    {
        // New groups are considered only while idle and after group 1 has finished.
        if (currentStep != endStep || (int)guideDic[1] != endStep)
        {
            return;
        }
        // The first unstarted group whose condition holds becomes current. Hashtable enumeration
        // order is not insertion order, so the order groups are checked in is not fixed.
        var ie = guideDic.GetEnumerator();
        while (ie.MoveNext())
        {
            int groudId = (int)ie.Key;

            if (guideDic.ContainsKey(groudId) && (int)guideDic[groudId] == 0)
            {
                // The condition column is "type#value". For example, "1#10" starts the group once
                // the role level is at least 10.
                string[] condition = ConfigDataHelper.GetInstance().GetValue("guideGroup", groudId.ToString(), "条件").Split('#');
                switch (int.Parse(condition[0]))
                {
                    case 1:
                        if (GlobalDataManager.roleData.lv >= int.Parse(condition[1]))
                        {
                            currentStep = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideGroup", groudId.ToString(), "开始步骤"));
                            return;
                        }
                        break;
                    case 2:
                        if (GlobalDataManager.roleData.occupation > 0 && 
                            GlobalDataManager.roleSkillData.skillData.Count == 0 && 
                            GlobalDataManager.roleSkillData.skillSlotData.Count == 0)
                        {                            
                            int startGuide = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideGroup", groudId.ToString(), "开始步骤"));
                            // If RolePanel is already open, the step stored in the start step's
                            // script column is used as the starting step instead.
                            if (UIManager.instance.isDisplayUI(PanelName.RolePanel))
                            {
                                currentStep = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideTemplate", startGuide.ToString(), "脚本"));
                            }
                            else
                            {
                                currentStep = startGuide;
                            }
                            return;
                        }
                        break;
                }
            }
        }
    }
    public void InitGuide()
    {
        // Empty saved data is treated as a new player: start at step 1 with every configured group
        // at 0. The string is stored locally but not sent here.
        if (string.IsNullOrEmpty(GlobalDataManager.roleData.newRoleData))
        {
            currentStep = 1;
            List<RowData> guideGroupTable = ConfigDataHelper.GetInstance().GetTable("guideGroup").rowList;
            for (int i = 0; i < guideGroupTable.Count; i++)
            {
                guideDic.Add(int.Parse(guideGroupTable[i].id), 0);
            }
            GlobalDataManager.roleData.newRoleData = dicToString();
        }
        else
        {
            stringToDic();

            // The first group holding a step other than 0 or -1 is resumed at that saved step.
            // With none, the guide is idle.
            var ie = guideDic.GetEnumerator();
            while (ie.MoveNext())
            {
                int currentComplete = (int)ie.Value;
                if (currentComplete != 0 && currentComplete != endStep)
                {
                    currentStep = currentComplete;
                    return;
                }
            }
            currentStep = endStep;
        }
    }

    public bool isGuide()
    {
        return currentStep == step_challengBossOver;
    }

    /// <summary>
    /// Produces "key_value" pairs joined by "#". For example, {1: -1, 8: 0} gives "1_-1#8_0", with
    /// pair order following Hashtable enumeration.
    /// </summary>
    private string dicToString()
    {
        string result = string.Empty;
        var ie = guideDic.GetEnumerator();
        int count = 0;
        while (ie.MoveNext())
        {
            result += ie.Key + "_" + ie.Value;
            count++;
            if (count < guideDic.Count)
            {
                result += "#";
            }
        }
        return result;
    }
    private void stringToDic()
    {
        string value = GlobalDataManager.roleData.newRoleData;
        // Data with no "_" cannot be parsed as pairs, so every group is marked finished and no
        // guide runs for that account.
        if (!value.Contains("_"))
        {
            Debug.logger.LogError("guideError", "旧账号引导数据不能解析");
            List<RowData> guideGroupTable = ConfigDataHelper.GetInstance().GetTable("guideGroup").rowList;
            for (int i = 0; i < guideGroupTable.Count; i++)
            {
                guideDic.Add(int.Parse(guideGroupTable[i].id),  endStep);
            }
            return;
        }
        string[] groups = value.Split('#');
        for (int i = 0; i < groups.Length; i++)
        {
            // "8_0" splits into ["8", "0"]. A pair missing either part throws during parsing.
            string[] row = groups[i].Split('_');
            guideDic.Add(int.Parse(row[0]), int.Parse(row[1]));
        }
    }

    #endregion  
    /// <summary>
    /// Blinks go while no guide step is running: on for 1.5 s, then off for interval seconds. The
    /// loop ends when a step starts, checked once per cycle.
    /// </summary>
    public static IEnumerator setGuideHandDisplay(GameObject go, float interval)
    {
        while (instance.currentStep == endStep)
        {
            go.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            go.SetActive(false);
            yield return new WaitForSeconds(interval);
        }
    }
    public void checkOpenGroup(int groupId)
    {
        try
        {
            // Starts the group's first step directly, skipping the conditions in
            // checkGuideCondition. It runs only when idle and the group has not started; errors
            // are logged and not rethrown.
            if (currentStep == endStep && (int)guideDic[groupId] == 0)
            {
                currentStep = int.Parse(ConfigDataHelper.GetInstance().GetValue("guideGroup", groupId.ToString(), "开始步骤"));
                triggerGuide();
            }
        }
        catch (Exception e)
        {
            Debug.logger.LogError("guideErroe", e.Message);
            Debug.logger.LogError("guideErroe", e.StackTrace);
        }
    }
}
