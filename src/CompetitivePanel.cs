/*
 * Drives the arena screen. On enable it wires the buttons and message handlers, then requests the
 * list of opponents that can be challenged. The reply, code 11504, updates the shared competitive
 * data, the player's own labels and the looping opponent list. A challenge can come from the
 * panel's own button, which passes an empty id and asks for a random battle, or from the
 * "CompetitiveChallenge" event carrying a role id. Both paths go through the same checks for a
 * running PvP fight and for remaining challenges. The rank reward bands are read from config once
 * in InitComponent and searched by rank to fill the reward label.
 */
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages;
using CompetitiveMessage = com.talneria.game.logic.messages.CompetitiveMessage;

//竞技场页面
public class CompetitivePanel : BasePanel
{

	/// <summary>
	/// Looping scroll view added to ScrollView at init; OnRowUpdate fills each of its rows.
	/// </summary>
	LoopScrollView2 loopsv;
	/// <summary>
	/// Last opponent list handed to loopsv; UpdataOtherData compares against it by reference.
	/// </summary>
	List<CompetitiveMessage.DekaronCompetitiveEntryData> listData = new List<CompetitiveMessage.DekaronCompetitiveEntryData>();
	GameObject close;

	Transform leftWidget;
	GameObject Btn_FightLog;//战斗记录
	GameObject Btn_Rule;//规则
	GameObject Btn_Rank;//排行
	GameObject Btn_Shop;//商店
	UILabel txt_baserank, txt_currank, txt_reward, txt_curraward;

	Transform rightWidget;

	GameObject Btn_Battleground;//挑战排行
	Transform ScrollView;

    UILabel txt_count;//挑战次数
	UILabel txt_atk;//攻击

	/// <summary>
	/// Rank bands loaded once in InitComponent; GetReward scans them in the order they were added.
	/// </summary>
	List<RewardTemplate> rewards = new List<RewardTemplate>();//加载排名奖励数据

	protected override void InitComponent()
	{
		base.InitComponent();
		close = transform.FindChild("window/Top/btn_close").gameObject;

		leftWidget = transform.FindChild("LeftWidget");
		Btn_FightLog = leftWidget.FindChild("Btn_FightLog").gameObject;
		Btn_Rule = leftWidget.FindChild("Btn_Rule").gameObject;
		Btn_Rank = leftWidget.FindChild("Btn_Rank").gameObject;
		Btn_Shop = leftWidget.FindChild("Btn_Shop").gameObject;
		txt_baserank = leftWidget.FindChild("txt_baserank").GetComponent<UILabel>();
		txt_currank = leftWidget.FindChild("txt_currank").GetComponent<UILabel>();
		txt_reward = leftWidget.FindChild("txt_reward").GetComponent<UILabel>();
		txt_curraward = leftWidget.FindChild("txt_curraward").GetComponent<UILabel>();

		rightWidget = transform.FindChild("RightWidget");
		Btn_Battleground = rightWidget.FindChild("Btn_Battleground").gameObject;
		ScrollView = rightWidget.FindChild("ScrollView");
		txt_count = rightWidget.FindChild("txt_count").GetComponent<UILabel>();
		txt_atk = rightWidget.FindChild("txt_atk").GetComponent<UILabel>();

		// Every existing child of ScrollView gets a CompetitiveGrid here, before loopsv.Init runs,
		// because OnRowUpdate fetches that component with GetComponent on each row.
		loopsv = (LoopScrollView2)DLLManager.instance.AddComponent(ScrollView.gameObject, typeof(LoopScrollView2));
		for (int i = 0; i < ScrollView.childCount; i++)
		{
			DLLManager.instance.AddComponent(ScrollView.GetChild(i).gameObject, typeof(CompetitiveGrid));
		}

		//加载排名奖励
		RewardTemplate();
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();

		UIEventListener.Get(Btn_FightLog).onClick = ClickLog;
		UIEventListener.Get(Btn_Rule).onClick = ClickRule;
		UIEventListener.Get(Btn_Rank).onClick = ClickRank;
		UIEventListener.Get(Btn_Shop).onClick = ClickShop;
		UIEventListener.Get(Btn_Battleground).onClick = ClickBattleground;
		UIEventListener.Get(close).onClick = ClickClose;

		// The handler for reply 11504 is registered before InitData sends the request that
		// GetListCallBack answers.
		MessageCenter.GetInstance().addObsever(11504, 2, GetListCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateCompetitiveData", UpdateCompetitiveData);
		MessageCenter.GetInstance().AddEventListener("CompetitiveChallenge", Challenge);

		InitData();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();

		UIEventListener.Get(Btn_FightLog).onClick -= ClickLog;
		UIEventListener.Get(Btn_Rule).onClick -= ClickRule;
		UIEventListener.Get(Btn_Rank).onClick -= ClickRank;
		UIEventListener.Get(Btn_Shop).onClick -= ClickShop;
		UIEventListener.Get(Btn_Battleground).onClick -= ClickBattleground;
		UIEventListener.Get(close).onClick -= ClickClose;

		// Uses the same code and arguments as the registration in OnPanelEnable.
		MessageCenter.GetInstance().removeObserver(11504, 2, GetListCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateCompetitiveData", UpdateCompetitiveData);
		MessageCenter.GetInstance().RemoveEventListener("CompetitiveChallenge", Challenge);
	}

	private void InitData()
    {
		GetList();
    }
    /// <summary>
    /// Refreshes only the honour label from the shared competitive data; the event argument is
    /// ignored.
    /// </summary>
    void UpdateCompetitiveData(object o)
    {
        txt_curraward.text = GlobalDataManager.competitiveData.GetHonour().ToString();
    }
	/// <summary>
	/// Kept in a field because BuyCompetitiveCount, called later from the dialog, sends to the
	/// target chosen in Challenge; an empty or null value means a random opponent.
	/// </summary>
	public string challengeId = "0";
	/// <summary>
	/// Checks run in order. During a PvP fight it shows feedback and stops. With no challenges
	/// left, it opens a dialog with the price and remaining purchases if buying is still allowed,
	/// otherwise it shows a limit message. Only then does it send a battle. The cast throws if the
	/// event argument is not a string.
	/// </summary>
	void Challenge(object _roleId)
	{
		string _id = (string)_roleId;
		challengeId = _id;

		if (FightManager.instance.isPvp)
		{
			FeedBackPanel.instance.ShowPanel("正在决斗中", 1.0f);
			return;
		}
		if (!GlobalDataManager.competitiveData.CanChallenge())
		{
			if (GlobalDataManager.competitiveData.CanBuyChalleng())
			{
				int needMoney = GlobalDataManager.competitiveData.BuyMoney();
				int remainCount = GlobalDataManager.competitiveData.RemainCount();
				string title = "提示";
				string content = "你暂无挑战次数，是否花费" + needMoney + "仙玉购买挑战次数\n\n剩余购买次数：" + remainCount + "次";
				DialogueTipsPanel.instance.ShowPanel(title, content, BuyCompetitiveCount, string.Empty, string.Empty);
			}
			else
			{
				FeedBackPanel.instance.ShowPanel("挑战次数已达上限", 1.0f);
			}
			return;
		}

        // An empty id sends a random battle; any other id sends a targeted battle with mode 2.
        if (string.IsNullOrEmpty(challengeId))
        {
            FightManager.instance.SendRandomBattle();
        }
        else
        {
            FightManager.instance.SendStartBattle(2, challengeId, 0);
        }
	}

	void BuyCompetitiveCount(object obj)
	{
		// Price comes from the next purchase number: with buyDekaronCount 2, row "3" of
		// buyDekaronCountTemplate is read. int.Parse throws if the cell is not numeric.
		int needMoney = int.Parse(ConfigDataHelper.GetInstance().GetValue("buyDekaronCountTemplate", (GlobalDataManager.competitiveData.buyDekaronCount + 1).ToString(), "价格"));
		// Only the jewel balance is checked here; when it suffices, the same battle request as in
		// Challenge is sent for the stored challengeId.
		if (GlobalDataManager.roleData.moneyJewel < needMoney)
		{
			FeedBackPanel.instance.ShowPanel("仙玉不足", 1.0f);
			return;
		}

        if (string.IsNullOrEmpty(challengeId))
        {
            FightManager.instance.SendRandomBattle();
        }
        else
        {
            FightManager.instance.SendStartBattle(2, challengeId, 0);
        }
	}

	public  void GetList()
	{
		// The third argument, 11504, is the code GetListCallBack is registered for.
		SocketManager.GetInstance().SendMessage((short)11503, 2, (short)11504);
	}

	void GetListCallBack(SocketMessage sm)
	{
		CompetitiveMessage.SmGetCanDekaronCompetitiveEntryList smList = SocketManager.GetInstance().DeserializeProtoBuf<CompetitiveMessage.SmGetCanDekaronCompetitiveEntryList>(sm.data);
		// The shared data is updated first so GetHonour in UpdateSelfData reads the new values.
		// The scroll position is reset even when deserialising returns null.
		if (smList != null)
		{
            GlobalDataManager.competitiveData.UpdataData(smList);
			UpdateSelfData(smList.myCompetitiveData);
			UpdataOtherData(smList.dekaronCompetitiveEntryData);
		}	

		ScrollView.GetComponent<UIScrollView>().ResetPosition();
	}
	
	//更新本身数据
	void UpdateSelfData(CompetitiveMessage.MyCompetitiveData _data)
	{
		txt_baserank.text = _data.maxRanking.ToString();
        // A zero or negative index shows "未入榜". That index still reaches GetReward, which returns
        // 0 unless some band covers it.
        if (_data.index <= 0)
        {
            txt_currank.text = "未入榜";
        }
        else
        {
            txt_currank.text = _data.index.ToString();
        }
        txt_reward.text = GetReward(_data.index).ToString();
		txt_curraward.text = GlobalDataManager.competitiveData.GetHonour().ToString();
		txt_count.text = "剩余挑战次数：" + _data.surplusDekaronCount.ToString();
		// Power is computed locally by BattleFormula, not taken from the reply.
		txt_atk.text = "战斗力:"+BattleFormula.GetTotalAtk();
	}

	//更新其他玩家数据
	void UpdataOtherData(List<CompetitiveMessage.DekaronCompetitiveEntryData> _data)
	{
		// Reference comparison, so only the very same list instance is skipped; a new list object
		// from each reply always re-initialises the view.
		if (listData == _data)
		{
			return;
		}
		listData = _data;

		// Row size is set before Init lays out the rows.
		loopsv.height = 142;
		loopsv.width = 586;
		loopsv.Init(_data, OnRowUpdate, null);
	}

	void OnRowUpdate(GameObject go, object obj)
	{
        CompetitiveGrid grid = go.GetComponent<CompetitiveGrid>();
        // Yields null if the row object is of another type; that null is still passed to the grid.
        CompetitiveMessage.DekaronCompetitiveEntryData dat = obj as CompetitiveMessage.DekaronCompetitiveEntryData;
		grid.InitData(dat);
	}

	//根据排名获取竞技币
	int GetReward(int rank)
	{
		// Bands are inclusive at both ends, and the first band that matches wins: with bands 1–10
		// and 11–50, rank 11 returns the second band's honour. A rank outside every band returns
		// 0.
		foreach (RewardTemplate tmp in rewards)
		{
            if (tmp.startRank <= rank && tmp.endRank >= rank)
			{
				return tmp.honour;
			}
		}
		return 0;
	}

	//加载排行奖励相关数据
	void RewardTemplate()
	{
		// Each config row becomes one band; int.Parse throws on a non-numeric cell. Calling this
		// again would append duplicate bands.
		List<RowData> list = ConfigDataHelper.GetInstance().GetTable("competitiveRewardTemplate").rowList;
		for (int i = 0; i < list.Count; i++)
		{
			RewardTemplate tmp = new RewardTemplate();
			tmp.startRank = int.Parse(ConfigDataHelper.GetInstance().GetValue(list[i], "起始排名"));
			tmp.endRank = int.Parse(ConfigDataHelper.GetInstance().GetValue(list[i], "结束排名"));
			tmp.honour = int.Parse(ConfigDataHelper.GetInstance().GetValue(list[i], "荣誉值"));
			rewards.Add(tmp);
		}
	}

	//战斗记录
	void ClickLog(GameObject go)
	{
		UIManager.instance.showPanel(PanelName.BattleResultPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(BattleResultPanel));
	}

	//规则
	void ClickRule(GameObject go)
	{
		// Rule text is row "4" of competitiveSysSetingTemplate; literal backslash-n sequences
		// become real line breaks.
		string tmpstr = ConfigDataHelper.GetInstance().GetValue("competitiveSysSetingTemplate", "4", "参数");
		tmpstr = tmpstr.Replace("\\n", "\n");
		TipsPanel.instance.ShowPanel(tmpstr, null);
	}

	//排行
	void ClickRank(GameObject go)
	{
		// The static mode is set before the panel is shown.
		RankPanel.panelType = RankPanelType.PKRankPanel;
		UIManager.instance.showPanel(PanelName.RankPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(RankPanel));
	}

	//商店
	void ClickShop(GameObject go)
	{
		StorePanel.skipType = StoreType.Arena;
		UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(StorePanel));
	}

	//挑战排行
	void ClickBattleground(GameObject go)
	{
		// Empty id sends Challenge down its random-battle branch.
		Challenge(string.Empty);
	}

	void ClickClose(GameObject go)
	{

		hide();
	}

	
}

/// <summary>
/// One rank band, inclusive at both ends, and the honour it grants.
/// </summary>
public class RewardTemplate
{
	public int startRank;
	public int endRank;
	public int honour;
}
