/*
 * Holds the player's monthly sign-in state and the list of claimed cumulative-reward days. A full
 * message replaces these wholesale, while a notify message patches single fields. Both UpdateData
 * overloads post "UpdateSignData" so listeners can redraw; InitData does not.
 */
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ActivityNoMessage;

public class MonthSignData {
	public SignRoleData signRoleData;
	public List<int> receiveData;
	public MonthSignData() {}
	// 第一次登录的时候
	public void InitData(SmMsgSignMonth data) {
		signRoleData=data.signRoleData;
		receiveData=data.dayId;
	}
	// 签到成功时
	public void UpdateData(SmMsgSignMonth data) {
		signRoleData=data.signRoleData;
		receiveData=data.dayId;
		MessageCenter.GetInstance().PostEvent("UpdateSignData",null);
	}
	
	public void UpdateData(SmMsgSignMonthNotify data) {
		// Each entry in type names one field to copy from the message; values other than 1 to 4
		// are skipped.
		for (int i = 0; i < data.type.Count; i++) {
			switch (data.type[i]) {
				case 1:
					signRoleData.month=data.signRoleData.month;
					break;
				case 2:
					signRoleData.cumulativeDay=data.signRoleData.cumulativeDay;
					break;
				case 3:
					signRoleData.retroactive=data.signRoleData.retroactive;
					break;
				case 4:
					signRoleData.signData.Clear();
					for (int j = 0; j < data.signRoleData.signData.Count; j++) {
						signRoleData.signData.Add(data.signRoleData.signData[j]);
					}
					break;
			}
		}
		MessageCenter.GetInstance().PostEvent("UpdateSignData",null);
		// {1.月份 2.累计签到天数 3.已补签次数 4.补签}
	}
	/// <summary>
	/// A null list counts as nothing received.
	/// </summary>
	public bool IsReceiveBox(int day) {
		if (receiveData==null) {
			return false;
		}
		for (int i = 0; i < receiveData.Count; i++) {
			if(receiveData[i]==day){
				return true;
			}
		}
		return false;
	}
	public void UpdateReceiveData(int day) {
		// Keeps the list free of duplicates; receiveData must have been set by InitData or
		// UpdateData first.
		if(receiveData.Contains(day)){
			return;
		}
		receiveData.Add(day);
	}
	/// <summary>
	/// Returns true when any sign entry has type 3, or when any configured threshold day has been
	/// reached but not claimed, such as threshold 7 with cumulativeDay 9.
	/// </summary>
	public bool IsShowRed() {
		for (int i = 0; i < signRoleData.signData.Count; i++) {
			if(signRoleData.signData[i].type==3){
				return true;
			}
		}
		List<string> boxList1 = MonthSignInfo.GetDayInfo(GlobalDataManager.monthSignData.signRoleData.month);
		for (int i = 0; i < boxList1.Count; i++) {
			int day=int.Parse(boxList1[i]);
			if (!IsReceiveBox(day)&&day<=signRoleData.cumulativeDay) {
				return true;
			}
		}
		return false;
	}
}
