/*
 * Shows the daily task list together with the activity score, its progress bar and three reward
 * chests, and handles the claim replies for tasks and chests. It reads the shared state in
 * GlobalDataManager.taskData. It writes back the tasks a reply adds or removes and the chest
 * thresholds that have been claimed. A chest claim is a round trip: onClickTreasure records the
 * threshold in sendActive and sends the request, and onReceiveActivenumReward marks that threshold
 * as claimed when the reply succeeds. While the panel is enabled it also redraws the score and
 * chests whenever TaskData posts its activity-update event.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.module;
using com.talneria.game.logic.messages.MissionMessage;

public class DailyTaskContent : MonoBehaviour
{

    private GameObject scrollView;
    private LoopScrollView2 loop;
    private UILabel txt_ActiveNum;
    private UISlider bar;
    /// <summary>
    /// The chests are the children named 0, 1 and 2 under the bar. Each has a num label that
    /// updateTreasures fills with its activity threshold, and onClickTreasure parses that label
    /// back.
    /// </summary>
    private List<GameObject> Treasures;
    private List<GameObject> sprites;
    /// <summary>
    /// 是否初始化
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// 关闭宝箱图片
    /// </summary>
    private string closeImgs = "rwbaoxiang_b";
    /// <summary>
    /// 打开宝箱图片
    /// </summary>
    private string openImgs = "rwbaoxiang_a";
    /// <summary>
    /// 已发送领取请求的活跃度
    /// </summary>
    private int sendActive = 0;

    void Awake()
    {
        scrollView = transform.FindChild("ScrollView").gameObject;
        loop = scrollView.AddComponent<LoopScrollView2>();
        loop.height = 140;
        loop.width = 865;
        txt_ActiveNum = transform.FindChild("ActiveContainer/txt_ActiveNum").GetComponent<UILabel>();
        bar = transform.FindChild("ActiveContainer/bg_bar/bar").GetComponent<UISlider>();
        Treasures = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // The child names are the loop index turned into a string, so the hierarchy must
            // contain children named "0", "1" and "2".
            Treasures.Add(transform.FindChild("ActiveContainer/bg_bar/" + i).gameObject);
        }

        sprites = new List<GameObject>();
        for (int i = 0; i < scrollView.transform.childCount; i++)
        {
            scrollView.transform.GetChild(i).gameObject.AddComponent<TaskSprite>();
            sprites.Add(scrollView.transform.GetChild(i).gameObject);
        }

        bar.value = 0;
    }

    private void onUpdate(GameObject go, object o)
    {
        TaskSprite sprite = go.GetComponent<TaskSprite>();
        if (o == null)
        {
            return;
        }
        TaskInfo info = o as TaskInfo;
        sprite.updateData(info, TaskData.type_dailyTask);
    }

    void Start()
    {
        InitData();
        isInit = true;
    }

    void OnEnable()
    {
        MessageCenter.GetInstance().addObsever((short)MsgType.SM_SYNC_RECEIVE_MISSION_REWARD, 2, new DeelMessage(onReceiveMissionReward));

        MessageCenter.GetInstance().addObsever((short)MsgType.SM_SYNC_RECEIVE_ACTIVENUM_REWARD, 2, new DeelMessage(onReceiveActivenumReward));
        // TaskData.updateActiveNum posts this event after it stores a new score.
        MessageCenter.GetInstance().AddEventListener("TaskActiveNumUpdate", new EventCallbeck(activeNumUpdate));

        for (int i = 0; i < Treasures.Count; i++)
        {
            // Plain assignment replaces any click handler already set on the chest, whereas
            // OnDisable removes the handler with -=.
            UIEventListener.Get(Treasures[i]).onClick = onClickTreasure;
        }

        // As in the achievement panel, this does nothing until Start has run once.
        updateData();

    }

    void OnDisable()
    {
        MessageCenter.GetInstance().removeObserver((short)MsgType.SM_SYNC_RECEIVE_MISSION_REWARD, 2, new DeelMessage(onReceiveMissionReward));
        MessageCenter.GetInstance().removeObserver((short)MsgType.SM_SYNC_RECEIVE_ACTIVENUM_REWARD, 2, new DeelMessage(onReceiveActivenumReward));

        MessageCenter.GetInstance().RemoveEventListener("TaskActiveNumUpdate", new EventCallbeck(activeNumUpdate));
        for (int i = 0; i < Treasures.Count; i++)
        {
            UIEventListener.Get(Treasures[i]).onClick -= onClickTreasure;
        }
    }

    public void InitData()
    {
        loop.Init(GlobalDataManager.taskData.dailyTasks, onUpdate);
        txt_ActiveNum.text = GlobalDataManager.taskData.activeNum.ToString();
        // The slider reads its value as a fraction, so 100 activity points fill the bar; for
        // example, 45 points gives 0.45.
        bar.value = GlobalDataManager.taskData.activeNum / 100.0f;
        updateTreasures();
    }

    /// <summary>
    /// 更新宝箱
    /// </summary>
    public void updateTreasures()
    {
        // Row i of the table drives chest i, so the table must not have more rows than Treasures
        // holds.
        List<RowData> actives = ConfigDataHelper.GetInstance().GetTable("missionActiveNumTemplate").rowList;
        for (int i = 0; i < actives.Count; i++)
        {
            // The threshold comes from the template's activity column and must parse as an
            // integer.
            int activeNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(actives[i], "活跃度"));
            Treasures[i].transform.FindChild("num").GetComponent<UILabel>().text = activeNum.ToString();
            // With a score of 60, thresholds 30, 60 and 90, and 30 already claimed: chest 0 shows
            // open with no point, chest 1 gets a red point, and chest 2 shows closed.
            if (GlobalDataManager.taskData.activeNum >= activeNum)
            {
                if (GlobalDataManager.taskData.activeNumReceive.Contains(activeNum))
                {
                    Treasures[i].GetComponent<UISprite>().spriteName = openImgs;
                    Treasures[i].GetComponent<UISprite>().MakePixelPerfect();
                    ResouceHelper.RemovePoint(Treasures[i]);
                }
                else
                {

                    // A chest that has been reached but not yet claimed keeps its current sprite
                    // and only gains the red point, offset by 30,30.
                    ResouceHelper.AddPoint(Treasures[i], new Vector2(30, 30));
                }

            }
            else
            {
                Treasures[i].GetComponent<UISprite>().spriteName = closeImgs;
                Treasures[i].GetComponent<UISprite>().MakePixelPerfect();
                ResouceHelper.RemovePoint(Treasures[i]);
            }
        }
    }

    /// <summary>
    ///有任务信息变化时更新
    /// </summary>
    public void updateData()
    {
        if (isInit)
        {
            // The chest state is not refreshed here; that happens in InitData and activeNumUpdate.
            loop.Init(GlobalDataManager.taskData.dailyTasks, onUpdate);
        }
    }

    void onReceiveMissionReward(SocketMessage sm)
    {
        SmReceiveMissionReward reward = SocketManager.GetInstance().DeserializeProtoBuf<SmReceiveMissionReward>(sm.data);
        if (reward.bor)
        {
            RewardPanel.instance.showReward(reward.smDropInfo);
            GlobalDataManager.taskData.addTask(reward.addMissionMsg);
            GlobalDataManager.taskData.removeTask(reward.removeMissionTemplateId);
            updateData();
            MessageCenter.GetInstance().PostEvent("checkDailyRedPoint");
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(reward.info);
        }
    }

    void onReceiveActivenumReward(SocketMessage sm)
    {
        SmReceiveActiveNumReward reward = SocketManager.GetInstance().DeserializeProtoBuf<SmReceiveActiveNumReward>(sm.data);
        if (reward.bor)
        {
            RewardPanel.instance.showReward(reward.smDropInfo);
            // The reply is matched to the threshold kept in sendActive, because the reward data is
            // not used for this. Adding the threshold to activeNumReceive also changes the list
            // that TaskData holds, since both refer to the same list object.
            if (sendActive != 0)
            {
                GlobalDataManager.taskData.activeNumReceive.Add(sendActive);
                sendActive = 0;
                updateTreasures();
            }
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(reward.info);
        }
    }

    void activeNumUpdate(object o)
    {
        txt_ActiveNum.text = GlobalDataManager.taskData.activeNum.ToString();
        bar.value = GlobalDataManager.taskData.activeNum / 100.0f;
        updateTreasures();
    }

    void onClickTreasure(GameObject go)
    {
        // The label text is the threshold that updateTreasures wrote, so a chest whose label is
        // not an integer would make int.Parse throw.
        int active = int.Parse(go.transform.FindChild("num").GetComponent<UILabel>().text);
        // Only a chest that has been reached and not yet claimed sends a request.
        if (GlobalDataManager.taskData.activeNum >= active && !GlobalDataManager.taskData.activeNumReceive.Contains(active))
        {
            sendActive = active;
            CmReceiveActiveNumReward request = new CmReceiveActiveNumReward();
            request.activeNum = active;
            // The last argument is the reply id that onReceiveActivenumReward is registered for.
            SocketManager.GetInstance().SendMessage((short)MsgType.CM_SYNC_RECEIVE_ACTIVENUM_REWARD, 2, request, (short)MsgType.SM_SYNC_RECEIVE_ACTIVENUM_REWARD);
        }
    }

}
