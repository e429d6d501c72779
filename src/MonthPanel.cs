/*
 * Shows a monthly sign-in panel: one cell per configured day of the current month, laid out five
 * per row inside a scroll view, plus up to five reward boxes tied to cumulative sign-in
 * thresholds. On enable it subscribes to two server replies and the "UpdateSignData" event, then
 * builds everything from GlobalDataManager.monthSignData; on disable it unsubscribes and hides the
 * cells. Clicking a reached box shows its rewards and, on confirm, sends a claim request. The
 * reply marks that day as received and redraws only the boxes.
 */
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ActivityNoMessage;
public class MonthPanel : BasePanel {
	private int cellNum=5; // 每行数量
	private int cellPadding=10; //间距
	private int cellWidth=110;
	private int cellHeight=110;
	/// <summary>
	/// Pool of day cells kept across openings; InitPanel reuses existing entries before it creates
	/// new ones.
	/// </summary>
	private List<SignGrid> grids;
	/// <summary>
	/// Threshold day for each box, at the same index as in boxList; every InitBox call builds it
	/// again from scratch.
	/// </summary>
	private List<int> dayList;
	/// <summary>
	/// Day of the box whose claim is in flight. It is set when the request is sent and read by
	/// OnReceiveCallBack, which takes the day from here and not from the reply.
	/// </summary>
	private int chooseBoxDay;
	private UILabel txt_desc;
	private List<GameObject> boxList;
	private UIScrollView scrollView;
	private UILabel txt_result;
	private GameObject btn_close;
	protected override void InitComponent() {
		base.InitComponent();
		txt_desc=transform.FindChild("content/txt_desc").GetComponent<UILabel>();
		boxList=new List<GameObject>();
		boxList.Add(transform.FindChild("content/box1").gameObject);
		boxList.Add(transform.FindChild("content/box2").gameObject);
		boxList.Add(transform.FindChild("content/box3").gameObject);
		boxList.Add(transform.FindChild("content/box4").gameObject);
		boxList.Add(transform.FindChild("content/box5").gameObject);
		scrollView=transform.FindChild("content/left/Scroll View").GetComponent<UIScrollView>();
		txt_result=transform.FindChild("content/left/txt_result").GetComponent<UILabel>();
		btn_close=transform.FindChild("window1/Top/btn_close").gameObject;
	}
	protected override void OnPanelEnable() {
		base.OnPanelEnable();
		MessageCenter.GetInstance().addObsever(3512,2,OnSignCallBack);
		MessageCenter.GetInstance().addObsever(3518,2,OnReceiveCallBack);
		MessageCenter.GetInstance().AddEventListener("UpdateSignData",OnUpdateSignData);
		UIEventListener.Get(btn_close).onClick=OnClickClose;
		for (int i=0;i<boxList.Count;i++) {
			UIEventListener.Get(boxList[i]).onClick=OnClickBox;
		}
		// Builds the panel from the current sign data each time it is shown.
		InitPanel();
	}
	protected override void OnPanelDisable() {
		base.OnPanelDisable();
		MessageCenter.GetInstance().removeObserver(3512,2,OnSignCallBack);
		MessageCenter.GetInstance().removeObserver(3518,2,OnReceiveCallBack);
		MessageCenter.GetInstance().RemoveEventListener("UpdateSignData",OnUpdateSignData);
		// Cells are hidden rather than destroyed, so the next InitPanel can reactivate them.
		for (int i=0;i<grids.Count;i++) {
			grids[i].gameObject.SetActive(false);
		}
	}
	private void OnClickClose(GameObject go) {
		hide();
	}
	private void InitPanel() {
		if (grids==null) {
			grids=new List<SignGrid>();
		}
		InitBox();
		// The day count is the number of config rows for the month, so a month with 30 rows yields
		// cells numbered 1 to 30.
		for (int i = 0; i < MonthSignInfo.GetDayNum (GlobalDataManager.monthSignData.signRoleData.month); i++) {
			GameObject grid=null;
			SignGrid signGrid=null;
			if (i<grids.Count) {
				grids[i].gameObject.SetActive(true);
				signGrid=grids[i];
				signGrid.InitGrid(i+1);
			}else {
				grid=ResouceHelper.AddUIWidget(scrollView.gameObject,"SignGrid",typeof(SignGrid));
				// The column is i % cellNum, and the halves are integer, 55 and 5. Day index 7
				// therefore lands in column 2 at -width/2 + 55 + 220 + 5, which is -width/2 + 280.
				float posX = scrollView.GetComponent<UIPanel> ().width / 2f * -1+cellWidth/2+cellWidth*(i%cellNum)+cellPadding/2;
				int idx=i==0?0:(i/cellNum);
				// The row is i / cellNum, counted down from the top of the clip area. Index 7 is
				// in row 1, so posY = (height + clipOffset.y)/2 - (55 + 110 + 5), which is (height
				// + clipOffset.y)/2 - 170.
				float posY = (scrollView.GetComponent<UIPanel> ().height+scrollView.GetComponent<UIPanel> ().clipOffset.y) / 2f - (cellHeight/2+cellHeight*(idx)+cellPadding/2);
				grid.transform.localPosition=new Vector3(posX, posY);
				signGrid=grid.GetComponent<SignGrid>();
				signGrid.InitGrid(i+1);
				grids.Add(signGrid);
			}
			
		}
		txt_desc.text=StringUtil.readClientLanguage(1003);
		txt_result.text=StringUtil.replaceString(StringUtil.readClientLanguage(1004),GlobalDataManager.monthSignData.signRoleData.cumulativeDay);
	}
	private void InitBox() {
		List<string> boxList1 = MonthSignInfo.GetDayInfo(GlobalDataManager.monthSignData.signRoleData.month);
		dayList=new List<int>();
		// Boxes beyond the number of configured thresholds keep their previous look and get no
		// entry in dayList.
		for (int i = 0; i < boxList.Count; i++) {
			if(i<boxList1.Count){
				MineUtil.SetValue(boxList[i].transform, StringUtil.replaceString(StringUtil.readClientLanguage(1005),boxList1[i]));
				int day=int.Parse(boxList1[i]);
				dayList.Add(day);
				// A received box gets the other sprite and loses its collider, so it can't be
				// clicked again. A box not yet received stays clickable and gets a marker once
				// cumulativeDay reaches its threshold, for example threshold 10 with 12 days
				// signed.
				if (GlobalDataManager.monthSignData.IsReceiveBox(day)) {
					boxList[i].GetComponent<UISprite>().spriteName="baoxiangk_d";
					boxList[i].GetComponent<BoxCollider>().enabled=false;
					ResouceHelper.RemovePoint(boxList[i].gameObject);
				}else {
					boxList[i].GetComponent<UISprite>().spriteName="baoxiang_d";
					boxList[i].GetComponent<BoxCollider>().enabled=true;
					if (GlobalDataManager.monthSignData.signRoleData.cumulativeDay>=day) {
						ResouceHelper.AddPoint(boxList[i].gameObject,new Vector2(30,35));
					}
				}
			}
		}
	}
	private void OnSignCallBack(SocketMessage sm) {
		SmSignMonth msg=SocketManager.GetInstance().DeserializeProtoBuf<SmSignMonth>(sm.data);

		if (msg.isOk) {
			RewardPanel.instance.showReward(msg.smDropInfo,null,null,null);
		}else {
			FeedBackPanel.instance.ShowPanel(msg.info,1);
		}
	}
	private void OnClickBox(GameObject go) {
		string value=go.transform.FindChild("txt_value").GetComponent<UILabel>().text;
		int day=0;
		// Matches the clicked object to its index; a box with no configured threshold ignores the
		// click.
		for (int i = 0; i < boxList.Count; i++) {
			if(boxList[i].gameObject==go){
				if(i>=dayList.Count) return;
				day=dayList[i];
			}
		}
		List<CDropInfo> info=MonthSignInfo.GetDropInfoByCumulative(GlobalDataManager.monthSignData.signRoleData.month,day);
		// For a reached threshold, the confirm sends the claim as request 3517, and
		// OnReceiveCallBack handles reply 3518. For a threshold not yet reached, the confirm only
		// shows a message built with the threshold day.
		if (day<=GlobalDataManager.monthSignData.signRoleData.cumulativeDay) {
			RewardPanel.instance.showRewardDesc(info,StringUtil.readClientLanguage(1007),StringUtil.readClientLanguage(1006),true,()=>{
				CmReceiveSignReward msg=new CmReceiveSignReward();
				msg.numberDay=day;
				chooseBoxDay=day;
				SocketManager.GetInstance().SendMessage(3517,2,msg,3518);
				RewardPanel.instance.hide();
			});
		}else {
			RewardPanel.instance.showRewardDesc(info,StringUtil.readClientLanguage(1007),StringUtil.readClientLanguage(1006),false,()=>{
				FeedBackPanel.instance.ShowPanel(StringUtil.replaceString(StringUtil.readClientLanguage(1008),day),1);
			});
		}
		
	}
	private void OnReceiveCallBack(SocketMessage sm) {
		SmReceiveSignReward msg=SocketManager.GetInstance().DeserializeProtoBuf<SmReceiveSignReward>(sm.data);

		if (msg.isOk) {
			RewardPanel.instance.showReward(msg.smDropInfo,null,null,null);

			// Records the claim locally before redrawing, so InitBox sees the box as received
			// without waiting for a full data refresh.
			GlobalDataManager.monthSignData.UpdateReceiveData(chooseBoxDay);
			InitBox();
		}else {
			FeedBackPanel.instance.ShowPanel(msg.info,1);
		}
	}
	private void OnUpdateSignData(object obj) {
		InitPanel();
	}
}
