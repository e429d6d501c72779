/*
 * Shows the achievement task list in a recycling scroll view and keeps it in step with the shared
 * task data and the server's mission-reward replies. Awake builds the scroll view and gives each
 * pre-made row a TaskSprite. Start fills the view from GlobalDataManager.taskData.achivements
 * through onUpdate, and later enables refill it. While enabled, the panel listens for the reward
 * reply, applies its task changes to the shared data and redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.module;
using com.talneria.game.logic.messages.MissionMessage;

public class AchivementContent : MonoBehaviour {
    private LoopScrollView2 loop;
    public GameObject scrollView;
    public List<GameObject> sprites;

    /// <summary>
    /// Unity runs OnEnable before Start, so on the first enable updateData skips the refill and
    /// Start does it instead; once Start sets this flag, every later enable refills the list.
    /// </summary>
    private bool isInit=false;

    void Awake()
    {
        scrollView = transform.FindChild("ScrollView").gameObject;
        loop = scrollView.AddComponent<LoopScrollView2>();
        loop.height = 140;
        loop.width = 850;
        sprites = new List<GameObject>();
        for (int i = 0; i < scrollView.transform.childCount; i++)
        {
            scrollView.transform.GetChild(i).gameObject.AddComponent<TaskSprite>();
            sprites.Add(scrollView.transform.GetChild(i).gameObject);
        }
    }

    private void onUpdate(GameObject go, object o)
    {
        TaskSprite sprite = go.GetComponent<TaskSprite>();
        // A null item leaves the row showing whatever it last held.
        if (o == null)
        {
            return;
        }
        TaskInfo info = o as TaskInfo;
        sprite.updateData(info, TaskData.type_achivement);
    }

    void Start()
    {
        InitData();
        isInit = true;
    }

    void OnEnable()
    {
        MessageCenter.GetInstance().addObsever((short)MsgType.SM_SYNC_RECEIVE_MISSION_REWARD, 2, new DeelMessage(onReceiveMissionReward));
        updateData();
    }

    void OnDisable()
    {
        // Uses the same message id, the same extra argument and the same handler as the
        // registration in OnEnable.
        MessageCenter.GetInstance().removeObserver((short)MsgType.SM_SYNC_RECEIVE_MISSION_REWARD, 2, new DeelMessage(onReceiveMissionReward));
    }

    public void InitData()
    {
        loop.Init(GlobalDataManager.taskData.achivements, onUpdate);
    }

    /// <summary>
    /// 有任务信息变化时更新
    /// </summary>
    public void updateData()
    {
        if (isInit)
        {
            loop.Init(GlobalDataManager.taskData.achivements, onUpdate);
        }
    }

    void onReceiveMissionReward(SocketMessage sm)
    {
        SmReceiveMissionReward reward = SocketManager.GetInstance().DeserializeProtoBuf<SmReceiveMissionReward>(sm.data);
        // On success the claimed task is dropped, any follow-up tasks the reply carries are added,
        // and the list is redrawn before the red-point check is requested.
        if (reward.bor)
        {
            RewardPanel.instance.showReward(reward.smDropInfo);
            GlobalDataManager.taskData.addTask(reward.addMissionMsg);
            GlobalDataManager.taskData.removeTask(reward.removeMissionTemplateId);
            updateData();
            MessageCenter.GetInstance().PostEvent("checkAchivementRedPoint");
        }
        else
        {
            // On failure the task data is left unchanged and only the server's text is shown.
            FeedBackPanel.instance.ShowPanel(reward.info);
        }
    }


}
