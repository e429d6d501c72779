/*
 * Holds the player's weekly sign-in record from the server: the timer value, the current unlocked
 * day, received task ids and purchased shop days. A full message replaces the record, and later
 * notifications patch only the listed fields and then raise "UpdateWeekData" so open views can
 * rebuild.
 */
using com.talneria.game.logic.messages.ActivityNoMessage;
using System.Collections.Generic;
using UnityEngine;

public class WeekSignData
{
    public SignWeekRoleData signData;
    public WeekSignData()
    {
    }
    public void InitData(SmMsgSignWeek weekData)
    {
        this.signData = weekData.signWeekRoleData;
    }
    /// <summary>
    /// Each type code selects one field to copy from the notification. Codes 1 to 4 are time, day,
    /// received list and shop purchases; any other code is skipped. A notification with an empty
    /// type list changes nothing but still raises the event.
    /// </summary>
    public void UpdateData(SmMsgSignWeekNotify weekData)
    {
        for (int i = 0; i < weekData.type.Count; i++)
        {
            switch (weekData.type[i])
            {
                case 1:
                    this.signData.time = weekData.signWeekRoleData.time;
                    continue;
                case 2:
                    this.signData.day = weekData.signWeekRoleData.day;
                    continue;
                case 3:
                    // Clearing before AddRange replaces the list's contents while keeping the same
                    // list instance that other code holds.
                    this.signData.alreadyReceive.Clear();
                    this.signData.alreadyReceive.AddRange(weekData.signWeekRoleData.alreadyReceive);
                    continue;
                case 4:
                    this.signData.shopPurchase.Clear();
                    this.signData.shopPurchase.AddRange(weekData.signWeekRoleData.shopPurchase);
                    continue;
                default:
                    continue;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateWeekData", null);
    }
    /// <summary>
    /// True when the value is not in alreadyReceive; WeekTask passes a task id here.
    /// </summary>
    public bool CanReceive(int day)
    {
        return !this.signData.alreadyReceive.Contains(day);
    }
    /// <summary>
    /// Checks every unlocked day from 1 to the current day. A day needs attention if any of its
    /// tabs has a receivable task or its shop item is not bought. With day at 0 or below, the loop
    /// does not run and the result is false.
    /// </summary>
    public bool IsShowRed()
    {
        for (int i = 1; i <= this.signData.day; i++)
        {
            WeekSignInfo info = new WeekSignInfo(i);
            string[] allPageID = info.GetPageID();
            foreach (var item in allPageID)
            {
                if (SignPageData.IsShowRed(int.Parse(item)))
                {
                    return true;
                }
            }
            if (!this.signData.shopPurchase.Contains(i))
            {
                return true;
            }
        }
        return false;
    }
}
