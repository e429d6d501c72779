/*
 * Subscribes to server message ids on the shared MessageCenter while the component is enabled, and
 * turns each incoming SocketMessage into a change in the GlobalDataManager stores. Almost every
 * handler deserializes the payload bytes into a protobuf type through SocketManager and passes the
 * message, or one field of it, to a single store. Two handlers drive UI instead: a forced-logout
 * tip and an online-reward tip. The login message fills nearly every store in one pass, and later
 * messages update one store each. OnEnable and OnDisable pass the same id, state and handler to
 * MessageCenter, so ids must be added or removed on both sides together.
 */
using UnityEngine;


/// <summary>
/// The enable and disable cycle of this component sets the window in which these handlers are
/// registered. Data for these ids reaches the stores through this class only while it is enabled.
/// </summary>
public class UIMessageCenter : MonoBehaviour
{
	/// <summary>
	/// Id of the forced-logout message. It is the only id registered with MessageState.Put rather
	/// than Receipt. The constant is used in both OnEnable and OnDisable so the two calls stay
	/// matched.
	/// </summary>
	public const short SM_COERCE_PLAYER_LOGOUT = 4;
	public static bool receviceSeverData = false;
		

	/// <summary>
	/// Registers one handler per id. Every call here has a removeObserver call in OnDisable with
	/// the same id, state and method. Keep the two lists in step when adding or dropping an id.
	/// </summary>
	public void OnEnable()
	{
		// Registered with the Put state, unlike all the Receipt handlers below.
		MessageCenter.GetInstance().addObsever(SM_COERCE_PLAYER_LOGOUT,MessageState.Put,forceLogout);
		MessageCenter.GetInstance().addObsever(1,MessageState.Receipt,roleInfoGame);
		MessageCenter.GetInstance().addObsever(2,MessageState.Receipt,roleInfoUpdate);
		MessageCenter.GetInstance().addObsever(1502,MessageState.Receipt,ChatInfo);
		MessageCenter.GetInstance().addObsever(1007,MessageState.Receipt,RoleSkillSp);
		MessageCenter.GetInstance().addObsever(5001,MessageState.Receipt,PetUpdateData);
		MessageCenter.GetInstance().addObsever(5012,MessageState.Receipt,PetAddData);
		MessageCenter.GetInstance().addObsever(6007,MessageState.Receipt,ChapterUpdateData);
		MessageCenter.GetInstance().addObsever(8000,MessageState.Receipt,UpdateItem);
		MessageCenter.GetInstance().addObsever(9100,MessageState.Receipt,UpdateMail);
		MessageCenter.GetInstance().addObsever(3000,MessageState.Receipt,UpdateActivity);
		MessageCenter.GetInstance().addObsever(3002,MessageState.Receipt,AddActivity);
		MessageCenter.GetInstance().addObsever(3001,MessageState.Receipt,RemoveActivity);
		MessageCenter.GetInstance().addObsever(9510,MessageState.Receipt,updateTask);
		MessageCenter.GetInstance().addObsever(9511,MessageState.Receipt,updateActiveNum);
		MessageCenter.GetInstance().addObsever(9512,MessageState.Receipt,DailyTaskReset);
		MessageCenter.GetInstance().addObsever(3503,MessageState.Receipt,UpdateSummonData);
		MessageCenter.GetInstance().addObsever(7515,MessageState.Receipt,UpdateMakeEquip);
		MessageCenter.GetInstance().addObsever(6008,MessageState.Receipt,UpdateOffLineData);
		MessageCenter.GetInstance().addObsever(10005,MessageState.Receipt,UpdateBlaceMarket);
		MessageCenter.GetInstance().addObsever(8525,MessageState.Receipt,UpdateFriendData);
		MessageCenter.GetInstance().addObsever(8524,MessageState.Receipt,UpdateFriendGiftData);
		MessageCenter.GetInstance().addObsever(8521,MessageState.Receipt,UpdateFriendDeleteData);
		MessageCenter.GetInstance().addObsever(8520,MessageState.Receipt,UpdateFriendAddData);
		MessageCenter.GetInstance().addObsever(8522,MessageState.Receipt,UpdateFriendApplyData);
		MessageCenter.GetInstance().addObsever(8526,MessageState.Receipt,UpdateFlowerCount);
		MessageCenter.GetInstance().addObsever(11400,MessageState.Receipt,UpdateStoreData);
		MessageCenter.GetInstance().addObsever(11505,MessageState.Receipt,UpdateCompetitiveData);
		MessageCenter.GetInstance().addObsever(3519,MessageState.Receipt,UpdateSignData);
		MessageCenter.GetInstance().addObsever(3516,MessageState.Receipt,InitSignData);
		MessageCenter.GetInstance().addObsever(3534,MessageState.Receipt,UpdateWeekData);
		MessageCenter.GetInstance().addObsever(8523,MessageState.Receipt,DeleteFriendApplyData);
		MessageCenter.GetInstance().addObsever(12,MessageState.Receipt,SmPlayerStatDataUpdate);
		MessageCenter.GetInstance().addObsever(3544,MessageState.Receipt,UpdateTowerData);
	}
	/// <summary>
	/// Unregisters everything OnEnable registered. It also unregisters the online-reward listener
	/// that only addOnlineTipsListener adds, so that listener stops with the component as well.
	/// </summary>
	public void OnDisable(){
		MessageCenter.GetInstance().removeObserver(SM_COERCE_PLAYER_LOGOUT,MessageState.Put,forceLogout);
		MessageCenter.GetInstance().removeObserver(1,MessageState.Receipt,roleInfoGame);
		MessageCenter.GetInstance().removeObserver(2,MessageState.Receipt,roleInfoUpdate);
		MessageCenter.GetInstance().removeObserver(1502,MessageState.Receipt,ChatInfo);
		MessageCenter.GetInstance().removeObserver(1007,MessageState.Receipt,RoleSkillSp);
		MessageCenter.GetInstance().removeObserver(5001,MessageState.Receipt,PetUpdateData);
		MessageCenter.GetInstance().removeObserver(5012,MessageState.Receipt,PetAddData);
		MessageCenter.GetInstance().removeObserver(6007,MessageState.Receipt,ChapterUpdateData);
		MessageCenter.GetInstance().removeObserver(8000,MessageState.Receipt,UpdateItem);
		MessageCenter.GetInstance().removeObserver(9100,MessageState.Receipt,UpdateMail);
		MessageCenter.GetInstance().removeObserver(3000,MessageState.Receipt,UpdateActivity);
		MessageCenter.GetInstance().removeObserver(3002,MessageState.Receipt,AddActivity);
		MessageCenter.GetInstance().removeObserver(3001,MessageState.Receipt,RemoveActivity);
		MessageCenter.GetInstance().removeObserver(9510,MessageState.Receipt,updateTask);
		MessageCenter.GetInstance().removeObserver(9511,MessageState.Receipt,updateActiveNum);
		MessageCenter.GetInstance().removeObserver(9512,MessageState.Receipt,DailyTaskReset);
		MessageCenter.GetInstance().removeObserver(3503,MessageState.Receipt,UpdateSummonData);
		MessageCenter.GetInstance().removeObserver(7515,MessageState.Receipt,UpdateMakeEquip);
		MessageCenter.GetInstance().removeObserver(6008,MessageState.Receipt,UpdateOffLineData);
		MessageCenter.GetInstance().removeObserver(10005,MessageState.Receipt,UpdateBlaceMarket);
		MessageCenter.GetInstance().removeObserver(11400,MessageState.Receipt,UpdateStoreData);
		MessageCenter.GetInstance().removeObserver(11505,MessageState.Receipt,UpdateCompetitiveData);
		MessageCenter.GetInstance().removeObserver(3519,MessageState.Receipt,UpdateSignData);
		MessageCenter.GetInstance().removeObserver(3516,MessageState.Receipt,InitSignData);
		MessageCenter.GetInstance().removeObserver(3534,MessageState.Receipt,UpdateWeekData);

		MessageCenter.GetInstance().removeObserver(8525,MessageState.Receipt,UpdateFriendData);
		MessageCenter.GetInstance().removeObserver(8524,MessageState.Receipt,UpdateFriendGiftData);
		MessageCenter.GetInstance().removeObserver(8521,MessageState.Receipt,UpdateFriendDeleteData);
		MessageCenter.GetInstance().removeObserver(8520,MessageState.Receipt,UpdateFriendAddData);
		MessageCenter.GetInstance().removeObserver(8522,MessageState.Receipt,UpdateFriendApplyData);
		MessageCenter.GetInstance().removeObserver(8526,MessageState.Receipt,UpdateFlowerCount);
		MessageCenter.GetInstance().removeObserver(8523,MessageState.Receipt,DeleteFriendApplyData);
		// OnEnable never adds this id. It appears here because addOnlineTipsListener registers it
		// separately.
		MessageCenter.GetInstance().removeObserver(6011,MessageState.Receipt,notifyOnlineReward);
		MessageCenter.GetInstance().removeObserver(12,MessageState.Receipt,SmPlayerStatDataUpdate);
		MessageCenter.GetInstance().removeObserver(3544,MessageState.Receipt,UpdateTowerData);
	}
	/// <summary>
	/// 添加在线奖励监听
	/// </summary>
	public void addOnlineTipsListener(){
		// Kept out of OnEnable, so online-reward notices are handled only after some caller
		// invokes this method. Until then, messages with this id get no handler here.
		MessageCenter.GetInstance().addObsever(6011,MessageState.Receipt,notifyOnlineReward);
	}
	/// <summary>
	/// 在线奖励
	/// </summary>
	private void notifyOnlineReward(SocketMessage sm){
		// The whole deserialized notice goes to OnlineTips.instance. That instance must already
		// exist when the message arrives.
		com.talneria.game.logic.messages.CheckpointMessage.SmNotifyOnlineReward msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.CheckpointMessage.SmNotifyOnlineReward>(sm.data);
		OnlineTips.instance.ShowPanel (msgData);
	}
	/// <summary>
	/// Froces the logout.
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void forceLogout(SocketMessage sm){
		// This payload is read with ByteBuffer rather than protobuf. Its first int is a key into
		// the server language text.
		ByteBuffer bytes = ByteBuffer.Allocate(sm.data);
		int key = bytes.ReadInt();
		// Shows the localized text from the key and hands logOutCallBack to TipsPanel as its
		// callback. The quit therefore happens from that callback, not directly in this handler.
		TipsPanel.instance.ShowPanel(StringUtil.readSeverLanguage(key),logOutCallBack);
	}
	private void logOutCallBack(){
		Debug.logger.Log("退出应用");
		// Application.Quit is ignored in the Unity editor, so the app closes here only in a built
		// player.
		Application.Quit();
	}





	/// <summary>
	/// Rs the information server.
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void roleInfoGame(SocketMessage sm){
		// The enter-game message carries every module's starting state in one payload. The steps
		// below fill each store from its own sub-message, mostly through InitData. Packs, team and
		// role skills use UpdateData instead.
		com.talneria.game.logic.messages.PlayerRoleMessage.SmPlayerRoleIntoGame msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.PlayerRoleMessage.SmPlayerRoleIntoGame>(sm.data);
		GlobalDataManager.roleData.InitData(msgData.msgDataPlayerRole);
		GlobalDataManager.roleSkillData.UpdateData(msgData.playerRoleSkillSetData);
		// Pets and the team come from the same allPetAttribute sub-message. Attributes go to
		// petData and the formation goes to teamData.
		GlobalDataManager.petData.InitData(msgData.allPetAttribute.petAttribute);
		GlobalDataManager.teamData.UpdateData(msgData.allPetAttribute.petFormAtion);
		GlobalDataManager.chapterData.InitData(msgData.msgDataCheckpoint);
		GlobalDataManager.packData.UpdateData (msgData.itemModuleData);
		GlobalDataManager.mailData.InitData (msgData.mailModuleInfo);
		GlobalDataManager.activityData.InitData (msgData.inItActivityData);
		GlobalDataManager.taskData.initTask (msgData.missionModuleData);
		// Summon, week sign, month sign and tower data are all read from the inItActivityNoData
		// sub-message.
		GlobalDataManager.summonData.initData (msgData.inItActivityNoData.summonPush);
		GlobalDataManager.blackMarketDate.InitData (msgData.blackMarketMsg);
		GlobalDataManager.storeData.InitData (msgData.smShopInfo);
		GlobalDataManager.weekSignData.InitData (msgData.inItActivityNoData.smMsgSignWeek);
		GlobalDataManager.monthSignData.InitData (msgData.inItActivityNoData.smMsgSignMonth);
		GlobalDataManager.towerData.InitData(msgData.inItActivityNoData.msgFengmotaData);
		// Posted after the stores above are filled but before friend and competitive data are set.
		// Moving this line changes which stores are already populated when the event is posted.
		MessageCenter.GetInstance ().PostEvent ("noticeInGameEvent", null);
		GlobalDataManager.friendDatas.IninData(msgData.friendIntoGameDataNotfiy);
		GlobalDataManager.competitiveData.UpdateMsgCompetitiveData(msgData.msgCompetitiveData);
		// The Android calls run last, after every store in this handler has been filled.
		AndroidManager.doSetRoleData();
		AndroidManager.doSetData("enterServer");
	}

	/// <summary>
	/// Partial role update. msgData.type is passed along with the role data, so RoleData decides
	/// which parts to apply.
	/// </summary>
	public void roleInfoUpdate(SocketMessage sm){
		RoleData role = GlobalDataManager.roleData;
		com.talneria.game.logic.messages.PlayerRoleMessage.SmPlayerRoleAbUpdate msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.PlayerRoleMessage.SmPlayerRoleAbUpdate>(sm.data);
		role.UpdateData(msgData.type,msgData.msgDataPlayerRole);
	}
	/// <summary>
	/// Chats the info.
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void ChatInfo(SocketMessage sm){
		// The local named role holds the chat store. The whole chat message is handed to it.
		ChatData role = GlobalDataManager.chatData;
		com.talneria.game.logic.messages.ChatMessage.SmSendChat msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ChatMessage.SmSendChat>(sm.data);
		role.UpdateData (msgData);
	}
	/// <summary>
	/// Roles the skill sp.
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void RoleSkillSp(SocketMessage sm){
		com.talneria.game.logic.messages.SkillMessage.SmSkillSpNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.SkillMessage.SmSkillSpNotify>(sm.data);
		RoleSkillData role = GlobalDataManager.roleSkillData;
		// Skill-point notices go to the same roleSkillData store that login fills through
		// UpdateData.
		role.UpdateRoleSp(msgData);
	}
	/// <summary>
	/// Pets the update data.
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void PetUpdateData(SocketMessage sm){
		com.talneria.game.logic.messages.PetMessage.SmPetAttributeUpdate pet = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.PetMessage.SmPetAttributeUpdate>(sm.data);
		// The attribute update message goes to petData as a whole.
		GlobalDataManager.petData.UpdateData(pet);
	}

	public void PetAddData(SocketMessage sm){
		com.talneria.game.logic.messages.PetMessage.SmPetAdd pet = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.PetMessage.SmPetAdd>(sm.data);
		// Only the petAttribute field is passed, to AddNewPet. The rest of the message is not read
		// here.
		GlobalDataManager.petData.AddNewPet(pet.petAttribute);
	}

	public void ChapterUpdateData(SocketMessage sm){
		com.talneria.game.logic.messages.CheckpointMessage.SmCheckpointAbUpdate msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.CheckpointMessage.SmCheckpointAbUpdate>(sm.data);
		// Checkpoint changes go through UpdateData on the chapter store that login filled with
		// InitData.
		GlobalDataManager.chapterData.UpdateData (msgData);
	}
	/// <summary>
	/// 更新物品
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void UpdateItem(SocketMessage sm){
		com.talneria.game.logic.messages.ItemMessage.SmItemStateUpdate msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ItemMessage.SmItemStateUpdate>(sm.data);
		// Item state changes go to packData through SmUpdateItem.
		GlobalDataManager.packData.SmUpdateItem (msgData);
	}
	/// <summary>
	/// 更新邮件
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void UpdateMail(SocketMessage sm){
		com.talneria.game.logic.messages.EmailMessage.SmEmilUpdateNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.EmailMessage.SmEmilUpdateNotify>(sm.data);
		// Mail notices update the mail store that login filled from mailModuleInfo.
		GlobalDataManager.mailData.UpDateData(msgData);
	}
	/// <summary>
	/// 更新活动
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void UpdateActivity(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityMessage.UpdateActivityData msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityMessage.UpdateActivityData>(sm.data);
		// Activity messages use three ids and three packData-style entry points: update here, add
		// below, and remove after that. All three target activityData.
		GlobalDataManager.activityData.updateData (msgData);
	}
	/// <summary>
	/// 添加活动
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void AddActivity(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityMessage.ActivityShowAddData msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityMessage.ActivityShowAddData>(sm.data);
		// Adds activities shown to the player through updateAdd.
		GlobalDataManager.activityData.updateAdd (msgData);
	}
	/// <summary>
	/// 移除活动
	/// </summary>
	/// <param name="sm">Sm.</param>
	public void RemoveActivity(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityMessage.ActivityShowDeleteData msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityMessage.ActivityShowDeleteData>(sm.data);
		// Removes activities through updateRemove.
		GlobalDataManager.activityData.updateRemove (msgData);
	}

	public void updateTask(SocketMessage sm){
		com.talneria.game.logic.messages.MissionMessage.SmMissionInfoChange msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.MissionMessage.SmMissionInfoChange>(sm.data);
		// Task progress change, applied through taskData.updateTask.
		GlobalDataManager.taskData.updateTask (msgData);
	}

	public void updateActiveNum(SocketMessage sm){
		com.talneria.game.logic.messages.MissionMessage.SmActiveNumChange msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.MissionMessage.SmActiveNumChange>(sm.data);
		// Change to the active count, kept in the same taskData store.
		GlobalDataManager.taskData.updateActiveNum (msgData);
	}

	public void DailyTaskReset(SocketMessage sm){
		com.talneria.game.logic.messages.MissionMessage.SmEverydayMissionReset msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.MissionMessage.SmEverydayMissionReset>(sm.data);
		// Daily reset message, also handled by taskData.
		GlobalDataManager.taskData.dailyTaskReset (msgData);
	}

	public void UpdateSummonData(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityNoMessage.SummonPush msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityNoMessage.SummonPush>(sm.data);
		// Summon push updates the store that login seeded from inItActivityNoData.summonPush.
		GlobalDataManager.summonData.updateData (msgData);
	}


	public void UpdateMakeEquip(SocketMessage sm){
		com.talneria.game.logic.messages.ItemMessage.SmMakeShowdataNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ItemMessage.SmMakeShowdataNotify>(sm.data);
		// Make-equip display data goes to packData, the same store that holds items, through a
		// separate method.
		GlobalDataManager.packData.SmUpdateMakeShowData (msgData);
	}


	public void UpdateOffLineData(SocketMessage sm){
		com.talneria.game.logic.messages.CheckpointMessage.SmOfflineRewardNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.CheckpointMessage.SmOfflineRewardNotify>(sm.data);
		// The offline-reward notice goes through InitData on offData. No other handler shown here
		// fills that store.
		GlobalDataManager.offData.InitData (msgData);
	}

	public void UpdateBlaceMarket(SocketMessage sm){
		com.talneria.game.logic.messages.BlackMarketMessage.SmSysRefurbishNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.BlackMarketMessage.SmSysRefurbishNotify>(sm.data);
		// Only the blackMarketMsg field is passed, to UpdateDate. Login passes a field of the same
		// name to InitData.
		GlobalDataManager.blackMarketDate.UpdateDate (msgData.blackMarketMsg);
	}

	public void UpdateFriendData(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmFrientInfoChangeNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmFrientInfoChangeNotify>(sm.data);
		// Friend notices arrive on several ids, handled here and in the next five handlers plus
		// DeleteFriendApplyData. Each one maps to its own friendDatas method.
		GlobalDataManager.friendDatas.UpdateFriendData (msgData);
	}

	public void UpdateFriendGiftData(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmGiveGiftNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmGiveGiftNotify>(sm.data);
		// Gift notice for friends.
		GlobalDataManager.friendDatas.UpdateFriendGiftData (msgData);
	}

	public void UpdateFriendDeleteData(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmRemoveFriendNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmRemoveFriendNotify>(sm.data);
		// Friend removal notice.
		GlobalDataManager.friendDatas.UpdateFriendDeleteData (msgData);
	}

	public void UpdateFriendAddData(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmAddFriendNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmAddFriendNotify>(sm.data);
		// New friend notice.
		GlobalDataManager.friendDatas.UpdateFriendAddData (msgData);
	}

	public void UpdateFriendApplyData(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmAddFriendApplyNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmAddFriendApplyNotify>(sm.data);
		// Incoming friend application.
		GlobalDataManager.friendDatas.UpdateFriendApplyData (msgData);
	}

	public void UpdateFlowerCount(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmFlowerNotief msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmFlowerNotief>(sm.data);
		// Flower count notice, handled by friendDatas.UpdateFlowerCount.
		GlobalDataManager.friendDatas.UpdateFlowerCount (msgData);
	}

	public void UpdateStoreData(SocketMessage sm){
		com.talneria.game.logic.messages.ShopMessage.SmRechargePush msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ShopMessage.SmRechargePush>(sm.data);
		// Only purchaseNum from the recharge push is passed to the store.
		GlobalDataManager.storeData.UpdateRechargePush(msgData.purchaseNum);
	}

	public void UpdateCompetitiveData(SocketMessage sm){
		com.talneria.game.logic.messages.CompetitiveMessage.SmCompetitiveDataUpdate msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.CompetitiveMessage.SmCompetitiveDataUpdate>(sm.data);
		// Uses UpdateCompetitiveData with the whole message. Login instead calls
		// UpdateMsgCompetitiveData with its msgCompetitiveData field.
		GlobalDataManager.competitiveData.UpdateCompetitiveData(msgData);
	}

	public void UpdateSignData(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityNoMessage.SmMsgSignMonthNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityNoMessage.SmMsgSignMonthNotify>(sm.data);
		// Both month-sign messages reach monthSignData.UpdateData. This handler passes the notify
		// type, and InitSignData passes the full SmMsgSignMonth.
		GlobalDataManager.monthSignData.UpdateData(msgData);
	}

	public void UpdateWeekData(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityNoMessage.SmMsgSignWeekNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityNoMessage.SmMsgSignWeekNotify>(sm.data);
		// The week-sign notice updates the store that login filled from smMsgSignWeek.
		GlobalDataManager.weekSignData.UpdateData(msgData);
	}

	public void InitSignData(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityNoMessage.SmMsgSignMonth msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityNoMessage.SmMsgSignMonth>(sm.data);
		// Registered on its own id, yet it calls UpdateData rather than InitData, with the full
		// month-sign message.
		GlobalDataManager.monthSignData.UpdateData(msgData);
	}

	public void DeleteFriendApplyData(SocketMessage sm){
		com.talneria.game.logic.messages.FriendMessage.SmRemoveFriendApplyNotify msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.FriendMessage.SmRemoveFriendApplyNotify>(sm.data);
		// Removes a friend application. Its id is registered next to the other friend ids.
		GlobalDataManager.friendDatas.DeleteFriendApplyData (msgData);
	}
	public void SmPlayerStatDataUpdate(SocketMessage sm){
		com.talneria.game.logic.messages.PlayerRoleMessage.SmPlayerStatDataUpdate msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.PlayerRoleMessage.SmPlayerStatDataUpdate>(sm.data);
		// Player stat updates go to roleData through their own method, separate from
		// roleInfoUpdate.
		GlobalDataManager.roleData.SmPlayerStatDataUpdate(msgData);
	}
	public void UpdateTowerData(SocketMessage sm){
		com.talneria.game.logic.messages.ActivityNoMessage.SmMsgFengmotaDataUpdate msgData = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.ActivityNoMessage.SmMsgFengmotaDataUpdate>(sm.data);
		// Tower data updates the store that login filled from msgFengmotaData.
		GlobalDataManager.towerData.UpdateData(msgData);
	}
}
