/*
 * Drives a three-tab friends window: the friend list, recommended players with a name search, and
 * incoming friend applications. InitComponent finds the child objects and builds the tag list.
 * OnPanelEnable registers click handlers and MessageCenter observers for server replies, requests
 * recommendations, and opens the first tab. OnPanelDisable removes those registrations. Each tab's
 * items are paired into two-cell rows by ResolveList and fed to a LoopScrollView2, whose row
 * callback fills FriendItemGrid cells using tagType. Replies update GlobalDataManager.friendDatas
 * or recommendList, and the visible tab is redrawn.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;
using com.talneria.game.logic.messages.FriendMessage;
using com.talneria.game.logic.messages.PlayerRoleMessage;

public class FriendPanel : BasePanel {

	/// <summary>
	/// Fixed order built by GetTags: index 0 friends, 1 recommendations, 2 applications.
	/// UpdatePanel and TouchTags rely on these indexes.
	/// </summary>
	private List<TagSelf> tags;
	/// <summary>
	/// The tag button last selected by TouchTags; CmUpdatePanel redraws whichever tab this is.
	/// </summary>
	private GameObject selTagGo;
	/// <summary>
	/// Latest server recommendation list. Search results are drawn without replacing it. It is set
	/// to null on disable.
	/// </summary>
	private List<FriendItem> recommendList;
	private LoopScrollView2 loopsv;
	private UIInputSelf inputself;

	private UILabel txt_count;
	private UILabel txt_middle;

	private Transform middle;
	private Transform friendSV;
	private Transform recommend;
	private Transform bottom;

	private GameObject btn_close;
	private GameObject btn_find;
	private GameObject btn_record;
	private GameObject btn_recommendleft;
	private GameObject btn_recommendright;
	private GameObject btn_askforleft;
	private GameObject btn_askforright;

	/// <summary>
	/// 1, 2 or 3 for the tab being drawn, handed to every FriendItemGrid so the cells match that
	/// list.
	/// </summary>
	private int tagType;
	/// <summary>
	/// True only for a manual recommendation request, so its reply is drawn at once; the automatic
	/// request on enable only stores the list.
	/// </summary>
	private bool needrefresh;
	/// <summary>
	/// Id sent with the latest rejection, or "-1" for reject-all; DotAgreeAddCallBack removes this
	/// id, not one read from the reply.
	/// </summary>
	private string notAgreeId;
	private string agreeId;
	/// <summary>
	/// Seconds that manual recommendation stays blocked after a click.
	/// </summary>
	private int refreshTimer = 2;
	private bool canChange = true;
	protected override void InitComponent() {
		base.InitComponent ();
		bottom = transform.FindChild ("bottom");
		this.txt_count = bottom.FindChild ("txt_count").GetComponent<UILabel> ();
		middle = transform.FindChild ("Middle");
		this.txt_middle = middle.FindChild ("txt_middle").GetComponent<UILabel> ();
		friendSV = middle.FindChild ("FriendSV");
		recommend = middle.FindChild ("Recommend");

		this.btn_close = transform.FindChild ("window/Top/btn_close").gameObject;
		this.btn_find = recommend.FindChild ("btn_find").gameObject;
		this.btn_record = bottom.FindChild ("record").gameObject;
		this.btn_recommendleft = bottom.FindChild ("recommend/btn_left").gameObject;
		this.btn_recommendright = bottom.FindChild ("recommend/btn_right").gameObject;
		this.btn_askforleft = bottom.FindChild ("askfor/btn_left").gameObject;
		this.btn_askforright = bottom.FindChild ("askfor/btn_right").gameObject;

		// The search input gets UIInputSelf with InitLimit(12, Color.black); FindFriend reads its
		// value.
		this.inputself = (UIInputSelf)DLLManager.instance.AddComponent (recommend.FindChild ("Input").gameObject, typeof(UIInputSelf));
		inputself.InitLimit (12, Color.black);

		this.loopsv = (LoopScrollView2)DLLManager.instance.AddComponent (friendSV.gameObject, typeof(LoopScrollView2));

		// Each FriendSV child is a row and each grandchild a cell; every cell gets a
		// FriendItemGrid, which OnRowUpdateList looks up by child index.
		for (int j = 0; j < friendSV.childCount; j++) {
			for (int k = 0; k < friendSV.GetChild(j).childCount; k++) {
				DLLManager.instance.AddComponent (friendSV.GetChild (j).GetChild (k).gameObject, typeof(FriendItemGrid));
			}
		}
		// Must run here, because OnPanelEnable reads tags as soon as the panel opens.
		GetTags ();
	}
	protected override void OnPanelEnable() {
		base.OnPanelEnable ();
		for (int i = 0; i < tags.Count; i++) {
			UIEventListener.Get (tags [i].go).onClick = TouchTags;
		}
			
		UIEventListener.Get (btn_close).onClick = ClosePanel;
		UIEventListener.Get (btn_recommendleft).onClick = RecommendFriend;
		UIEventListener.Get (btn_recommendright).onClick = BtnRecommendRight;
		UIEventListener.Get (btn_askforleft).onClick = BtnAskForleft;
		UIEventListener.Get (btn_askforright).onClick = BtnAskForRight;
		UIEventListener.Get (btn_record).onClick = CheckFlowerRecord;
		UIEventListener.Get (btn_find).onClick = FindFriend;

		// Each observer's code matches the reply code passed to SocketManager.SendMessage by the
		// requests below; 8514 answers 8513, 8502 answers 8501, and so on.
		MessageCenter.GetInstance().addObsever(8514, 2, RecommendFriendCallBack);
		MessageCenter.GetInstance ().addObsever (8502, 2, AddFriendCallBack);
		MessageCenter.GetInstance().addObsever(8504, 2, AgreeAddCallBack);
		MessageCenter.GetInstance().addObsever(8506, 2, DotAgreeAddCallBack);
		MessageCenter.GetInstance().addObsever(8508, 2, DeleteFriendCallBack);
		MessageCenter.GetInstance().addObsever (8512, 2, CheckFlowerRecordCallBack);
		MessageCenter.GetInstance ().AddEventListener ("UpdateFriend", CmUpdatePanel);
		MessageCenter.GetInstance ().AddEventListener ("FriendAgreeOne", AskForAgreeOne);
		MessageCenter.GetInstance ().AddEventListener ("FriendNoAgreeOne", NoAgreeOne);
		// Sent with needrefresh false, so the reply only fills recommendList while the friends tab
		// is shown.
		AutoRecommendFriend ();
		// Selecting tag 0 also sets selTagGo and draws the friend list.
		TouchTags (this.tags [0].go);
	}
	protected override void OnPanelDisable() {
		base.OnPanelDisable ();
		for (int i = 0; i < tags.Count; i++) {
			UIEventListener.Get (tags [i].go).onClick -= TouchTags;
		}

		UIEventListener.Get (btn_close).onClick -= ClosePanel;
		UIEventListener.Get (btn_recommendleft).onClick -= RecommendFriend;
		UIEventListener.Get (btn_recommendright).onClick -= BtnRecommendRight;
		UIEventListener.Get (btn_askforleft).onClick -= BtnAskForleft;
		UIEventListener.Get (btn_askforright).onClick -= BtnAskForRight;
		UIEventListener.Get (btn_find).onClick -= FindFriend;

		MessageCenter.GetInstance ().removeObserver (8514, 2, RecommendFriendCallBack);
		MessageCenter.GetInstance ().removeObserver (8502, 2, AddFriendCallBack);
		MessageCenter.GetInstance ().removeObserver (8504, 2, AgreeAddCallBack);
		MessageCenter.GetInstance ().removeObserver (8506, 2, DotAgreeAddCallBack);
		MessageCenter.GetInstance ().removeObserver (8508, 2, DeleteFriendCallBack);
		MessageCenter.GetInstance ().removeObserver (8512, 2, CheckFlowerRecordCallBack);
		MessageCenter.GetInstance ().RemoveEventListener ("UpdateFriend", CmUpdatePanel);
		MessageCenter.GetInstance ().RemoveEventListener ("FriendAgreeOne", AskForAgreeOne);
		MessageCenter.GetInstance ().RemoveEventListener ("FriendNoAgreeOne", NoAgreeOne);
		// With the list cleared, the next open starts from a fresh server reply, and until then
		// BtnRecommendRight treats the list as empty.
		recommendList = null;
		// Drops any pending reset of canChange from RecommendFriend.
		CancelInvoke ("CalculateTime");
	}
	private void CmUpdatePanel(object o) {
		UpdatePanel (this.selTagGo);
	}
	private void UpdatePanel(GameObject go) {
		// The clicked tag picks the data source; the recommendation tab leaves txt_count unchanged
		// and may pass a null recommendList, which ResolveList turns into no rows.
		if (go == this.tags [0].go) {
			this.txt_count.text = GlobalDataManager.friendDatas.FriendCount ();
			List<FriendItem> items = GlobalDataManager.friendDatas.GetFriendItems ();
			string txt1 = "你还没有好友,点击\"推荐好友\" 添加";
			UpdateFriendList (ResolveList (items), 1, txt1);
		} else if(go == this.tags[1].go){
			txt_middle.gameObject.SetActive (false);
			string txt2 = string.Empty;
			UpdateFriendList (ResolveList (recommendList), 2,txt2);
		} else if (go == this.tags [2].go) {
			this.txt_count.text = GlobalDataManager.friendDatas.FriendApplyCount ();
			List<FriendItem> items = GlobalDataManager.friendDatas.friendApplyItems;
			string txt3 = "暂无申请！";
			UpdateFriendList (ResolveList (items), 3, txt3);
		}
		// Scroll back to the top after the content changes.
		this.friendSV.GetComponent<UIScrollView> ().ResetPosition ();
	}

	private void UpdateFriendList(List<List<FriendItem>> items,int _type,string s) {
		this.tagType = _type;
		// Row size goes to LoopScrollView2 before Init lays out the rows.
		this.loopsv.height = 173;
		this.loopsv.width = 1100;
		this.loopsv.Init (items, this.OnRowUpdateList, null);
		// With no rows, txt_middle shows the tab's empty text; for recommendations that text is
		// empty.
		if (items.Count > 0) {
			this.txt_middle.gameObject.SetActive (false);
		} else {
			this.txt_middle.gameObject.SetActive (true);
			this.txt_middle.text = s;
		}
	}
	private void OnRowUpdateList(GameObject go, object obj) {
		List<FriendItem> items = obj as List<FriendItem>;
		if (items == null) {
			return;
		}
		// Cells past the row's item count get null so stale entries are cleared; for 5 items the
		// rows are 2, 2, 1 and the last row's second cell is cleared.
		for (int i = 0; i < go.transform.childCount; i++) {
			FriendItemGrid item = go.transform.GetChild(i).GetComponent < FriendItemGrid>();
			if (i < items.Count) {
				item.InitData (items [i],this.tagType);
			} else {
				item.InitData (null,this.tagType);
			}
		}
	}
	/**
	 * 查找
	 */
	private void FindFriend(GameObject go) {
		// Only an exactly empty string is rejected here.
		if (inputself.value == string.Empty) {
			FeedBackPanel.instance.ShowPanel ("请输入角色名", 1);
			return;
		}
		// The reply observer for code 8 is added per search and removed in FindFriendCallBack, so
		// it listens only while a search is pending.
		MessageCenter.GetInstance ().addObsever (8, 2, FindFriendCallBack);
		CmSeeIndividualInfo info = new CmSeeIndividualInfo ();
		info.selectType = 1;
		info.coun = inputself.value;
		SocketManager.GetInstance().SendMessage(7,2,info,8);
	}
	/**
	 * 查询回调
	 */
	private void FindFriendCallBack(SocketMessage sm) {
		SmSeeIndividualInfo info = SocketManager.GetInstance ().DeserializeProtoBuf<SmSeeIndividualInfo> (sm.data);
		// A found player is drawn alone on the recommendation list as type 2; recommendList keeps
		// the server recommendations, so one-click add still uses them.
		if (info.bor) {
			List<FriendItem> items = new List<FriendItem> ();
			FriendItem item = new FriendItem (info);
			items.Add (item);
			UpdateReCommend (items);
			FeedBackPanel.instance.ShowPanel ("查找成功", 1);
		} else {
			FeedBackPanel.instance.ShowPanel (info.info, 1f);
		}
		MessageCenter.GetInstance ().removeObserver (8, 2, FindFriendCallBack);
	}
	/**
	 * 查看好友送花记录
	 */
	private void CheckFlowerRecord(GameObject go) {
		// Sends no payload; the reply arrives under 8512.
		SocketManager.GetInstance ().SendMessage (8511, 2, (short)8512);
	}
	/**
	 * 送花记录回调
	 */
	private void CheckFlowerRecordCallBack(SocketMessage sm) {
		SmSyncFlowerLog log = SocketManager.GetInstance ().DeserializeProtoBuf<SmSyncFlowerLog> (sm.data);
		if (log.bor) {
			// The logs go into friendDatas.logs before FriendFlowerLogPanel is opened.
			GlobalDataManager.friendDatas.logs = log.flowerLog;
			UIManager.instance.showPanel (PanelName.FriendFlowerLogPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(FriendFlowerLogPanel));
		} else {
			FeedBackPanel.instance.ShowPanel (log.info, 1f);
		}
	}
	/**
	 * 删除好友
	 */
	public void DeleteFriendCallBack(SocketMessage sm) {
		SmRemoveFriend s = SocketManager.GetInstance ().DeserializeProtoBuf<SmRemoveFriend> (sm.data);
		if (s.bor) {
			// Only the shared friend data changes here; this method does not redraw the list.
			GlobalDataManager.friendDatas.DeleteFriend (s.toRoleId);
			FeedBackPanel.instance.ShowPanel ("删除成功", 1f);
		} else {
			FeedBackPanel.instance.ShowPanel (s.info, 1f);
		}
	}

	/**
	 * 自动推荐好友
	 */
	private void AutoRecommendFriend() {
		needrefresh = false;
		SocketManager.GetInstance().SendMessage (8513, 2, (short)8514);
	}
	/**
	 * 手动推荐好友
	 */
	private void RecommendFriend(GameObject go) {
		// Throttle: a click while canChange is false only shows a warning.
		if (canChange) {
			needrefresh = true;
			canChange = false;
			SocketManager.GetInstance ().SendMessage (8513, 2, (short)8514);
		} else {
			FeedBackPanel.instance.ShowPanel ("你点的太快了，请慢一点", 1f);
		}
		// The timer starts only when none is pending, so the block lasts refreshTimer seconds from
		// the click that started it. A click at 0s sends, a click at 1s is refused, and clicks
		// from 2s on send again.
		if (!IsInvoking ("CalculateTime")) {
			Invoke ("CalculateTime", refreshTimer);
		}
	}

	private void CalculateTime() {
		canChange = true;
	}
	/**
	 * 推荐好友回调
	 */
	private void RecommendFriendCallBack(SocketMessage sm) {
		// recommendList is replaced even when the reply fails, leaving it empty after the error
		// message.
		List<FriendItem> list = new List<FriendItem> ();
		SmSyncRecommendFriend l = SocketManager.GetInstance ().DeserializeProtoBuf<SmSyncRecommendFriend> (sm.data);
		if (l.bor) {
			for (int i = 0; i < l.friendData.Count; i++) {
				FriendItem item = new FriendItem (l.friendData [i]);
				list.Add (item);
			}
		
		} else {
			FeedBackPanel.instance.ShowPanel (l.info, 1f);
		}
		recommendList = list;
		// Only manual requests redraw; the scroll is reset here because UpdateReCommend bypasses
		// UpdatePanel.
		if (needrefresh) {
			UpdateReCommend (list);
			friendSV.GetComponent<UIScrollView> ().ResetPosition ();
		}
	}

	private void UpdateReCommend(List<FriendItem> _items) {
		string txt = string.Empty;
		UpdateFriendList (ResolveList (_items), 2, txt);
	}
	/**
	 * 一键加好友
	 */
	private void BtnRecommendRight(GameObject go) {
		// Null covers a panel whose recommendation reply has not arrived since it was enabled.
		if (recommendList == null || recommendList.Count <= 0) {
			FeedBackPanel.instance.ShowPanel ("无申请好友", 1f);
			return;
		}
		CmApplyAddFriend cmf = new CmApplyAddFriend ();
		// Every recommended role id goes into one request, whether or not it is already marked
		// iscommend.
		for (int i = 0; i < recommendList.Count; i++) {
			cmf.toRoleId.Add(recommendList[i].roleId);
		}
		SocketManager.GetInstance ().SendMessage (8501, 2, cmf, 8502);
	}
	/**
	 * 添加好友回调
	 */
	private void AddFriendCallBack(SocketMessage sm) {
		
		SmApplyAddFriend s = SocketManager.GetInstance ().DeserializeProtoBuf<SmApplyAddFriend> (sm.data);
		if (s.bor) {
			// Marks each accepted id in recommendList, then redraws the recommendation rows so
			// those cells show the new state.
			for (int i = 0; i < s.toRoleId.Count; i++) {
				UpdateRecommendList (s.toRoleId [i]);
			}
			UpdateReCommend (this.recommendList);
			FeedBackPanel.instance.ShowPanel ("申请成功", 1f);
		} else {
			FeedBackPanel.instance.ShowPanel (s.info, 1f);
		}

	}

	public void UpdateRecommendList(string roleId) {
		// Only the first matching entry is marked.
		for (int i = 0; i < recommendList.Count; i++) {
			if (recommendList [i].roleId == roleId) {
				recommendList [i].iscommend = true;
				break;
			}
		}
	}

	public void DeleteList(string roleId) {
		// The loop stops right after Remove, since removal shifts the later indexes.
		for (int i = 0; i < recommendList.Count; i++) {
			if (recommendList [i].roleId == roleId) {
				recommendList.Remove (recommendList [i]);
				break;
			}
		}
	}
	/**
	 * 一键拒绝好友申请
	 */
	private void BtnAskForleft(GameObject go) {
		// "-1" as toRoleId asks to reject all pending applications, and the same value is stored
		// for the callback.
		notAgreeId = "-1";
		CmApplyNoAgreeAdd ca = new CmApplyNoAgreeAdd ();
		ca.toRoleId = "-1";
		SocketManager.GetInstance ().SendMessage (8505, 2, ca, 8506);
	}
	/**
	 * 单独拒绝好友添加
	 */
	private void NoAgreeOne(object _item) {
		FriendItem f = (FriendItem)_item;
		// Triggered by the "FriendNoAgreeOne" event, whose argument must be a FriendItem.
		notAgreeId = f.roleId;
		CmApplyNoAgreeAdd ca = new CmApplyNoAgreeAdd ();
		ca.toRoleId = f.roleId;
		SocketManager.GetInstance ().SendMessage (8505, 2, ca, 8506);
	}
	/**
	 * 拒绝好友添加回调
	 */
	private void DotAgreeAddCallBack(SocketMessage sm) {
		SmApplyNoAgreeAdd s = SocketManager.GetInstance ().DeserializeProtoBuf<SmApplyNoAgreeAdd> (sm.data);
		if (s.bor) {
			List<string> ids = new List<string> ();
			// The removed id comes from notAgreeId, set by the most recent rejection request.
			ids.Add (notAgreeId);
			GlobalDataManager.friendDatas.UpdateFriendApplyItems (ids);
		} else {
			FeedBackPanel.instance.ShowPanel (s.info, 1f);
		}
	}
	/**
	 * 处理申请
	 */
	private void BtnAskForRight(GameObject go) {
		// "-1" asks to accept every pending application.
		agreeId = "-1";
		CmApplyAgreeAdd ca = new CmApplyAgreeAdd ();
		ca.toRoleId = "-1";
		SocketManager.GetInstance ().SendMessage (8503, 2, ca, 8504);
	}
	/**
	 * 处理申请
	 */
	private void AskForAgreeOne(object _item) {
		// Triggered by the "FriendAgreeOne" event with a FriendItem argument.
		FriendItem f = (FriendItem)_item;
		agreeId = f.roleId;
		CmApplyAgreeAdd ca = new CmApplyAgreeAdd ();
		ca.toRoleId = f.roleId;
		SocketManager.GetInstance ().SendMessage (8503, 2, ca, 8504);
	}
	/**
	 * 处理申请回调
	 */
	private void AgreeAddCallBack(SocketMessage sm) {
		SmApplyAgreeAdd s = SocketManager.GetInstance ().DeserializeProtoBuf<SmApplyAgreeAdd> (sm.data);
		if (s.bor) {
			// Unlike rejection, the accepted ids come from the reply itself.
			GlobalDataManager.friendDatas.UpdateFriendApplyItems (s.toRoleId);
		} else {
			FeedBackPanel.instance.ShowPanel (s.info, 1f);
		}
	}

	private void TouchTags(GameObject go) {
		// The search area under Recommend is visible only on the recommendation tab.
		if (go == this.tags [1].go) {
			recommend.gameObject.SetActive (true);
		} else {
			recommend.gameObject.SetActive (false);
		}
		for (int i = 0; i < this.tags.Count; i++) {
			// The matching tag becomes selected and shows its highlight and bottom button group;
			// the others hide theirs. A click that matches no tag keeps the old selection.
			if (go == this.tags [i].go) {
				this.selTagGo = this.tags [i].go;
				this.tags [i].hightLight.SetActive (true);
				this.tags [i].extarGo.SetActive (true);
			} else {
				this.tags [i].hightLight.SetActive (false);
				this.tags [i].extarGo.SetActive (false);
			}
		}
		UpdatePanel (selTagGo);
	}

	private void GetTags() {
		this.tags = new List<TagSelf> ();

		// Each TagSelf pairs a tab button with its highlight and the bottom button group shown for
		// that tab.
		TagSelf ts1 = new TagSelf ();
		ts1.go = transform.FindChild ("Tag/btn_up").gameObject;
		ts1.hightLight = transform.FindChild ("Tag/btn_up/hightlight").gameObject;
		ts1.extarGo = transform.FindChild ("bottom/record").gameObject;
		this.tags.Add (ts1);

		TagSelf ts2 = new TagSelf ();
		ts2.go = transform.FindChild ("Tag/btn_middle").gameObject;
		ts2.hightLight = transform.FindChild ("Tag/btn_middle/hightlight").gameObject;
		ts2.extarGo = transform.FindChild ("bottom/recommend").gameObject;
		this.tags.Add (ts2);

		TagSelf ts3 = new TagSelf ();
		ts3.go = transform.FindChild ("Tag/btn_down").gameObject;
		ts3.hightLight = transform.FindChild ("Tag/btn_down/hightlight").gameObject;
		ts3.extarGo = transform.FindChild ("bottom/askfor").gameObject;
		this.tags.Add (ts3);
	}

	private void ClosePanel(GameObject go) {
		this.hide ();
	}

	private List<List<FriendItem>> ResolveList (List<FriendItem> _items)
	{
		List<List<FriendItem>> list = new List<List<FriendItem>>();
		if (_items == null) {
			return list;
		}
		List<FriendItem> l = new List<FriendItem>();
		for (int i = 0; i < _items.Count; i++) {
			// Items go into rows of at most two, and the last row is added when the final item is
			// placed. For 3 items: [a], [a,b], then a full row is pushed and c starts a new row,
			// giving [[a,b],[c]]. An empty list gives no rows.
			if (l.Count == 2) {
				list.Add (l);
				l = new List<FriendItem>();
			}
			l.Add (_items [i]);
			if (i == _items.Count - 1) {
				list.Add (l);
				return list;
			}
		}
		return list;
	}
}
