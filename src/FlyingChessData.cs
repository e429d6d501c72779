/*
 * Holds the flying-chess activity state. This is the latest FlightData from the server, whose
 * getters expose circle, lattice, purchase and challenge counts, plus the last dice value in num.
 * dekaronTime takes the server countdown in milliseconds and stamps the moment it was set, so
 * readers can subtract elapsed real time. Config limits are read on first use and cached.
 */
using UnityEngine;
using com.talneria.game.logic.messages;
using ActivityMessage = com.talneria.game.logic.messages.ActivityMessage;

//飞行棋数据类
public class FlyingChessData : BaseActivityData
{
	public FlyingChessData()
	{

	}
	/// <summary>
	/// The circle, lattice, purchaseNum and dekaronNum getters throw until this is assigned.
	/// </summary>
	public ActivityMessage.FlightData flightData { get; set; }

	public int num { get; set; }

	//当前圈数
	public int circle { get { return flightData.circle; } }
	//当前格子
	public int lattice { get { return flightData.lattice; } }
	//购买次数
	public int purchaseNum { get { return flightData.purchaseNum; } }
	//挑战次数
	public int dekaronNum { get { return flightData.dekaronNum; } }

	int _dekaronTime;
	public float refreshtimer { get; set; }
	/// <summary>
	/// Setter takes milliseconds and records realtimeSinceStartup; getter returns whole seconds, so
	/// 125500 reads as 125.
	/// </summary>
	public int dekaronTime
	{
		get { return _dekaronTime / 1000; }
		set
		{
			_dekaronTime = value;
			refreshtimer = Time.realtimeSinceStartup;
		}
	}

	public override void initData(ActivityMessage.ActivityFunctionData data)
	{
		flightData = data.flightData;
		dekaronTime = (int)data.flightData.dekaronTime;
	}

	public override void updateData(ActivityMessage.ActivityFunctionData data)
	{
		flightData = data.flightData;
		dekaronTime = (int)data.flightData.dekaronTime;
		// The full update notifies listeners of "UpdataFlyintChess" after storing the data.
		MessageCenter.GetInstance().PostEvent("UpdataFlyintChess", null);
	}

	/// <summary>
	/// Replaces flightData only; the countdown stamp and event are untouched.
	/// </summary>
	public void updateData(ActivityMessage.FlightData _data)
	{
		this.flightData = _data;
	}

	int maxBuyCount;
	public int MaxBuyCount
	{
		get
		{
			// Zero means not loaded, so a configured value of 0 is re-read on every access.
			if (maxBuyCount == 0)
			{
				maxBuyCount = int.Parse(ConfigDataHelper.GetInstance().GetValue("flightSysSetingTemplate", "5", "参数"));
			}
			return maxBuyCount;
		}
	}

	int maxCircle;
	public int MaxCircle
	{
		get
		{
			if (maxCircle == 0)
			{
				maxCircle = int.Parse(ConfigDataHelper.GetInstance().GetValue("flightSysSetingTemplate", "1", "参数"));
			}
			return maxCircle;
		}
	}

	public string NumString
	{
		get
		{
			string str = string.Empty;
			// Maps dice values 1–6 to characters; any other value gives an empty string.
			switch (num)
			{
				case 1: str = "壹"; break;
				case 2: str = "贰"; break;
				case 3: str = "叄"; break;
				case 4: str = "肆"; break;
				case 5: str = "伍"; break;
				case 6: str = "陆"; break;
			}
			return str;
		}
	}
}
