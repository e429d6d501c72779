/*
 * Keeps the list from the latest ranking sync and returns the first entry whose type matches, or
 * null if none does.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.RankingMessage;

public class RankData {
	//数据模型
	private List<SmRankingInfo> rankData = new List<SmRankingInfo>();

	public void UpdateData(SmSyncSeeRanking sm)
	{
		this.rankData = sm.smRankingInfo;
	}
	public SmRankingInfo GetDataByRankType(int type)
	{
		for (int i = 0; i < rankData.Count; i++)
		{
			if (rankData[i].type == type)
			{
				return rankData[i];
			}
		}
		return null;
	}
}
