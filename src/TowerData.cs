/*
 * Holds the client copy of the tower activity state: server messages fill the floor, attempt count
 * and boss points, while the tower panels read and write the task fields directly.
 */
using UnityEngine;
using com.talneria.game.logic.messages;
using ActivityNoMessage = com.talneria.game.logic.messages.ActivityNoMessage;

public class TowerQuestions
{
	public string id;//题找
	public string title;//题目
	public string[] choice;//选择
	public int answer;//答案
}


public class TowerData
{
	//当前层数
	public int nowStep;
	//挑战次数
	public int count;
	//积分
	public int bossIntegral;
	//是否胜利
	public bool isVictory;
	//上一次请求日志时间
	public float historyTime;
	//任务类型
	public int taskType = -1;

	public void InitData(ActivityNoMessage.MsgFengmotaData data)
	{
		nowStep = data.step;
		count = data.count;
		bossIntegral = data.bossIntegral;
	}

	/// <summary>
	/// Each entry in data.type names one field to copy from msgFengmotaData: 1 the count, 2 the
	/// floor, 3 the boss points; other codes are ignored, so fields not listed keep their values.
	/// </summary>
	public void UpdateData(ActivityNoMessage.SmMsgFengmotaDataUpdate data)
	{
		for (int i = 0; i < data.type.Count; i++)
		{
			switch (data.type[i])
			{
				case 1:
					count = data.msgFengmotaData.count;
					break;
				case 2:
					nowStep = data.msgFengmotaData.step;
					break;
				case 3:
					bossIntegral = data.msgFengmotaData.bossIntegral;
					break;
			}
		}
	}
}
