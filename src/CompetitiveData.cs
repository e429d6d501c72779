/*
 * Holds arena state on the client, filled from server messages and read by UI and battle code.
 * index, buyDekaronCount and maxRanking read through self, which only UpdataData assigns, so they
 * must not be read before that call. honour and surplusDekaronCount are overwritten by each update
 * method. UpdateCompetitiveData also posts "UpdateCompetitiveData" to MessageCenter. Purchase
 * limits and prices come from config tables.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.CompetitiveMessage;

public class CompetitiveData
{
    /// <summary>
    /// Pass-through reads of self; self is null until UpdataData has run.
    /// </summary>
    public int index { get { return self.index; } }
    public int buyDekaronCount { get { return self.buyDekaronCount; } }
    public int maxRanking { get { return self.maxRanking; } }

    public MyCompetitiveData self;
    //竞技场显示数据
    public List<int> type;
    public long honour; //战功
    public int surplusDekaronCount;//剩余挑战次数

    public BattleCompetitiveEntryData battleCompetitiveEntryData { get; set; }

    public void UpdateMsgCompetitiveData(MsgCompetitiveData _data)
    {
        honour = _data.honour;
        surplusDekaronCount = _data.surplusDekaronCount;
    }

    public void UpdateCompetitiveData(SmCompetitiveDataUpdate _data)
    {
        type = _data.type;
        honour = _data.msgCompetitiveData.honour;
        // The event is posted only after the fields are written, so listeners read the new values.
        surplusDekaronCount = _data.msgCompetitiveData.surplusDekaronCount;
        MessageCenter.GetInstance().PostEvent("UpdateCompetitiveData", null);
    }

    public void UpdataData(SmGetCanDekaronCompetitiveEntryList _data)
    {
        self = _data.myCompetitiveData;
        // Takes the remaining count from the list response, replacing any value from the other two
        // updates.
        surplusDekaronCount = self.surplusDekaronCount;
    }

    public int GetHonour()
    {
        // Narrowing cast from the long field to int.
        return (int)honour;
    }

    #region 战斗用
    /// <summary>
    /// Linear search of the current battle entry's pets. Returns null when there is no battle data
    /// or no pet with that id.
    /// </summary>
    public com.talneria.game.logic.messages.CompetitiveMessage.PetInfo findPvpPetByID(int id)
    {
        if (battleCompetitiveEntryData != null)
        {
            List<com.talneria.game.logic.messages.CompetitiveMessage.PetInfo> petinfo = battleCompetitiveEntryData.petInfo;
            for (int i = 0; i < petinfo.Count; i++)
            {
                if (petinfo[i].petId == id)
                    return petinfo[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns -1 as a not-found value when there is no battle data or no matching formation id.
    /// </summary>
    public int getPositionById(string id)
    {
        if (battleCompetitiveEntryData != null)
        {
            List<FormAtionInfo> fmInfo = battleCompetitiveEntryData.formAtionInfo;
            for (int i = 0; i < fmInfo.Count; i++)
            {
                if (fmInfo[i].id == id)
                {
                    return fmInfo[i].position;
                }
            }
        }
        return -1;
    }
    #endregion

    #region 逻辑判断
    public bool CanChallenge()
    {
        // Zero or a negative count both block a challenge.
        if (surplusDekaronCount <= 0)
            return false;
        return true;
    }

    public bool CanBuyChalleng()
    {
        // Example: a config max of 5 with 5 already bought gives false, and RemainCount returns 0.
        if (buyDekaronCount < MaxCount())
            return true;
        return false;
    }

    public int RemainCount()
    {
        return MaxCount() - buyDekaronCount;
    }

    public int BuyMoney()
    {
        // The price row is keyed by the next purchase number. Example: with 2 bought, row "3" is
        // read. int.Parse throws if the value is not numeric.
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("buyDekaronCountTemplate",(buyDekaronCount+1).ToString(),"价格"));
    }

    public int MaxCount()
    {
        // Reads the parameter column of row "2" in the settings table each call; no value is
        // cached.
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("competitiveSysSetingTemplate","2","参数"));
    }
    #endregion
}
