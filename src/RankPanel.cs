/*
 * Shows a ranking board in one of two modes, picked by the static panelType before the panel
 * opens. In common mode three tags select rank type 1 to 3. The board sends 7001, stores the 7002
 * reply in GlobalDataManager.rankData, and redraws from that store for two minutes before it asks
 * again. In PK mode the tags are hidden, each open sends 11501, and the list is filled straight
 * from the 11502 reply. Both modes fill LoopScrollView2 rows through RankSprite and put the
 * player's own standing in roleRankInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages.RankingMessage;
using com.talneria.game.logic.messages.CompetitiveMessage;
public class RankPanel : BasePanel
{
	//刷新CD
	public const int cdTime = 2 * 60; //刷新CD时间
	/// <summary>
	/// Time.time of the last request or reply; the initial -1 makes the first SendMessageByData
	/// send a request.
	/// </summary>
	private float dateTime = -1f; //当前时间
	/// <summary>
	/// Tag index plus one (1 to 3); also the key for RankData.GetDataByRankType and for the switch
	/// in InitPanel.
	/// </summary>
	private int rankType = 1;//当前页面点击类型
	private SmRankingInfo data;

	/// <summary>
	/// Static so the opener can set it before the panel shows; OnPanelDisable puts it back to
	/// CommonRankPanel, so PK mode must be chosen again before each show.
	/// </summary>
	public static RankPanelType panelType;
	//ScrollView
	private LoopScrollView2 loop;

	//其他UI
	private GameObject btn_close;
	private UILabel txt_title_rank;
	private UILabel txt_title_roleName;
	private UILabel txt_title_professional;
	private UILabel txt_title_desc;

	private List<UIToggle> tags;

	private UIToggle tag4;

	private UIScrollView scrollView;
	/// <summary>
	/// Row for the player's own rank, kept apart from the scrolling list.
	/// </summary>
	private RankSprite roleRankInfo;

	private float tagHeight;
	private float lineBottomHeight;

	protected override void InitComponent ()
	{
		base.InitComponent ();
		txt_title_rank = this.transform.FindChild ("title/txt_rank").GetComponent<UILabel> ();
		txt_title_roleName = this.transform.FindChild ("title/txt_roleName").GetComponent<UILabel> ();
		txt_title_professional = this.transform.FindChild ("title/txt_professional").GetComponent<UILabel> ();
		txt_title_desc = this.transform.FindChild ("title/txt_desc").GetComponent<UILabel> ();

		//按钮
		btn_close = this.transform.FindChild ("window/Top/btn_close").gameObject;

		tags = new List<UIToggle> ();
		tags.Add (this.transform.FindChild ("tag/tag1").GetComponent<UIToggle> ());
		tags.Add (this.transform.FindChild ("tag/tag2").GetComponent<UIToggle> ());
		tags.Add (this.transform.FindChild ("tag/tag3").GetComponent<UIToggle> ());
		tag4 = this.transform.FindChild ("tag/tag4").GetComponent<UIToggle> ();

		scrollView = this.transform.FindChild ("ScrollView").GetComponent<UIScrollView> ();
		//自身排名
		roleRankInfo=DLLManager.instance.AddComponent (this.transform.FindChild("RoleRankInfo").gameObject,typeof(RankSprite)) as RankSprite;

		loop = DLLManager.instance.AddComponent (scrollView.gameObject, typeof(LoopScrollView2)) as LoopScrollView2;
		tagHeight = tags[0].GetComponent<UISprite> ().height;

		//排行表头固定
		for (int i = 0; i < scrollView.transform.childCount; i++) {
			DLLManager.instance.AddComponent (scrollView.transform.GetChild (i).gameObject,typeof(RankSprite));
		}
	}

    //添加事件
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        MessageCenter.GetInstance().addObsever(7002, 2, this.OnSendMessageCallBack);
        //增加pk回调函数
        MessageCenter.GetInstance().addObsever(11502, 2, this.OnPKSendCallBack);

        UIEventListener.Get(btn_close).onClick = this.OnClickClose;
        // Places the list panel one depth above this panel so that its rows draw over this panel's
        // widgets.
        scrollView.GetComponent<UIPanel>().depth = this.GetComponent<UIPanel>().depth + 1;

        switch (panelType)
        {
            case RankPanelType.CommonRankPanel:
                // Common mode shows the three tags, resets to the first tag and rank type 1, then
                // loads from the store or from the server.
                for (int i = 0; i < tags.Count; i++)
                {
                    tags[i].gameObject.SetActive(true);
                    UIEventListener.Get(tags[i].gameObject).onSelect = this.OnClickTag;
                    if (i != 0)
                    {
                        tags[i].Set(false);
                    }
                }
                tags[0].Set(true);
                this.rankType = 1;
                tag4.gameObject.SetActive(false);
                this.SendMessageByData();
                break;
            // PK mode has a single board, so only tag4 is shown and a new request goes out on
            // every open.
            case RankPanelType.PKRankPanel:
                for (int i = 0; i < tags.Count; i++)
                {
                    tags[i].gameObject.SetActive(false);
                }
                tag4.gameObject.SetActive(true);
                this.SendByPKData();
                break;
        }
    }

    //释放事件
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        // These removals match the registrations in OnPanelEnable, so no reply reaches this panel
        // while it is hidden.
        MessageCenter.GetInstance().removeObserver(7002, 2, this.OnSendMessageCallBack);
        MessageCenter.GetInstance().removeObserver(11502, 2, this.OnPKSendCallBack);
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].gameObject).onSelect -= this.OnClickTag;
        }
        panelType=RankPanelType.CommonRankPanel;
    }

    /// <summary>
    /// 标签点击
    /// </summary>
    private void OnClickTag(GameObject go, bool state)
	{
		// Toggles report both selection and deselection; only the newly selected tag acts.
		if (!state) {
			return;
		}
		for (int i = 0; i < tags.Count; i++)
		{
			if (go == tags[i].gameObject)
			{
				tags[i].Set(true);
				// Tag order fixes the rank type: tag1 is 1, tag2 is 2, tag3 is 3.
				rankType = i + 1;
			}
			else
			{
				tags[i].Set(false);
			}
		}
		SendMessageByData();		
	}

	/// <summary>
	/// Sends 7001 when nothing has been fetched yet or the last fetch is at least cdTime seconds
	/// old; otherwise it redraws from the stored sync. Example: after a fetch at 30 s, a tag click
	/// at 100 s only redraws, while a click at 150 s sends again.
	/// </summary>
	private void SendMessageByData()
	{
		bool bFlag = false;
		if (dateTime <= 0) {
			dateTime = Time.time;
			Debug.Log(dateTime);
			bFlag = true;
		} else if(Time.time - dateTime >= cdTime) {
			bFlag = true;
		}
		if (bFlag) {
			SocketManager.GetInstance().SendMessage((short)7001,2,(short)7002);
		} else {
			InitPanel ();
		}
	}

	//初始化数据回调
    private void OnSendMessageCallBack(SocketMessage sm)
    {
        // Stores the reply in the shared RankData and restarts the cooldown from now before
        // drawing the current tag.
        SmSyncSeeRanking RevSmInfo = SocketManager.GetInstance().DeserializeProtoBuf<SmSyncSeeRanking>(sm.data) as SmSyncSeeRanking;
        GlobalDataManager.rankData.UpdateData(RevSmInfo);
        dateTime = Time.time;
        InitPanel();
    }

	private void OnClickClose(GameObject go)
	{
		this.hide ();
	}

	/// <summary>
	/// 初始化普通排行榜
	/// </summary>
	private void InitPanel()
	{
		//ScrollView
		data = GlobalDataManager.rankData.GetDataByRankType(rankType);
		// data is null if the sync had no entry for this rankType, or no reply has arrived yet.
		if (data == null) {
			return;
		}
		// Rows are 680 wide and 60 high; OnRowUpdate fills each visible row from
		// commonRankingEntryInfo.
		loop.height = 60;
		loop.width = 680;
		loop.Init(data.commonRankingEntryInfo, OnRowUpdate);
		//背景
		string att=string.Empty;
		// Chooses the header text and the player's own value for the current type; type 3 leaves
		// att empty.
		switch(rankType)
		{
		case 1://等级
			this.txt_title_desc.text = StringUtil.readClientLanguage(1310);
			att=GlobalDataManager.roleData.lv.ToString();
			break;
		case 2://攻击
			this.txt_title_desc.text = StringUtil.readClientLanguage(1311);
			att=BattleFormula.GetTotalAtk().ToString();
			break;
		case 3:  //爵位
			this.txt_title_desc.text =StringUtil.readClientLanguage(1401);
			break;
		}
		// data.rankingIndex is passed as the index for the player's own row.
		roleRankInfo.InitSprite(data.rankingIndex,GlobalDataManager.roleData.roleName,GlobalDataManager.roleData.OccupationName,att,panelType,false);
	}

	/// <summary>
	/// 初始化pk排行榜
	/// </summary>
	/// <param name="nowIndex">Now index.</param>
	/// <param name="datas">Datas.</param>
	private void InitPanleByPK(int nowIndex,List<ShowCompetitiveEntryData> datas){
		loop.height = 60;
		loop.width = 680;
		// PK rows use OnRowUpdateByPk, and the own row shows total attack next to the index taken
		// from the reply.
		loop.Init(datas, OnRowUpdateByPk);

		this.txt_title_desc.text =StringUtil.readClientLanguage(1402);
		roleRankInfo.InitSprite(nowIndex,GlobalDataManager.roleData.roleName,GlobalDataManager.roleData.OccupationName,BattleFormula.GetTotalAtk().ToString(),panelType,false);
	}

	private void SendByPKData()
	{
		SocketManager.GetInstance().SendMessage ((short)11501,2,(short)11502);
	}

	//初始化数据回调
	private void OnPKSendCallBack(SocketMessage sm)
	{
		SmGetViewCompetitiveEntryList RevSmInfo = SocketManager.GetInstance().DeserializeProtoBuf<SmGetViewCompetitiveEntryList>(sm.data) as SmGetViewCompetitiveEntryList;
		// index and showCompetitiveEntryData from the 11502 reply become the own row's index and
		// the list contents.
		InitPanleByPK (RevSmInfo.index,RevSmInfo.showCompetitiveEntryData);
	}

	private void OnRowUpdate(GameObject go, object obj)
	{
		var script = go.GetComponent<RankSprite> ();
		var data = obj as CommonRankingEntryInfo;
		// Row objects are named by their zero-based position, so a row named "0" shows rank 1; a
		// name that is not numeric makes int.Parse throw.
		var índex=int.Parse(go.name)+1;
		script.InitSprite (data,rankType,índex,panelType);
	}

	private void OnRowUpdateByPk(GameObject go, object obj)
	{
		// A null entry leaves the row unchanged.
		if(obj == null)
		{
			return;
		}
		var script = go.GetComponent<RankSprite> ();
		var data = obj as ShowCompetitiveEntryData;
		script.InitSprite (data,panelType);
	}
}
