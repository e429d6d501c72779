/*
 * Holds the totals from an offline reward notification and formats the offline time for display;
 * InitData and UpdateData copy the same four fields, so either call fully replaces the previous
 * values.
 */
using com.talneria.game.logic.messages;
using CheckpointMessage = com.talneria.game.logic.messages.CheckpointMessage;
using UnityEngine;

public class OFFLineData
{
    private long offlineDateTime;
    public long sumExp;
    public long sumGold;
    public int equipNum;

    public void InitData(CheckpointMessage.SmOfflineRewardNotify data)
    {
        offlineDateTime = data.offlineDateTime;
        sumExp = data.sumExp;
        sumGold = data.sumGold;
        equipNum = data.equipNum;
    }

    public void UpdateData(CheckpointMessage.SmOfflineRewardNotify data)
    {
        offlineDateTime = data.offlineDateTime;
        sumExp = data.sumExp;
        sumGold = data.sumGold;
        equipNum = data.equipNum;
    }

    /// <summary>
    /// Formatting is handed to MineUtil.CountDate with the stored time.
    /// </summary>
    public string GetOffLineTime()
    {
        return MineUtil.CountDate(offlineDateTime);
    }
}
