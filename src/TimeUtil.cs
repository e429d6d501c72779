/*
 * Formats durations and epoch timestamps as text, and converts milliseconds to whole minutes.
 */
using System;
using UnityEngine;
public class TimeUtil
{
    public TimeUtil()
    {
    }

    public static string FormatTime(float second)
    {
        int sec = Mathf.RoundToInt(second);
        // The minutes wrap at 60, so hours drop out, e.g. 3725.4 rounds to 3725 and gives "2分5秒".
        return (int)(sec / 60 % 60) + "分" + sec % 60 + "秒";
    }

    public static string GetTime(long timeMillis)
    {
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Appending seven zeros to whole seconds gives ticks of 100 ns, e.g. 1500 ms gives 1 s,
        // and the milliseconds are dropped.
        TimeSpan toNow = new TimeSpan(long.Parse((timeMillis / 1000) + "0000000"));
        dt = dt.Add(toNow).ToLocalTime();
        string returnTime = dt.ToString("HH:mm:ss");
        return returnTime;
    }

    public static int GetMinute(long timeMillis)
    {
        // Integer division truncates, e.g. 150000 ms gives 2.
        int allMinute = (int)(timeMillis / 60000);
        return allMinute;
    }
}
