/*
 * Drives the tower floor screen, showing the floor number, boss points, currency, the gatekeeper
 * NPC, the player model and, during a fight task, a monster with an effect. Task state lives in
 * GlobalDataManager.towerData, where taskType -1 means none, 1 a quiz handled by TowerAnswerPanel
 * and 2 a fight. Clicking the NPC draws a task. Finishing it runs OnTaskComplete, which asks the
 * server (3542, reply 3543) for the next floor; OnResultCallBack then stores the new step and
 * rebuilds the screen. A repeating timer polls battle reports (3545, reply 3546) into the log. A
 * wrong quiz answer starts a countdown overlay.
 */
using UnityEngine;
using com.talneria.game.logic.messages;
using ActivityNoMessage = com.talneria.game.logic.messages.ActivityNoMessage;

public class TowerMainPanel : BasePanel
{
	/// <summary>
	/// Floor shown, copied from towerData.nowStep on each ShowPanel; OnClickNPC and
	/// OnResultCallBack compare against it.
	/// </summary>
	private int step;

	private GameObject playerModel;

	private GameObject npcModel;

	private GameObject monsterModel;

	/// <summary>
	/// Loaded on the first ShowEffect and afterwards only toggled, so one instance is reused across
	/// floors.
	/// </summary>
	private GameObject monsterEffect;

	private GameObject btn_return;

	private GameObject btn_store;

	private GameObject btn_challge;

	private Transform txt_jifen;

	private Transform systemInfo;

	private Transform diamondIcon;
	private Transform moneyIcon;

	private GameObject btn_boss;

	private Transform playerContent;

	private Transform npcContent;

	private Transform monsterContent;


	//行为日志
	private UILabel txt_log;

	//层数
	private UILabel txt_stepDesc;

	//请求日志发送频率
	private float delayTime = 5;
	//日志显示频率
	private float logDelayTime = 30;

	/// <summary>
	/// Countdown overlay opened by ShowDelay; timeNum inside it shows the remaining seconds.
	/// </summary>
	private Transform delayPanel;

	private UILabel timeNum;

	protected override void InitComponent()
	{
		base.InitComponent();

		btn_return = transform.FindChild("btn_return").gameObject;
		btn_store = transform.FindChild("btn_store").gameObject;
		btn_challge = transform.FindChild("btn_challge").gameObject;

		btn_boss = transform.FindChild("btn_boss").gameObject;

		txt_jifen = transform.FindChild("txt_jifen");

		systemInfo = transform.FindChild("systemInfo");
		diamondIcon = transform.FindChild("DiamondIcon");
		moneyIcon = transform.FindChild("MoneyIcon");

		playerContent = transform.FindChild("playerContent");
		monsterContent = transform.FindChild("monsterContent");
		npcContent = transform.FindChild("npcContent");
		delayPanel = transform.FindChild("delayPanel");

		txt_stepDesc = transform.FindChild("btn_return/txt_Desc").GetComponent<UILabel>();
		txt_log = transform.FindChild("systemInfo/Scroll View/txt_log").GetComponent<UILabel>();
		timeNum = delayPanel.FindChild("num").GetComponent<UILabel>();
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		UIEventListener.Get(btn_return).onClick = OnClickReturn;

		UIEventListener.Get(btn_boss).onClick = OnClickBoss;

		UIEventListener.Get(btn_challge).onClick = OnClickChallge;
		UIEventListener.Get(btn_store).onClick = OnClickStore;

		UIEventListener.Get(moneyIcon.FindChild("bg").gameObject).onClick = OnClickMoney;
		UIEventListener.Get(diamondIcon.FindChild("bg").gameObject).onClick = OnClickDiamond;

		MessageCenter.GetInstance().addObsever(3546, 2, OnBattleReportCallBack);
		MessageCenter.GetInstance().addObsever(3543, 2, OnResultCallBack);
		MessageCenter.GetInstance().AddEventListener("TowerAnswerError", ShowDelay);
		MessageCenter.GetInstance().AddEventListener("TowerTaskComplete", OnTaskComplete);

		// Polls at once and then every logDelayTime (30) seconds; SendMsgByLog adds its own
		// throttle through historyTime.
		InvokeRepeating("SendMsgByLog", 0, logDelayTime);

		// A fight task already marked as won goes straight to the next-floor request instead of
		// building the screen; the reply's OnResultCallBack then calls ShowPanel.
		if (GlobalDataManager.towerData.taskType == 2 && GlobalDataManager.towerData.isVictory)
		{
			this.OnTaskComplete(null);
		}
		else
		{
			ShowPanel();
		}
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		MessageCenter.GetInstance().removeObserver(3546, 2, OnBattleReportCallBack);
		MessageCenter.GetInstance().removeObserver(3543, 2, OnResultCallBack);
		MessageCenter.GetInstance().RemoveEventListener("TowerAnswerError", ShowDelay);
		MessageCenter.GetInstance().RemoveEventListener("TowerTaskComplete", OnTaskComplete);

		// Each model gets its click handler removed and is handed back through PushModel, and its
		// field is cleared, so the next ShowPanel creates new ones; the player's rotation is reset
		// before it is handed back.
		if (playerModel != null)
		{
			playerModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			ModelManager.instance.PushModel(playerModel);
			playerModel = null;
		}

		if (npcModel != null)
		{
			UIEventListener.Get(npcModel).onClick -= OnClickNPC;
			ModelManager.instance.PushModel(npcModel);
			npcModel = null;
		}

		if (monsterModel != null)
		{
			UIEventListener.Get(monsterModel).onClick -= OnClickMonster;
			ModelManager.instance.PushModel(monsterModel);
			monsterModel = null;
		}

		if (monsterEffect != null)
		{
			monsterEffect.SetActive(false);
		}
		CancelInvoke("SendMsgByLog");
	}

	public void ShowPanel()
	{
		step = GlobalDataManager.towerData.nowStep;
		// Sets the floor that TowerInfo's getters read, so it must come before the model id
		// lookups below.
		TowerInfo.Init(step);

		//当前层数
		txt_stepDesc.text = StringUtil.replaceString(StringUtil.readClientLanguage(1911), step);


		MineUtil.SetValue(txt_jifen, GlobalDataManager.towerData.bossIntegral.ToString());

		//显示NPC
		if (npcModel != null)
		{
			UIEventListener.Get(npcModel).onClick -= OnClickNPC;
			ModelManager.instance.PushModel(npcModel);
			npcModel = null;
		}

		// The NPC is rebuilt on every call so its model matches the floor; a sorting order one
		// above this panel's draws it over the panel.
		npcModel = ModelManager.instance.GetModelById(TowerInfo.GetNpcModelID(), npcContent, true, 4000, this.GetComponent<UIPanel>().sortingOrder + 1);
		npcModel.transform.localPosition = new Vector2(0, -100f);

		//玩家模型
		if (playerModel == null)
		{
			// Created only when absent, so the player model survives floor changes until
			// OnPanelDisable releases it.
			playerModel = ModelManager.instance.GetPlayerModel(playerContent, false, 4000, this.GetComponent<UIPanel>().sortingOrder + 1);
			playerModel.transform.localScale = new Vector2(35, 35);
			playerModel.transform.localPosition = new Vector2(0, -100f);
			playerModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		}
		UIEventListener.Get(npcModel).onClick = OnClickNPC;

		//显示怪物
		if (monsterModel != null)
		{
			UIEventListener.Get(monsterModel).onClick -= OnClickMonster;
			ModelManager.instance.PushModel(monsterModel);
			monsterModel = null;
		}
		if (monsterEffect != null)
		{
			monsterEffect.SetActive(false);
		}

		// An unfinished fight task recreates the monster, and a pending quiz reopens
		// TowerAnswerPanel; with no task, neither appears.
		if (GlobalDataManager.towerData.taskType == 2 && !GlobalDataManager.towerData.isVictory)
		{
			monsterModel = ModelManager.instance.GetModelById(TowerInfo.GetMonsterModelID(), monsterContent, true, 4000, 11);
			monsterModel.transform.localPosition = new Vector3(0, -100f);

			UIEventListener.Get(monsterModel).onClick = OnClickMonster;

			ShowEffect();
		}
		else if (GlobalDataManager.towerData.taskType == 1)
		{
			UIManager.instance.showPanel(PanelName.TowerAnswerPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(TowerAnswerPanel));
		}

		//钞票、钻石
		moneyIcon.FindChild("money").GetComponent<UILabel>().text = GlobalDataManager.roleData.moneyGold.ToString();
		diamondIcon.FindChild("diamond").GetComponent<UILabel>().text = GlobalDataManager.roleData.moneyJewel.ToString();

	}

	private void ShowEffect()
	{
		if (monsterEffect != null)
		{
			monsterEffect.SetActive(true);
		}
		else
		{
			monsterEffect = ModelManager.instance.loadEffect("ef-tiaozhan", monsterContent.gameObject);
			// Sorts the effect one above the monster's renderer, so monsterModel must already
			// exist when the effect is first loaded.
			monsterEffect.GetComponent<Renderer>().sortingOrder = monsterModel.GetComponent<Renderer>().sortingOrder + 1;
			monsterEffect.transform.localPosition = new Vector3(0, 110);
			monsterEffect.transform.localScale = new Vector3(30, 30);
		}
	}

	private void SendMsgByLog()
	{
		// Sends only if delayTime seconds have passed since the last request, or if none was sent
		// yet (historyTime 0). historyTime sits in the shared tower data, so the throttle carries
		// across reopenings. delayTime also serves as the countdown in DelayTime, so while a
		// countdown runs this window is shorter.
		if (Time.time - GlobalDataManager.towerData.historyTime >= delayTime || GlobalDataManager.towerData.historyTime == 0)
		{
			ActivityNoMessage.CmGetBattleReport msgData = new ActivityNoMessage.CmGetBattleReport();
			SocketManager.GetInstance().SendMessage((short)3545, 2, msgData, (short)3546);
			GlobalDataManager.towerData.historyTime = Time.time;
		}
	}

	/// <summary>
	/// Ticks once right away, then every second, until DelayTime cancels the repeat.
	/// </summary>
	public void ShowDelay(object obj)
	{
		if (!delayPanel.gameObject.activeSelf)
		{
			delayPanel.GetComponent<UIPanel>().depth = 0;
			delayPanel.gameObject.SetActive(true);
		}
		DelayTime();
		InvokeRepeating("DelayTime", 1, 1);
	}

	private void DelayTime()
	{
		// Counting from 5, the first tick shows 4; the tick that reaches -1, about five seconds
		// later, hides the overlay, resets the counter to 5 and stops the repeat.
		delayTime--;
		timeNum.text = delayTime.ToString();
		if (delayTime < 0)
		{
			if (delayPanel.gameObject.activeSelf)
			{
				delayPanel.gameObject.SetActive(false);
			}
			delayTime = 5;
			CancelInvoke("DelayTime");
		}
	}

	private void OnClickReturn(GameObject go)
	{
		hide();
		UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
	}

	private void OnClickStore(GameObject go)
	{
		StorePanel.skipType = StoreType.Tower;
		UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(StorePanel));
	}

	private void OnClickChallge(GameObject go)
	{
		UIManager.instance.showPanel(PanelName.TowerRewardPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(TowerRewardPanel));
	}

	private void OnClickBoss(GameObject go)
	{
		DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112), StringUtil.readClientLanguage(2006), GoToFight, "", "");
	}

	private void GoToFight(object obj)
	{
		// While FightManager reports isFmt, a message is shown instead of a battle request; the
		// boss fight uses type 3 and the floor monster type 100.
		if (FightManager.instance.isFmt)
		{
			FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1912), 1);
			return;
		}
		FightManager.instance.SendStartBattle(3, string.Empty, 0);
	}

	private void OnClickMoney(GameObject go)
	{
		StorePanel.skipType = StoreType.Money;
		UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(StorePanel));
	}

	private void OnClickDiamond(GameObject go)
	{
		StorePanel.skipType = StoreType.Jewel;
		UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(StorePanel));
	}

	private void OnClickNPC(GameObject go)
	{
		// Tasks are offered only below the row count of the floor table. With no task, a dialog
		// offers randTask; a pending quiz reopens; a fight task in progress shows a hint.
		if (step < TowerInfo.GetMaxStep())
		{
			if (GlobalDataManager.towerData.taskType == -1)
			{
				DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1913), StringUtil.readClientLanguage(1914), randTask, StringUtil.readClientLanguage(1), "");
			}
			else if (GlobalDataManager.towerData.taskType == 1)
			{
				UIManager.instance.showPanel(PanelName.TowerAnswerPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(TowerAnswerPanel));
			}
			else
			{
				TipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(2001));
			}
		}
		else
		{
			TipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(2002));
		}
	}

	private void randTask(object obj)
	{
		// Unity's integer Range excludes the maximum, so this yields 1 (quiz) or 2 (fight).
		int index = Random.Range(1, 3);
		Debug.logger.Log("123123131231231");
		GlobalDataManager.towerData.taskType = index;
		GlobalDataManager.towerData.isVictory = false;
		if (index == 1)
		{
			UIManager.instance.showPanel(PanelName.TowerAnswerPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(TowerAnswerPanel));
		}
		else
		{
			TipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(2000));
			// Builds the monster here with the same setup ShowPanel uses, so a freshly drawn fight
			// task shows at once without a full rebuild.
			monsterModel = ModelManager.instance.GetModelById(TowerInfo.GetMonsterModelID(), monsterContent, true, 4000, 11);
			monsterModel.transform.localPosition = new Vector3(0, -100f);
			ShowEffect();
			UIEventListener.Get(monsterModel).onClick = OnClickMonster;
		}
	}

	private void OnClickMonster(GameObject go)
	{
		if (FightManager.instance.isFmt)
		{
			FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1912), 1);
			return;
		}
		FightManager.instance.SendStartBattle(100, string.Empty, 0);
	}

	private void OnBattleReportCallBack(SocketMessage sm)
	{
		// A reply without data leaves the log as it is; a reply with an empty list clears it.
		if (sm.data == null)
			return;
		ActivityNoMessage.SmGetBattleReport recvMsg = SocketManager.GetInstance().DeserializeProtoBuf<ActivityNoMessage.SmGetBattleReport>(sm.data);
		string str = string.Empty;
		if (recvMsg.msgbattleReport != null && recvMsg.msgbattleReport.Count > 0)
		{
			for (int i = 0; i < recvMsg.msgbattleReport.Count; i++)
			{
				// Fills the template with each report's role name and item name, one entry per
				// line.
				string s = StringUtil.replaceString(StringUtil.readClientLanguage(1719),
					recvMsg.msgbattleReport[i].roleName,
					recvMsg.msgbattleReport[i].itemName)
					+ "\n";
				str += s;
			}
		}
		txt_log.text = str;
	}

	private void OnResultCallBack(SocketMessage sm)
	{
		ActivityNoMessage.SmFengmotaJumpStep recvMsg = SocketManager.GetInstance().DeserializeProtoBuf<ActivityNoMessage.SmFengmotaJumpStep>(sm.data);
		if (recvMsg.bor)
		{
			FeedBackPanel.instance.ShowPanel(StringUtil.replaceString(StringUtil.readClientLanguage(2003), recvMsg.step), 1);

			// The shared step changes only when the server's step differs; ShowPanel then rereads
			// it, so the floor label, NPC and models all match.
			if (recvMsg.step != step)
			{
				GlobalDataManager.towerData.nowStep = recvMsg.step;
			}
			ShowPanel();
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(recvMsg.info, 1);
		}
	}

	private void OnTaskComplete(object obj)
	{
		// Task state is cleared before the request, so reopening the panel before the reply does
		// not send it a second time.
		GlobalDataManager.towerData.taskType = -1;
		GlobalDataManager.towerData.isVictory = false;
		//进入下一层
		SocketManager.GetInstance().SendMessage((short)3542, 2, (short)3543);
	}
}
