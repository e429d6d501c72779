/*
 * Shows the flower gift history from friendDatas.logs in one NGUI label, each entry colored with
 * bracket markup and given a relative age. The text is rebuilt on every enable by formatting each
 * log through ChangeToString, which calls CalculateTime for the age.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages;
using FriendMessage = com.talneria.game.logic.messages.FriendMessage;

public class FriendFlowerLogPanel : BasePanel
{
    /// <summary>
    /// Looked up on every access rather than cached.
    /// </summary>
    UILabel Content { get { return transform.FindChild("ScrollView/content").GetComponent<UILabel>(); } }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        InitData();  
    }

    private void InitData()
    {
        List<FriendMessage.FlowerLog> list = GlobalDataManager.friendDatas.logs;

        string s = string.Empty; 
        for (int i = 0; i < list.Count; i++)
        {
            // Prepending reverses the order, so the last log in the list appears at the top; an
            // empty list yields empty text.
            s = ChangeToString(list[i]) + s;
        }
        Content.text = s;
    }

    private string ChangeToString(FriendMessage.FlowerLog log)
    {
        string s1=string.Empty;
        string s2 = string.Empty;
        // When name1 equals the player's id the player is shown as giver, otherwise as receiver.
        if (log.name1 == GlobalDataManager.roleData.id)
        {
            s1 = "[548F14FF]我[-]";
            s2 = "[548F14FF]" + log.name2 + "[-]";
        }
        else
        {
            s1 = "[548F14FF]" + log.name1 + "[-]";
            s2 = "[548F14FF]我[-]";
        }
        return s1 + "  [8C3623FF]赠与[-]  " + s2 + "  [FF675BFF]" + log.flower + "[-][8C3623FF]朵鲜花[-]      [8C3623FF]" + CalculateTime(log.time) + "[-]\n";
    }

    /// <summary>
    /// 计算时间
    /// </summary>
    private string CalculateTime(long l)
    {
        string str1 = string.Empty;
        // Both times pass through GetDataTime and DateDiff takes the absolute gap, so a timestamp
        // ahead of now still yields a positive age.
        TimeSpan span = DateDiff(GetDataTime(l), GetDataTime(GetCreatetime()));
        if (span.Days > 0)
        {
            str1 = span.Days + "天之前";
        }
        else if (span.Hours > 0)
        {
            str1 = span.Hours + "小时之前";
        }
        else if (span.Minutes > 0)
        {
            str1 = span.Minutes + "分钟之前";
        }
        else
        {
            str1 = "刚刚";
        }

        return str1;
    }

    /// <summary>
    /// 计算时间差 
    /// </summary>
    /// <param name="DateTime1"></param>
    /// <param name="DateTime2"></param>
    /// <returns></returns>
    private TimeSpan DateDiff(DateTime DateTime1, DateTime DateTime2)
    {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        return ts;
    }


   private long GetCreatetime()
   {
       DateTime startTime = new DateTime(1970, 1, 1, 8, 0, 0);
       int intResult = (int)((DateTime.Now - startTime).TotalSeconds);
       // Seconds become milliseconds by appending three zeros, so 1,000 s turns into 1000000.
       return long.Parse(intResult.ToString() + "000");//精确到毫秒
   }

   public DateTime GetDataTime(long l)
   {
       DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
       // Integer division drops the milliseconds and appending seven zeros turns seconds into
       // ticks; 90,000 ms gives 90 s, or 900,000,000 ticks.
       TimeSpan toNow = new TimeSpan(long.Parse(l / 1000 + "0000000"));
       dt = dt.Add(toNow);
       return dt;
   }
}
