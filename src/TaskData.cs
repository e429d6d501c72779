/*
 * Holds the player's achievement and daily task lists, the activity score and the claimed activity
 * thresholds, built from server messages and read by the task panels. initTask fills everything
 * from the login data, and dailyTaskReset replaces the daily part. updateTask, addTask and
 * removeTask route each mission to one of the two lists by looking up its type in the
 * missionTemplate table. Whenever these methods add or update entries they re-sort the list with
 * sortData, and changes are announced through MessageCenter events: TaskDataUpdate,
 * TaskActiveNumUpdate, TaskEveryReset and TaskRedPoint.
 */
using System.Collections.Generic;
using System;
using com.talneria.game.logic.messages.MissionMessage;

/// <summary>
/// 任务数据
/// </summary>
public class TaskData
{
    /// <summary>
    /// 常规任务
    /// </summary>
    public const int type_achivement =1;
    /// <summary>
    /// 日常任务
    /// </summary>
    public const int type_dailyTask=2;
    /// <summary>
    /// 日常任务
    /// </summary>
    public List<TaskInfo> dailyTasks = new List<TaskInfo>();
    /// <summary>
    /// 成就任务
    /// </summary>
    public List<TaskInfo> achivements = new List<TaskInfo>();

    /// <summary>
    /// 活跃度
    /// </summary>
    public int activeNum;
    /// <summary>
    /// 领取过的活跃度
    /// </summary>
    public List<int> activeNumReceive;

    /// <summary>
    /// 根据服务器返回的数据初始化
    /// </summary>
    /// <param name="data"></param>
    public void initTask(MissionModuleData data)
    {
        // Entries from dailyMissionMsg go into achivements, and entries from everyDayMissionMsg go
        // into dailyTasks.
        List<MissionMsg> missions = data.dailyMissionMsg.missionMsg;
        for (int i = 0; i < missions.Count; i++)
        {
            achivements.Add(createInfo(missions[i]));
        }
        achivements.Sort(sortData);


        activeNum = data.everyDayMissionMsg.activeNum;

        // This stores a reference to the message's own list, so DailyTaskContent adding a claimed
        // threshold changes this same list.
        activeNumReceive = data.everyDayMissionMsg.activeNumReceive;

        List<MissionMsg> everyMissions = data.everyDayMissionMsg.missionMsg;
        for (int i = 0; i < everyMissions.Count; i++)
        {
            dailyTasks.Add(createInfo(everyMissions[i]));
        }
        dailyTasks.Sort(sortData);
    }

    /// <summary>
    /// 根据服务器返回的数据更新
    /// </summary>
    /// <param name="smMissionInfoChange"></param>
    public void updateTask(SmMissionInfoChange smMissionInfoChange)
    {
        List<MissionMsg> missions = smMissionInfoChange.missionMsg;

        for (int i = 0; i < missions.Count; i++)
        {
            //根据模板Id找到任务类型
            int templateId = missions[i].missionTemplateId;
            // Types other than 1 and 2 fall through both branches and are ignored.
            int type =int.Parse(ConfigDataHelper.GetInstance().GetValue("missionTemplate",templateId.ToString(),"任务类型"));
            if (type==type_achivement)
            {
                // Only a task already in the list is updated; a mission that is not found is
                // dropped.
                updateAchivement(missions[i]);
                achivements.Sort(sortData);
            }
            else if(type==type_dailyTask)
            {
                updateDailyTask(missions[i]);
                dailyTasks.Sort(sortData);
            }
           
        }
        // The red-point state is recomputed after all updates, before listeners are told the data
        // changed.
        canReceive();
        MessageCenter.GetInstance().PostEvent("TaskDataUpdate");
    }

    /// <summary>
    /// 更新达成度
    /// </summary>
    /// <param name="msg"></param>
    public void updateAchivement(MissionMsg msg)
    {
        // Matches on templateId and updates the first entry found.
        for (int i = 0; i < achivements.Count; i++)
        {
            if (achivements[i].templateId == msg.missionTemplateId)
            {
                updateInfo(msg, achivements[i]);
                break;
            }
        }
    }

    public void updateDailyTask(MissionMsg msg)
    {
        for (int i = 0; i < dailyTasks.Count; i++)
        {
            if (dailyTasks[i].templateId == msg.missionTemplateId)
            {
                updateInfo(msg, dailyTasks[i]);
                break;
            }
        }
    }

    /// <summary>
    /// 更新活跃度
    /// </summary>
    /// <param name="smActiveNumChange"></param>
    public void updateActiveNum(SmActiveNumChange smActiveNumChange)
    {
        // This only stores the score; the chest panel redraws when it receives this event.
        activeNum = smActiveNumChange.activeNum;
        MessageCenter.GetInstance().PostEvent("TaskActiveNumUpdate");
    }

    /// <summary>
    /// 添加任务
    /// </summary>
    /// <param name="msgs"></param>
    public void addTask(List<MissionMsg> msgs)
    {
        for (int i = 0; i < msgs.Count; i++)
        {
            int templateId = msgs[i].missionTemplateId;
            int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "任务类型"));
            if (type == type_achivement)
            {
                achivements.Add(createInfo(msgs[i]));
                // Re-sorting after each add keeps the list in sortData order however many messages
                // arrive.
                achivements.Sort(sortData);
            }
            else if (type == type_dailyTask)
            {
                dailyTasks.Add(createInfo(msgs[i]));
                dailyTasks.Sort(sortData);
            }
        }
    }

    /// <summary>
    /// 移除任务
    /// </summary>
    /// <param name="templateId"></param>
    public void removeTask(int templateId)
    {
        // The type lookup comes first, so a template id missing from the table makes int.Parse
        // throw before any list is searched.
        int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("missionTemplate", templateId.ToString(), "任务类型"));
        if (type == type_achivement)
        {
            for (int i = 0; i < achivements.Count; i++)
            {
                if (achivements[i].templateId == templateId)
                {
                    // Only the first entry with this template id is removed.
                    achivements.Remove(achivements[i]);
                    break;
                }
            }
        }
        else if (type == type_dailyTask)
        {
            for (int i = 0; i < dailyTasks.Count; i++)
            {
                if (dailyTasks[i].templateId == templateId)
                {
                    dailyTasks.Remove(dailyTasks[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 每日任务更新
    /// </summary>
    /// <param name="smEverydayMissionReset"></param>
    public void dailyTaskReset(SmEverydayMissionReset smEverydayMissionReset)
    {
        activeNum = smEverydayMissionReset.everyDayMissionMsg.activeNum;

        activeNumReceive = smEverydayMissionReset.everyDayMissionMsg.activeNumReceive;

        List<MissionMsg> everyMissions = smEverydayMissionReset.everyDayMissionMsg.missionMsg;
        // The daily list is rebuilt in the order the message gives and is not re-sorted here.
        dailyTasks.Clear();
        for (int i = 0; i < everyMissions.Count; i++)
        {
            dailyTasks.Add(createInfo(everyMissions[i]));
        }
        MessageCenter.GetInstance().PostEvent("TaskEveryReset");
    }     

    /// <summary>
    /// 服务器返回的消息转为TaskInfo对象，用来加载UI信息
    /// </summary>
    /// <param name="missionMsg"></param>
    /// <returns></returns>
    public TaskInfo createInfo(MissionMsg missionMsg)
    {
        // This copies every progress field plus templateId into a new object, so the list entry
        // does not keep the message itself.
        TaskInfo info= new TaskInfo();
        info.templateId = missionMsg.missionTemplateId;
        info.stateType = missionMsg.stateType;
        info.roleNowLv = missionMsg.roleNowLv;
        info.roleBattleNum = missionMsg.roleBattleNum;
        info.money = missionMsg.money;
        info.petNum = missionMsg.petNum;
        info.doneChenkPoint = missionMsg.doneChenkPoint;
        info.changeJobCount = missionMsg.changeJobCount;
        info.equipWearNum = missionMsg.equipWearNum;
        info.signMonth = missionMsg.signMonth;
        info.sweepCount = missionMsg.sweepCount;
        info.giveCount = missionMsg.giveCount;
        info.quickBattleCount = missionMsg.quickBattleCount;
        info.petLvSpan = missionMsg.petLvSpan;
        info.UpStarCount = missionMsg.upStarCount;
        info.sqzyStrengthenCount = missionMsg.sqzyStrengthenCount;
        info.zfsjUpRankCount = missionMsg.zfsjUpRankCount;
        info.sjfsGemUseCount = missionMsg.sjfsGemUseCount;
        info.sqzyLvPositionNum = missionMsg.sqzyLvPositionNum;
        info.zfsjLvPositionNum = missionMsg.zfsjLvPositionNum;
        info.sjfsOpenNum = missionMsg.sjfsOpenNum;
        info.sjfsLvGemNum = missionMsg.sjfsLvGemNum;
        info.makeEquipCount = missionMsg.makeEquipCount;
        info.smeltEquipCount = missionMsg.smeltEquipCount;
        info.competitiveBattleCount = missionMsg.competitiveBattleCount;
        info.jewelCallCount = missionMsg.jewelCallCount;
        info.jewelCallShiLianCount = missionMsg.jewelCallShiLianCount;
        info.blackMarketRefurbishCount = missionMsg.blackMarketRefurbishCount;
        info.blackMarketBuyCount = missionMsg.blackMarketBuyCount;
        info.competitiveMaxRanking = missionMsg.competitiveMaxRanking;
        return info;
    }

    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="missionMsg"></param>
    /// <param name="info"></param>
    public void updateInfo(MissionMsg missionMsg, TaskInfo info)
    {
        // templateId is not copied, because callers have already matched the entry by it.
        info.stateType = missionMsg.stateType;
        info.roleNowLv = missionMsg.roleNowLv;
        info.roleBattleNum = missionMsg.roleBattleNum;
        info.money = missionMsg.money;
        info.petNum = missionMsg.petNum;
        info.doneChenkPoint = missionMsg.doneChenkPoint;
        info.changeJobCount = missionMsg.changeJobCount;
        info.equipWearNum = missionMsg.equipWearNum;
        info.signMonth = missionMsg.signMonth;
        info.sweepCount = missionMsg.sweepCount;
        info.giveCount = missionMsg.giveCount;
        info.quickBattleCount = missionMsg.quickBattleCount;
        info.petLvSpan = missionMsg.petLvSpan;
        info.UpStarCount = missionMsg.upStarCount;
        info.sqzyStrengthenCount = missionMsg.sqzyStrengthenCount;
        info.zfsjUpRankCount = missionMsg.zfsjUpRankCount;
        info.sjfsGemUseCount = missionMsg.sjfsGemUseCount;
        info.sqzyLvPositionNum = missionMsg.sqzyLvPositionNum;
        info.zfsjLvPositionNum = missionMsg.zfsjLvPositionNum;
        info.sjfsOpenNum = missionMsg.sjfsOpenNum;
        info.sjfsLvGemNum = missionMsg.sjfsLvGemNum;
        info.makeEquipCount = missionMsg.makeEquipCount;
        info.smeltEquipCount = missionMsg.smeltEquipCount;
        info.competitiveBattleCount = missionMsg.competitiveBattleCount;
        info.jewelCallCount = missionMsg.jewelCallCount;
        info.jewelCallShiLianCount = missionMsg.jewelCallShiLianCount;
        info.blackMarketRefurbishCount = missionMsg.blackMarketRefurbishCount;
        info.blackMarketBuyCount = missionMsg.blackMarketBuyCount;
        info.competitiveMaxRanking = missionMsg.competitiveMaxRanking;
    }

    /// <summary>
    /// Sorts by descending stateType, then by ascending templateId. For example, (state 1, id 5),
    /// (state 2, id 9) and (state 2, id 3) sort as (2,3), (2,9), (1,5).
    /// </summary>
    private int sortData(TaskInfo info1, TaskInfo info2)
    {
        if (info1.stateType < info2.stateType)
        {
            return 1;
        }
        else if (info1.stateType== info2.stateType)
        {
            if (info1.templateId > info2.templateId)
            {
                return 1;
            }
            else if (info1.templateId == info2.templateId)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            return -1;
        }

    }

    /// <summary>
    /// Daily tasks are checked first, and the achievement list is scanned only when no daily task
    /// is claimable.
    /// </summary>
    public void canReceive()
    {
        bool show = false;
        show = canReceiveDailyTask();
        if (!show)
        {
            show = canReceiveAchivement();
        }
        MessageCenter.GetInstance().PostEvent("TaskRedPoint",show);
    }

    /// <summary>
    /// 日常任务是否有任务可领取
    /// </summary>
    /// <returns></returns>
    public bool canReceiveDailyTask()
    {
        bool result = false;
        for (int i = 0; i < dailyTasks.Count; i++)
        {
            // State 2 is the claimable state in TaskInfo's state list.
            if (dailyTasks[i].stateType == 2)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// 成就任务是否有任务可领取
    /// </summary>
    /// <returns></returns>
    public bool canReceiveAchivement()
    {
        bool result = false;
        for (int i = 0; i < achivements.Count; i++)
        {
            if (achivements[i].stateType == 2)
            {
                result = true;
                break;
            }
        }
        return result;
    }

}
