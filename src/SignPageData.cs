/*
 * Reads the tab configuration that maps a tab id to a display name and a comma-separated list of
 * task ids, and builds WeekTask objects for those tasks. Each task's completion and receivable
 * flags are computed from current player data at build time. Lists can be sorted so receivable
 * tasks come first, and a tab counts as needing a red dot when any of its tasks is receivable.
 */
using System.Collections.Generic;
using System;

public class SignPageData
{
    /// <summary>
    /// Name given to the left toggle that opens the shop instead of a task list; the panel tells
    /// that toggle apart from task tabs by comparing against this value.
    /// </summary>
    public const string sale = "sale";
    public SignPageData()
    {
    }
    public static string GetName(int id)
    {
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("pagingTemplate", "页签id", id.ToString());
        return ConfigDataHelper.GetInstance().GetValue(rd, "页签名称");
    }
    /// <summary>
    /// Each entry of the task-id column must parse as an int, or int.Parse throws. The list keeps
    /// the configured order.
    /// </summary>
    public static List<WeekTask> GetTask(int id)
    {
        List<WeekTask> list = new List<WeekTask>();
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("pagingTemplate", "页签id", id.ToString());
        string[] ids = ConfigDataHelper.GetInstance().GetValue(rd, "任务id").Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            WeekTask task = new WeekTask();
            task.id = int.Parse(ids[i]);
            task.displayScript = string.Empty;
            // Sets state and isRevice from live player data, so the list is only valid as of this
            // call.
            task.RefreshTaskState();
            list.Add(task);
        }
        return list;
    }
    /// <summary>
    /// Builds the same list as GetTask, then orders it with compareTask.
    /// </summary>
    public static List<WeekTask> GetTaskByReceive(int id)
    {
        List<WeekTask> list = new List<WeekTask>();
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("pagingTemplate", "页签id", id.ToString());
        string[] ids = ConfigDataHelper.GetInstance().GetValue(rd, "任务id").Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            WeekTask task = new WeekTask();
            task.id = int.Parse(ids[i]);
            task.displayScript = string.Empty;
            task.RefreshTaskState();
            list.Add(task);
        }
        list.Sort(compareTask);
        return list;
    }
    /// <summary>
    /// Because isRevice is only true when state is true, a task is receivable (R), unfinished (I)
    /// or already claimed (D). This returns 1 to put task1 later, giving the order R, I, D, with
    /// ties in a group broken by ascending id. Example: tasks 5(R), 3(I), 7(D) and 2(R) sort to 2,
    /// 5, 3, 7.
    /// </summary>
    public static int compareTask(WeekTask task1, WeekTask task2)
    {
        if ((!task2.state && !task2.isRevice && task1.state && !task1.isRevice) ||
            (!task1.state && task2.state && task2.isRevice) ||
            (task1.state && !task1.isRevice && task2.state && task2.isRevice)
            )
        {
            return 1;
        }
        if ((task1.isRevice && task2.isRevice) ||
            (!task1.state && !task2.state) ||
            (task1.state && !task1.isRevice && task2.state && !task2.isRevice)
            )
        {
            if (task1.id > task2.id)
            {
                return 1;
            }
            else if (task1.id == task2.id)
            {
                return 0;
            }
            else
                return -1;
        }
        return -1;
    }
    /// <summary>
    /// Stops at the first receivable task, so the result is true when at least one exists.
    /// </summary>
    public static bool IsShowRed(int id)
    {
        bool r = false;
        List<WeekTask> list = GetTask(id);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].isRevice)
            {
                r = true;
                break;
            }
        }
        return r;
    }
}
