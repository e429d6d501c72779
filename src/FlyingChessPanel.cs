/*
 * Shows the flying-chess board. InitComponent builds one cell per "flightTemplate" row and the
 * circle reward list, and OnPanelEnable places the role on the current lattice. Start either opens
 * a purchase dialog or sends request 2001. Reply 2002 stores the dice value and the SmFlight, then
 * chains tweens: dice shake, number pop, step-by-step move, rewards. moveMask stays shown from the
 * request until that chain ends or fails. A successful purchase, reply 2004, sets isBuy and
 * retries the throw at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using com.talneria.game.logic.messages;
using ActivityMessage = com.talneria.game.logic.messages.ActivityMessage;

public class FlyingChessPanel : BasePanel
{
	//当前活动数据
	FlyingChessData flyData { get { return (FlyingChessData)GlobalDataManager.activityData.getActivityDataById(1); } }

	#region 组件
	GameObject prefab;
	Transform point;
	Transform role;
	GameObject moveMask;
	GameObject btn_start;

	Transform dice;
	Transform diceNum;

	GameObject btn_close;
	RewardGrid rewardGrid;

	UILabel txt_timer;
	GameObject btn_rule;

	//查看奖励
	GameObject btn_show;
	GameObject img_show;

	#endregion


	//回调
	ActivityMessage.SmFlight _callBack;


	protected override void InitComponent()
	{
		base.InitComponent();
		point = transform.FindChild("bg/point");
		role = transform.FindChild("rolePos/role");
		prefab = transform.FindChild("prefab").gameObject;
		moveMask = transform.FindChild("moveMask").gameObject;
		btn_start = transform.FindChild("btn_start").gameObject;
		dice = transform.FindChild("dice");
		diceNum = transform.FindChild("diceNum");
		btn_close = transform.FindChild("btn_close").gameObject;
		rewardGrid = transform.FindChild("RewardGrid").gameObject.AddComponent<RewardGrid>();
		txt_timer = transform.FindChild("txt_timer").GetComponent<UILabel>();
		btn_rule = transform.FindChild("btn_rule").gameObject;
		btn_show = transform.FindChild("btn_show").gameObject;
		img_show = transform.FindChild("img_show").gameObject;
		// The coroutine runs synchronously up to its first yield, so cells exist before
		// OnPanelEnable calls GetPos.
		StartCoroutine(CreateChecker());
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();

		UIEventListener.Get(btn_start).onClick = BtnStart;
		UIEventListener.Get(btn_close).onClick = ClickClose;
		UIEventListener.Get(btn_rule).onClick = ClickRule;
		UIEventListener.Get(btn_show).onClick = ClickCircleReward;

		MessageCenter.GetInstance().addObsever(2002, 2, RewardCallBack);
		MessageCenter.GetInstance().addObsever(2004, 2, BuyCallBack);
		MessageCenter.GetInstance().AddEventListener("UpdataFlyintChess", CMUpdateData);

		role.localPosition = GetPos(flyData.lattice);
		role.GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.Icon;
		diceNum.gameObject.SetActive(false);
		dice.gameObject.SetActive(false);
		SetCollider(false);
		CMUpdateData(null);
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();

		UIEventListener.Get(btn_start).onClick -= BtnStart;
		UIEventListener.Get(btn_close).onClick -= ClickClose;
		UIEventListener.Get(btn_rule).onClick -= ClickRule;
		UIEventListener.Get(btn_show).onClick -= ClickCircleReward;

		MessageCenter.GetInstance().removeObserver(2002, 2, RewardCallBack);
		MessageCenter.GetInstance().removeObserver(2004, 2, BuyCallBack);
		MessageCenter.GetInstance().RemoveEventListener("UpdataFlyintChess", CMUpdateData);
		img_show.SetActive(false);
	}

	protected override void OnPanelStart()
	{
		base.OnPanelStart();
		SetLanguage();
	}

	void CMUpdateData(object o)
	{
		// After a successful purchase the remaining-throws label is left as it is for this one
		// update; the flag is cleared either way.
		if (!isBuy)
		{
			transform.FindChild("txt_remain").GetComponent<UILabel>().text = StringUtil.replaceString(StringUtil.readClientLanguage(10001), flyData.dekaronNum);
		}
		isBuy = false;

		transform.FindChild("txt_circle").GetComponent<UILabel>().text = StringUtil.replaceString(StringUtil.readClientLanguage(10002), flyData.circle);

		// Past MaxCircle the reward grid is hidden; otherwise it shows the next circle's reward,
		// so at circle 2 row "3" of circleTemplate is read.
		if (flyData.circle > flyData.MaxCircle)
		{
			rewardGrid.gameObject.SetActive(false);
		}
		else
		{
			rewardGrid.gameObject.SetActive(true);
			string circleTemplDropId = ConfigDataHelper.GetInstance().GetValue("circleTemplate", (flyData.circle + 1).ToString(), "奖励");

			CDropInfo dropInfo = DropOutData.getOneDropInfo(circleTemplDropId);
			rewardGrid.InitGrid(dropInfo, true, false, false);
		}

		// Stored seconds minus whole seconds since the stamp: 300 stored and 42.7 elapsed gives
		// 258.
		timer = flyData.dekaronTime - (int)(Time.realtimeSinceStartup - flyData.refreshtimer);

		// The guard keeps repeated updates from starting a second ticking loop.
		if (!IsInvoking("CalculateTime"))
		{
			InvokeRepeating("CalculateTime", 0, 1.0f);
		}
	}


	void StartAnim()
	{
		dice.gameObject.SetActive(true);
		// Shakes 30 degrees around z for one second, then shows the number.
		var tween = dice.DOPunchRotation(new Vector3(0, 0, 30), 1.0f, 10, 1.0f);
		tween.OnComplete(NumAnim);
	}

	void NumAnim()
	{
		dice.gameObject.SetActive(false);
		diceNum.GetComponent<UILabel>().text = flyData.NumString;
		diceNum.gameObject.SetActive(true);
		// Scales from zero with an OutBack overshoot, then moves the role.
		diceNum.localScale = new Vector3(0, 0, 0);
		var tween = diceNum.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
		tween.OnComplete(RoleAnim);
	}

	void RoleAnim()
	{
		diceNum.gameObject.SetActive(false);

		// 服务器回包失败，显示提示
		if (!_callBack.isOk)
		{
			FeedBackPanel.instance.ShowPanel(_callBack.info, 1.0f);
			SetCollider(false);
			return;
		}

		int _num = flyData.num;
		DG.Tweening.Sequence sequence = DOTween.Sequence();
		DG.Tweening.Sequence _sequence = DOTween.Sequence();
		DG.Tweening.Sequence seque = DOTween.Sequence();
		// Steps wrap once past the last cell: with curLattice 22, 24 cells and a roll of 4, the
		// targets are 23, 24, 1, 2.
		for (int i = 1; i <= _num; i++)
		{
			int _i = 0;
			if (i + curLattice > cells.Count)
			{
				_i = i + curLattice - cells.Count;
			}
			else
			{
				_i = i + curLattice;
			}
			// Three sequences run side by side: the role moves, the current cell shrinks to 0.9,
			// and the previous cell returns to full size. Only the role sequence triggers
			// ShowRewardPanel.
			sequence.Append(role.DOLocalMove(GetPos(_i), 0.5f));
			_sequence.Append(GetCurChild(_i).DOScale(new Vector3(0.9f, 0.9f, 1f), 0.5f));
			seque.Append(GetPerChild(_i).DOScale(new Vector3(1f, 1f, 1f), 0.5f));
		}
		sequence.Play();
		sequence.OnComplete(ShowRewardPanel);
	}

	Transform GetCurChild(int k)
	{
		// Lattice k is treated as child k-1 of point, the order in which CreateChecker
		// instantiated rows.
		return point.GetChild(k - 1);
	}

	Transform GetPerChild(int k)
	{
		// For k = 1 this returns the first cell itself; otherwise it returns the cell before k.
		if (k == 1)
		{
			return point.GetChild(k - 1);
		}
		return point.GetChild(k - 2);
	}

	void ShowRewardPanel()
	{
		// With both drops, the circle reward shows first and the lattice reward opens from its
		// close callback; otherwise whichever one is non-null shows.
		if (_callBack.smDropInfoCircle != null && _callBack.smDropInfoLattice != null)
		{
			RewardPanel.instance.showReward(_callBack.smDropInfoCircle, null, null, () =>
			{
				RewardPanel.instance.showReward(_callBack.smDropInfoLattice, null, null);
			});
		}
		else
		{
			if (_callBack.smDropInfoCircle != null)
				RewardPanel.instance.showReward(_callBack.smDropInfoCircle, null, null);
			if (_callBack.smDropInfoLattice != null)
				RewardPanel.instance.showReward(_callBack.smDropInfoLattice, null, null);
		}
		SetCollider(false);
	}

	void BtnStart(GameObject go)
	{
		img_show.SetActive(false);
		// With no throws left it either reports the purchase limit or offers a purchase. Otherwise
		// it raises the mask, saves the pre-move lattice as the walk's start, and sends 2001.
		if (flyData.dekaronNum <= 0)
		{
			if (flyData.purchaseNum >= flyData.MaxBuyCount)
			{
				FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10005), 1.0f);
				return;
			}
			DialogTips();
		}
		else
		{
			SetCollider(true);
			curLattice = flyData.lattice;
			SocketManager.GetInstance().SendMessage((short)2001, 2, (short)2002);
		}
	}

	void RewardCallBack(SocketMessage sm)
	{
		ActivityMessage.SmFlight obj = SocketManager.GetInstance().DeserializeProtoBuf<ActivityMessage.SmFlight>(sm.data);
		flyData.num = obj.random;
		_callBack = obj;
		if (obj.isOk)
		{
			StartAnim();
		}
		else
		{
			// A failed reply with a positive dice value still animates and RoleAnim then reports
			// the error; otherwise only the mask is lifted.
			if (obj.random > 0)
			{
				StartAnim();
			}
			else
			{
				SetCollider(false);
			}
		}
	}

	void DialogTips()
	{
		// Cost comes from row purchaseNum+1: after 2 purchases, row "3"; remainCount is the limit
		// minus purchases so far.
		string needMoney = ConfigDataHelper.GetInstance().GetValue("flightNumTemplate", (flyData.purchaseNum + 1).ToString(), "费用");
		int remainCount = flyData.MaxBuyCount - flyData.purchaseNum;
		string title = StringUtil.readClientLanguage(1112);
		string content = StringUtil.readClientLanguage(10007, needMoney, remainCount);
		DialogueTipsPanel.instance.ShowPanel(title, content, (a) =>
		{
			SocketManager.GetInstance().SendMessage((short)2003, 2, (short)2004);
		}, string.Empty, string.Empty);
	}
	bool isBuy;
	void BuyCallBack(SocketMessage sm)
	{
		ActivityMessage.SmFlightNum obj = SocketManager.GetInstance().DeserializeProtoBuf<ActivityMessage.SmFlightNum>(sm.data);
		if (obj.isOk)
		{
			isBuy = true;
			// BtnStart runs again with a null sender and rereads flyData.dekaronNum, so the throw
			// goes ahead only if that count is already positive.
			BtnStart(null);
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(obj.info, 1.0f);
		}
	}

	struct Cell
	{
		public int id;
		public Vector3 pos;
	}

	List<Cell> cells;
	int interval;
	/// <summary>
	/// Cells per board row.
	/// </summary>
	int x = 12;
	int curLattice;
	int timer;

	IEnumerator CreateChecker()
	{
		cells = new List<Cell>();
		point.localPosition = new Vector3(-439, 210, 0);
		role.parent.localPosition = new Vector3(-439, 246, 0);
		// With interval at its default 0, cells are 80 apart.
		int _interval = interval + 80;
		List<RowData> rows = ConfigDataHelper.GetInstance().GetTable("flightTemplate").rowList;
		for (int i = 0; i < rows.Count; i++)
		{
			Cell cell;
			cell.id = int.Parse(rows[i].id);
			int index = int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "路线下标"));
			// The route index is 1-based, and rows run downward: index 14 gives column 1, row 1,
			// so the cell sits at (80, -80).
			cell.pos = new Vector3((index - 1) % x * _interval, -(index - 1) / x * _interval, 0);
			cells.Add(cell);

			GameObject go = Instantiate<GameObject>(prefab);
			go.transform.parent = point;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = cell.pos;
			go.GetComponent<UISprite>().spriteName = ConfigDataHelper.GetInstance().GetValue(rows[i], "图标");
		}
		string str = string.Empty;
		List<RowData> _rows = ConfigDataHelper.GetInstance().GetTable("circleTemplate").rowList;
		for (int i = 0; i < _rows.Count; i++)
		{
			// One line per circle row: its 1-based number, "圈", then the drop description.
			str += ((i + 1) + "圈  " + GetInfo(ConfigDataHelper.GetInstance().GetValue(_rows[i], "奖励")) + "\n");
		}
		img_show.transform.FindChild("txt_show").GetComponent<UILabel>().text = str;

		img_show.SetActive(false);
		// All work is done before this single yield.
		yield return 1;
	}

	Vector3 GetPos(int id)
	{
		// Wraps one lap, so id 26 with 24 cells becomes 2; an id with no matching cell returns
		// Vector3.zero.
		if (id > cells.Count)
		{
			id -= cells.Count;
		}
		for (int i = 0; i < cells.Count; i++)
		{
			Cell temp = cells[i];
			if (temp.id == id)
			{
				return cells[i].pos;
			}
		}
		return Vector3.zero;
	}

	void SetCollider(bool b)
	{
		// Shown from the start request until the throw ends or fails.
		moveMask.gameObject.SetActive(b);
	}

	void ClickClose(GameObject go)
	{
		hide();
		UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
	}

	void CalculateTime()
	{
		timer--;
		// At 0 the label shows 00:00 and ticking stops. At 10 or less it shows "<10秒" and also
		// stops, until CMUpdateData starts ticking again.
		if (timer <= 0)
		{
			CancelInvoke("CalculateTime");
			txt_timer.text = "00:00";
		}
		else if (timer <= 10)
		{
			CancelInvoke("CalculateTime");
			txt_timer.text = "<10秒";
		}
		else
		{
			// 125 seconds gives m 2 and s 5, so "02:05"; minutes above 99 print every digit.
			int m = timer / 60;
			int s = timer - m * 60;
			string wc = string.Empty;
			string sw = string.Empty;
			if (m < 10)
			{
				wc = "0" + m;
			}
			else
			{
				wc = m + string.Empty;
			}
			if (s < 10)
			{
				sw = "0" + s;
			}
			else
			{
				sw = s + string.Empty;
			}
			txt_timer.text = wc + ":" + sw;
		}
	}

	void ClickRule(GameObject go)
	{
		string content = StringUtil.readClientLanguage(10008);
		TipsPanel.instance.ShowPanel(content, null);
	}

	void ClickCircleReward(GameObject go)
	{
		if (img_show.activeSelf)
		{
			img_show.SetActive(false);
		}
		else
		{
			img_show.SetActive(true);
		}
	}

	string GetInfo(string id)
	{
		CDropInfo a = DropOutData.getOneDropInfo(id);
		return a.desc;
	}

	void OnApplicationFocus(bool focus)
	{
		if(focus)
		{
			// Recomputes from the stamp so time spent unfocused is counted; it does not restart
			// ticking that already stopped.
			timer = flyData.dekaronTime - (int)(Time.realtimeSinceStartup - flyData.refreshtimer);
		}
	}

	void SetLanguage()
	{
		// Button and background captions come from client language ids.
		transform.FindChild("btn_rule/txt_value").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10003);
		transform.FindChild("btn_start/txt_value").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10004);
		transform.FindChild("bg/txt_value").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10005);
	}
}
