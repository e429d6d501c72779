/*
 * Holds the player's checkpoint progress on the client: current and passed checkpoint ids, sweep
 * and quick battle counts, the auto-battle setting, and a receive counter with its remaining time.
 * InitData fills every field from a full checkpoint message. UpdateData then copies only the
 * fields named in an update's type list, and updateReceive sets the receive fields directly.
 * Changes to the receive state record the realtime clock and post "refreshSearchRewardEvent", and
 * every UpdateData call posts "UpdateMapInfo".
 */
using com.talneria.game.logic.messages.CheckpointMessage;

public class ChapterData
{
    /// <summary>
    /// The ids stay at -1 until InitData runs.
    /// </summary>
    public int nowCrossId = -1;
    public int passCrossId = -1;
    public int currentEndCrossID = -1;
    public int sweepCount;
    public int quickBattleCount;
    public MsgDataAutomaticBattleSeting battleSetting;
    public int receiveCount = 0;
    public float receiveSurplusTime = 0f;
    /// <summary>
    /// Value of realtimeSinceStartup at the moment receiveSurplusTime was last set.
    /// </summary>
    public float getTimeRealTime = 0f;

    public void InitData(MsgDataCheckpoint info)
    {
        nowCrossId = info.nowCheckpointId;
        passCrossId = info.passCheckpointId;
        sweepCount = info.sweepCount;
        quickBattleCount = info.quickBattleCount;
        battleSetting = info.msgDataAutomaticBattleSeting;
        receiveCount = info.receiveCount;
        receiveSurplusTime = (int)(info.receiveSurplusTime / 1000);
        // InitData records the time but posts no events.
        getTimeRealTime = UnityEngine.Time.realtimeSinceStartup;
    }

    public void UpdateData(SmCheckpointAbUpdate sm)
    {
        // A null update skips every copy but still posts "UpdateMapInfo" below.
        if (sm != null)
        {
            // Each type code copies one field from msgDataCheckpoint and other codes are skipped;
            // type [2, 6] copies passCrossId and receiveCount, resets the clock and posts the
            // refresh event.
            for (int i = 0; i < sm.type.Count; i++)
            {
                switch (sm.type[i])
                {
                    case 1:
                        nowCrossId = sm.msgDataCheckpoint.nowCheckpointId;
                        break;
                    case 2:
                        passCrossId = sm.msgDataCheckpoint.passCheckpointId;
                        break;
                    case 3:
                        sweepCount = sm.msgDataCheckpoint.sweepCount;
                        break;
                    case 4:
                        quickBattleCount = sm.msgDataCheckpoint.quickBattleCount;
                        break;
                    case 5:
                        battleSetting = sm.msgDataCheckpoint.msgDataAutomaticBattleSeting;
                        break;
                    case 6:
                        receiveCount = sm.msgDataCheckpoint.receiveCount;
                        getTimeRealTime = UnityEngine.Time.realtimeSinceStartup;
                        MessageCenter.GetInstance().PostEvent("refreshSearchRewardEvent", null);
                        break;
                    case 7:
                        receiveSurplusTime = (int)(sm.msgDataCheckpoint.receiveSurplusTime / 1000);
                        break;
                }
            }
        }

        MessageCenter.GetInstance().PostEvent("UpdateMapInfo", null);
    }

    public void updateReceive(int receiveCount,long receiveSurplusTime)
    {
        this.receiveCount = receiveCount;
        // Integer division of the long argument keeps whole seconds only: 5999 becomes 5.
        this.receiveSurplusTime = (int)(receiveSurplusTime / 1000);
        getTimeRealTime = UnityEngine.Time.realtimeSinceStartup;
        MessageCenter.GetInstance().PostEvent("refreshSearchRewardEvent", null);
    }

    public bool IsQuickBattleMax()
    {
        // Compares against the row count of the quickBattleTemplate table, so a 10-row table caps
        // the count at 10; it reads the global chapterData, not this instance.
        return GlobalDataManager.chapterData.quickBattleCount >= ConfigDataHelper.GetInstance().GetTable("quickBattleTemplate").rowList.Count;
    }
}
