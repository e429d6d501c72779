using com.talneria.game.logic.messages.ActivityMessage;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every announced activity keyed by server activityId. Enumeration order serves as display
/// order, so sort() must run after a bulk load.
/// </summary>
public class ActivityData
{
    /// <summary>
    /// Order matters here: getFirstActivity and both panels walk this in enumeration order.
    /// </summary>
    public Dictionary<int, BaseActivityData> activityDatas = new Dictionary<int, BaseActivityData>();

    /// <summary>
    /// updateType states. They are set on insert or removal and read by ActivityPanel to build or
    /// destroy views.
    /// </summary>
    public const int type_normal = 0;
    public const int type_newAdd = 1;
    public const int type_remove = 2;

    //获取第一个活动ID
    public int getFirstActivity() {

        // Returns the first key in enumeration order, which is the lowest sortId after sort().
        // Returns 0 when there are no activities.
        foreach (KeyValuePair<int, BaseActivityData> pair in activityDatas) {

            return pair.Key;
        }

        return 0;
    }

    /// <summary>
    /// Bulk load. Entries are tagged type_normal so the panel does not treat them as new, then the
    /// whole set is sorted once.
    /// </summary>
    public void InitData(InItActivityData inItActivityData)
    {
        List<ActivityFunctionData> activityData = inItActivityData.activityFunctionData;
        for (int i = 0; i < activityData.Count; i++)
        {
            int flag = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", activityData[i].activityId + "", "id"));
            initOneActivityData(activityData[i], type_normal);
        }
        sort();
    }

    /// <summary>
    /// Picks the data class from the template's id column; unknown ids are logged and dropped.
    /// Config cells go through int.Parse, so a missing or non-numeric value throws.
    /// </summary>
    private void initOneActivityData(ActivityFunctionData data, int type) {
        
        int id = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", data.activityId + "", "id"));


        BaseActivityData activityItem = null;

        switch (id)
        {
            case ActivityConst.ActivityId_Flying:

                activityItem = new  FlyingChessData();
                break;

            case ActivityConst.ActivityId_Tree: {

                activityItem = new PlantTreeData();
                break;
            }
        }

        if (activityItem == null)
        {
            Debug.Log("活动Id：" + data.activityId + " 未注册");
            return;
        }

        activityItem.activityId = data.activityId;
        activityItem.activityType = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", data.activityId + "", "功能类型"));
        activityItem.moduleId = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", data.activityId + "", "id"));
        activityItem.sortId = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", data.activityId + "", "排序类型"));
        activityItem.showType = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", data.activityId + "", "显示类型"));
        activityItem.icon = ConfigDataHelper.GetInstance().GetValue("activityTemplate", data.activityId + "", "客户端图标");
        // Tells the panel whether it must build views for this entry.
        activityItem.updateType = type;
        activityItem.initData(data);

        // Dictionary.Add throws if this activityId is already held, so adding a live activity
        // again fails.
        activityDatas.Add(data.activityId, activityItem);
    }

    /// <summary>
    /// Only activities already held are updated. Ids not yet added are ignored.
    /// </summary>
    public void updateData(UpdateActivityData updateActivityData)
    {
        List<ActivityFunctionData> activityData = updateActivityData.activityFunctionData;

        bool needUpdateHall = false;

        for (int i = 0; i < activityData.Count; i++)
        {
            int id = int.Parse(ConfigDataHelper.GetInstance().GetValue("activityTemplate", activityData[i].activityId + String.Empty, "id"));
            int index = activityData[i].activityId;

            //旧的数据里存在改活动数据
            if (activityDatas.ContainsKey(index))
            {
                // The subclass merges the new server state, and the entry keeps its updateType.
                activityDatas[index].updateData(activityData[i]);
            }
        }

        if (needUpdateHall)
        {
            MessageCenter.GetInstance().PostEvent("ActivityUIChange", null);
        }
    }

    /// <summary>
    /// New entries are appended without re-sorting and tagged type_newAdd for the panel.
    /// </summary>
    public void updateAdd(ActivityShowAddData activityShowAddData) {

        List<ActivityFunctionData> activityData = activityShowAddData.activityFunctionData;

        for (int i = 0; i < activityData.Count; i++)
        {
            initOneActivityData(activityData[i], type_newAdd);
        }

        MessageCenter.GetInstance().PostEvent("ActivityUIChange", null);
    }

    /// <summary>
    /// Removal only marks entries. They stay in the dictionary until removeData runs, after the
    /// panel has destroyed their views. Unknown ids are skipped.
    /// </summary>
    public void updateRemove(ActivityShowDeleteData activityShowDeleteData) {


        List<int> activityIds = activityShowDeleteData.activityId;

        for (int i = 0; i < activityIds.Count; i++) {

            if (activityDatas.ContainsKey(activityIds[i])) {

                activityDatas[activityIds[i]].updateType = type_remove;
            }
        }
        MessageCenter.GetInstance().PostEvent("ActivityUIChange", null);
    }


    /// <summary>
    /// True if any activity wants a tip marker.
    /// </summary>
    public bool isTips() {

        foreach (KeyValuePair<int, BaseActivityData> pair in activityDatas) {

            if (pair.Value.isTips)
                return true;
        }

        return false;
    }

    public void removeData() {

        // Keys are collected first because removing from a dictionary while enumerating it throws.
        List<int> temp = new List<int>();

        foreach (KeyValuePair<int, BaseActivityData> pair in activityDatas) {

            if (pair.Value.updateType == type_remove) {

                temp.Add(pair.Key);
            }
        }

        lock (activityDatas)
        {
            for (int i = 0; i < temp.Count; i++)
            {
                activityDatas.Remove(temp[i]);
            }
        }
    }

    /// <summary>
    /// Returns null rather than throwing for an unknown id.
    /// </summary>
    public BaseActivityData getActivityDataById(int activityId) {

        if (!activityDatas.ContainsKey(activityId)) {

            return null;
        }

        return activityDatas[activityId];
    }

    /// <summary>
    /// Rebuilds the dictionary in sortId order so enumeration follows it. List.Sort is not stable,
    /// so entries with equal sortIds may swap.
    /// </summary>
    public void sort()
    {
        List<KeyValuePair<int, BaseActivityData>> activityDataslist = new List<KeyValuePair<int, BaseActivityData>>(activityDatas);
        activityDataslist.Sort(delegate(KeyValuePair<int, BaseActivityData> s1, KeyValuePair<int, BaseActivityData> s2)
        {
            return s1.Value.sortId.CompareTo(s2.Value.sortId);
        });

        activityDatas.Clear();
        foreach (KeyValuePair<int, BaseActivityData> v in activityDataslist) {
            activityDatas.Add(v.Key, v.Value);

          
        }
    }


 
}
