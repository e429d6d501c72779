/*
 * Evaluates the role's occupation tasks: the comma-separated task ids in the role data become
 * RoleTask records whose progress and done flag come from the task config row and the current game
 * counters. CheckSuccess reports whether every task is done, either for a given list or for a
 * freshly built one. RoleTask is the plain record the item view displays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoleTaskData
{
    /// <summary>
    /// Reused as the result of GetTaskData, which clears and refills it, so a list returned earlier
    /// changes on the next call.
    /// </summary>
    List<RoleTask> tasks = new List<RoleTask>();
    public bool CheckSuccess(List<RoleTask> _tasks=null)
    {
        // An empty list, given or built, has no unfinished task and yields true.
        if (_tasks != null)
        {
            for (int i = 0; i < _tasks.Count; i++)
            {
                if (!_tasks[i].success)
                {
                    return false;
                }
            }
        }
        else
        {
            tasks = GetTaskData();
            for (int i = 0; i < tasks.Count; i++)
            {
                if (!tasks[i].success)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public List<RoleTask> GetTaskData()
    {
        tasks.Clear();
        // Each comma-separated id becomes one task, in the same order as the id string.
        string[] oId = GlobalDataManager.roleData.TaskId.Split(',');
        for (int i = 0; i < oId.Length; i++)
        {
            tasks.Add(TaskInfo(oId[i]));
        }

        return tasks;
    }
    public RoleTask TaskInfo(string Id)
    {
        RoleTask task = new RoleTask();
        bool success = false;
        int value = 0;
        string progress = string.Empty;
        int petType = 0;
        int petRank = 0;
        string targetValueStr = ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", Id, "功能脚本");
        // A two-part script value is read as petType,petRank; for example "3,5" gives petType 3
        // and petRank 5, which cases 2 and 6 to 8 compare against. Single values leave both at 0
        // and are parsed whole by the other cases.
        if (targetValueStr.Split(',').Length > 1)
        {
            petType = int.Parse(targetValueStr.Split(',')[0]);
            petRank = int.Parse(targetValueStr.Split(',')[1]);
        }
        string s = ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", Id, "功能类型");
        // Every case builds "current/target" progress and succeeds at current >= target. Example:
        // type 1 with script "30" at role level 25 gives progress "25/30" and success false.
        // int.Parse throws if a single-value case is given a comma pair.
        switch (s)
        {
            case "1":
                {
                    value = GlobalDataManager.roleData.lv;
                    progress = GlobalDataManager.roleData.lv + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            case "2":
                {
                    value = GlobalDataManager.petData.GetNumByPetGrade(petType, 1);
                    progress = value + "/" + petRank;
                    success = value >= petRank ? true : false;
                    break;
                }
            case "3":
                {
                    value = GlobalDataManager.chapterData.passCrossId;
                    progress = value + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            case "4":
                {
                    value = GlobalDataManager.roleData.msgPlayerStatData.transferCount;
                    progress = value + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            case "5":
                {
                    value = GlobalDataManager.roleData.msgPlayerStatData.quickBattleCount;
                    progress = value + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            case "6":
                {
                    // Cases 6 to 8 differ only in the last argument passed to GetSSCount: 1, 2 or
                    // 3.
                    value = GlobalDataManager.packData.GetSSCount(petType, 1);
                    progress = value + "/" + petRank;
                    success = value >= petRank ? true : false;
                    break;
                }
            case "7":
                {
                    value = GlobalDataManager.packData.GetSSCount(petType, 2); ;
                    progress = value + "/" + petRank;
                    success = value >= petRank ? true : false;
                    break;
                }
            case "8":
                {
                    value = GlobalDataManager.packData.GetSSCount(petType, 3);
                    progress = value + "/" + petRank;
                    success = value >= petRank ? true : false;
                    break;
                }
            case "9":
                {
                    value = GlobalDataManager.roleData.msgPlayerStatData.makeEquipCount;
                    progress = value + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            case "10":
                {
                    value = GlobalDataManager.roleData.msgPlayerStatData.smeltEquipCount;
                    progress = value + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            case "11":
                {
                    value = GlobalDataManager.roleData.msgPlayerStatData.competitiveCount;
                    progress = value + "/" + targetValueStr;
                    success = value >= int.Parse(targetValueStr) ? true : false;
                    break;
                }
            // Unknown types keep success false and progress empty, so the task shows the bare
            // progress prefix.
            default:
                {
                    break;
                }
        }
        task.id = Id;
        task.success = success;
        task.desc = ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", Id, "描述");
        // A finished task shows the completed text instead of numbers.
        if (success)
            task.process = "进度：已完成";
        else
            task.process = "进度：" + progress;
        return task;
    }
}
/// <summary>
/// Display record for one task; process holds the ready-made progress text.
/// </summary>
public class RoleTask
{
    public string id;
    public string process;
    public bool success;
    public string desc;
}
