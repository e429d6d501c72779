/*
 * Holds two summon counters copied from server messages. initData sets them silently. Both
 * updateData overloads also post "UpdateSummonData" so listeners re-read them.
 */
using UnityEngine;
using com.talneria.game.logic.messages.ActivityNoMessage;

public class SummonData{

    /// <summary>
    ///返回免金币召唤剩余次数  
    /// </summary>
    public int freeNum;

    public int summonNum;

    public void initData(SummonPush sm)
    {
        freeNum = sm.restGlodNum;
        summonNum = sm.summonNum;
    }

    public void updateData(SummonPush sm) 
    {
        freeNum = sm.restGlodNum;
        summonNum = sm.summonNum;
        MessageCenter.GetInstance().PostEvent("UpdateSummonData");
        }

    public void updateData(SmSummon sm)
    {
        freeNum = sm.restGlodNum;
        summonNum = sm.summonNum;
        MessageCenter.GetInstance().PostEvent("UpdateSummonData");
    }

    /// <summary>
    /// True only when freeNum is above zero; zero or negative counts give false.
    /// </summary>
    public bool isShowRed() {
        if (freeNum > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
