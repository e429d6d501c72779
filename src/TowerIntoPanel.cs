/*
 * Entry screen for the tower activity. It shows fixed text and the remaining attempt count. On
 * challenge it sends an enter request for step 1 as message 3540 and expects reply 3541. On
 * success the reply handler stores the server's step in the shared tower data, opens
 * TowerMainPanel and hides itself; on failure it shows the server's text. The reply observer is
 * added on enable and removed on disable, so replies that arrive while the panel is hidden are not
 * handled here.
 */
using UnityEngine;
using com.talneria.game.logic.messages;
using ActivityNoMessage = com.talneria.game.logic.messages.ActivityNoMessage;

public class TowerIntoPanel : BasePanel
{
	/// <summary>
	/// Set from the attempt count in InitPanel; it decides whether a challenge click sends a
	/// request or shows a message.
	/// </summary>
	private bool canInto;

	private UILabel txt_openTime;

	private GameObject btn_space;

	private GameObject btn_challenge;

	private UILabel txt_desc_title;

	private UILabel txt_rewardInfo;

	private UILabel txt_desc;

	private GameObject btn_close;

	private UILabel txt_num;

	protected override void InitComponent()
	{
		base.InitComponent();

		txt_openTime = transform.FindChild("tower/txt_openTime").GetComponent<UILabel>();
		btn_space = transform.FindChild("tower/btn_space").gameObject;

		btn_challenge = transform.FindChild("descBg/btn_challenge").gameObject;
		txt_desc_title = transform.FindChild("descBg/txt_title").GetComponent<UILabel>();
		txt_rewardInfo = transform.FindChild("descBg/txt_rewardInfo").GetComponent<UILabel>();
		txt_desc = transform.FindChild("descBg/txt_desc").GetComponent<UILabel>();
		txt_num = transform.FindChild("descBg/txt_num").GetComponent<UILabel>();

		btn_close = transform.FindChild("window1/Top/btn_close").gameObject;
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		UIEventListener.Get(btn_challenge).onClick = OnClickChalleng;
		UIEventListener.Get(btn_space).onClick = OnClickSpace;
		UIEventListener.Get(btn_close).onClick = OnClickClose;

		MessageCenter.GetInstance().addObsever(3541, 2, OnIntoCallBack);

		InitPanel();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		MessageCenter.GetInstance().removeObserver(3541, 2, OnIntoCallBack);
	}

	private void InitPanel()
	{
		txt_rewardInfo.text = StringUtil.readClientLanguage(1705);
		txt_desc.text = StringUtil.readClientLanguage(1710);
		txt_num.text = StringUtil.readClientLanguage(1714) + GlobalDataManager.towerData.count;
		// A count of zero or less blocks entry; the count is read when the panel opens, so later
		// changes take effect only on reopening.
		if (GlobalDataManager.towerData.count > 0)
		{
			canInto = true;
		}
		else
		{
			canInto = false;
		}
	}

	private void OnClickChalleng(GameObject go)
	{
		if (canInto)
		{
			ActivityNoMessage.CmFengmotaInto msgData = new ActivityNoMessage.CmFengmotaInto();
			// The request always names step 1; the floor actually entered comes from the reply's
			// step.
			msgData.step = 1;
			SocketManager.GetInstance().SendMessage((short)3540, 2, msgData, (short)3541);
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1711), 1);
		}
	}

	private void OnClickSpace(GameObject go)
	{
		UIManager.instance.showPanel(PanelName.TowerSpacePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(TowerSpacePanel));
	}

	private void OnClickClose(GameObject go)
	{
		hide();
	}

	private void OnIntoCallBack(SocketMessage sm)
	{
		ActivityNoMessage.SmFengmotaInto recvMsg = SocketManager.GetInstance().DeserializeProtoBuf<ActivityNoMessage.SmFengmotaInto>(sm.data);
		// bor marks success; on failure, info carries the text shown to the player.
		if (recvMsg.bor)
		{
			//传送到当前进度层数
			GlobalDataManager.towerData.nowStep = recvMsg.step;

			//跳转到场景
			UIManager.instance.showPanel(PanelName.TowerMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(TowerMainPanel));
			hide();
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(recvMsg.info, 1);
		}
	}
}
