/*
 * Holds the player's role state, filled from server role messages and kept current through partial
 * updates selected by numeric type codes, with MessageCenter events posted so other views can
 * refresh. It also builds combat attributes: a base from the occupation-and-level config row, plus
 * contributions read from each equip grid in GlobalDataManager.packData. Its remaining members are
 * lookups into the occupationTemplate config keyed by the current or a given occupation.
 * BaseAttribute wraps an EquipRandomAbMsg and exposes its stats as floats that are truncated when
 * written back.
 */
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages;
using ItemMessage = com.talneria.game.logic.messages.ItemMessage;
using PlayerRoleMessage = com.talneria.game.logic.messages.PlayerRoleMessage;
using System;

public class RoleData {
	public int maxLv = 100;
	/// <summary>
	/// id
	/// </summary>
	public string id;
	/// <summary>
	/// 名字
	/// </summary>
	public string roleName;
	/// <summary>
	/// exp
	/// </summary>
	public long exp;
	/// <summary>
	/// 等级
	/// </summary>
	public int lv;

	/// <summary>
	/// 铜币
	/// </summary>
	public long moneyGold;

	/// <summary>
	/// 钻石
	/// </summary>
	public long moneyJewel;

	/// <summary>
	/// 性别
	/// </summary>
	public int gender;

	/// <summary>
	/// 职业
	/// </summary>
	public int occupation;

	/// <summary>
	/// 新增英灵背包
	/// </summary>
	public bool newPetPackage;

	/// <summary>
	/// 有效时间
	/// </summary>
	public long newPetPackageCountdown;

	/// <summary>
	/// 保留字段
	/// </summary>
	public string newRoleData;

	public BaseAttribute AllEquipAb { get; set; }

	public BaseAttribute AllGemAb { get; set; }

	public BaseAttribute AllSqzyAb { get; set; }

	public BaseAttribute AllZfsjAb { get; set; }

	public PlayerRoleMessage.MsgPlayerStatData msgPlayerStatData;

	/// <summary>
	/// Time.realtimeSinceStartup at the moment newPetPackageCountdown was last set, so that
	/// countdown is measured from this moment.
	/// </summary>
	public float inTime = 0;
	
	public int curPos;

	public EquipItem curGrid = new EquipItem();

	public Item perItem = new Item();

	public List<Item> equipList;

	/// <summary>
	/// Accumulator that each GetRoleAttribute call replaces.
	/// </summary>
	private BaseAttribute lastAB;
	/// <summary>
	/// 赋值角色数据
	/// <summary>
	/// <param name="role"></param>
	public void InitData(PlayerRoleMessage.MsgDataPlayerRole role) {
		id = role.id;
		roleName = role.name;
		exp = role.exp;
		lv = role.lv;
		moneyGold = role.moneyGold;
		moneyJewel = role.moneyJewel;
		gender = role.gender;
		occupation = role.occupation;
		newPetPackage = role.newPetPackage;
		// Goes through UpdateInTime so the countdown and its start time are set together.
		UpdateInTime(role.newPetPackageCountdown);
		newRoleData = role.newRoleData;
		msgPlayerStatData = role.msgPlayerStatData;

		// Gender 0 on the global role data makes RoleCreatePanel the default panel; any other
		// value makes it MainPanel.
		if (GlobalDataManager.roleData.gender == 0) {
			UIManager.setDefault(PanelName.RoleCreatePanel, typeof(RoleCreatePanel));
		} else {
			UIManager.setDefault(PanelName.MainPanel, typeof(MainPanel));
        }
	}

	/// <summary>
	/// 赋值角色数据
	/// <summary>
	/// <param name="types"></param>
	/// <param name="role"></param>
	public void UpdateData(List<int> types, PlayerRoleMessage.MsgDataPlayerRole role) {
		// Only the fields named by codes in types are copied from role, and the rest keep their
		// values. Unknown codes are ignored, and a repeated code simply applies again. For
		// example, types [3, 5] copies exp and moneyGold and posts the gold red point.
		foreach (int type in types) {
			switch (type) {
				case 1:
					id = role.id;
					break;
				case 2:
					roleName = role.name;
					break;
				case 3:
					exp = role.exp;
					break;
				// A level change fans out to red points, the guide trigger, UpdateRoleLv and the
				// platform "levelup" hook, once for each time code 4 appears.
				case 4:
					lv = role.lv;
					FennovoRedPoint.PostRolePoint();
					FennovoRedPoint.PostCompetitivePoint();
					MessageCenter.GetInstance().PostEvent("triggerGuideEvent", null);
					MessageCenter.GetInstance().PostEvent("UpdateRoleLv", null);
					AndroidManager.doSetData("levelup");
					break;
				case 5:
					moneyGold = role.moneyGold;
					FennovoRedPoint.PostSsPoint();
					break;
				case 6:
					moneyJewel = role.moneyJewel;
					break;
				case 7:
					gender = role.gender;
					break;
				case 8:
					occupation = role.occupation;
					break;
				case 9:
					newPetPackage = role.newPetPackage;
					break;
				case 10:
					UpdateInTime(role.newPetPackageCountdown);
					break;
				case 11:
					newRoleData = role.newRoleData;
					break;
				default:
					break;
			}
		}
		// Posted once per call, even when types is empty.
		MessageCenter.GetInstance().PostEvent("UpdateRole", null);
	}

	/// <summary>
	/// 更新角色统计信息
	/// <summary>
	/// <param name="_data">SmPlayerStatDataUpdate</param>
	public void SmPlayerStatDataUpdate(PlayerRoleMessage.SmPlayerStatDataUpdate _data) {

		// Writes into msgPlayerStatData as set by InitData: codes 1 to 17 each copy one counter
		// from the incoming data, and other codes are ignored.
		for (int i = 0; i < _data.type.Count; i++) {
			switch(_data.type[i]) {
			case 1:  //战斗场次
				msgPlayerStatData.maxBattleNum = _data.msgPlayerStatData.maxBattleNum;
				break;
			case 2: //转职次数
				msgPlayerStatData.transferCount = _data.msgPlayerStatData.transferCount;
				break;
			case 3: //累计获得游戏币数
				msgPlayerStatData.cumulativeGold = _data.msgPlayerStatData.cumulativeGold;
				break;
			case 4: //累计获得钻石数
				msgPlayerStatData.cumulativeJewel = _data.msgPlayerStatData.cumulativeJewel;
				break;
			case 5:  //本月签到天数
				msgPlayerStatData.signMonthCount = _data.msgPlayerStatData.signMonthCount;
				break;
			case 6:  //扫荡次数
				msgPlayerStatData.sweepChapterCount = _data.msgPlayerStatData.sweepChapterCount;
				break;
			case 7:  //连续挑战的次数
				msgPlayerStatData.quickBattleCount = _data.msgPlayerStatData.quickBattleCount;
				break;
			case 8:  //刷新黑市商店次数
				msgPlayerStatData.refurbishBlackMarketCount = _data.msgPlayerStatData.refurbishBlackMarketCount;
				break;
			case 9:  //在黑市商店购买次数
				msgPlayerStatData.buyBlackMarketCount = _data.msgPlayerStatData.buyBlackMarketCount;
				break;
			case 10: //英灵背包抽数
				msgPlayerStatData.summonCount = _data.msgPlayerStatData.summonCount;
				break;
			case 11: //锻造次数
				msgPlayerStatData.makeEquipCount = _data.msgPlayerStatData.makeEquipCount;
				break;
			case 12: //熔炼次数
				msgPlayerStatData.smeltEquipCount = _data.msgPlayerStatData.smeltEquipCount;
				break;
			case 13: //竞技个数
				msgPlayerStatData.competitiveCount = _data.msgPlayerStatData.competitiveCount;
				break;
			case 14: //神器强化次数
				msgPlayerStatData.sqzyStrengthenCount = _data.msgPlayerStatData.sqzyStrengthenCount;
				break;
			case 15: //装备升阶次数
				msgPlayerStatData.zfsjUpRankCount = _data.msgPlayerStatData.zfsjUpRankCount;
				break;
			case 16: //神圣石祝福次数
				msgPlayerStatData.sjfsGemUseCount = _data.msgPlayerStatData.sjfsGemUseCount;
				break;
			case 17: //累计充值钻石数
				msgPlayerStatData.rmbCount = _data.msgPlayerStatData.rmbCount;
				break;
			default :
				break;			
			}
		}
		// Posted once after all codes are applied.
		MessageCenter.GetInstance().PostEvent("UpdateRoleStat", null);
	}

	/// <summary>
	/// 英灵背包
	/// <summary>
	/// <param name="remain"></param>
	public void UpdateInTime(long remain) {
		// The server sends the remaining amount, so the local receive time is stamped alongside
		// it.
		inTime = Time.realtimeSinceStartup;
		newPetPackageCountdown = remain;
	}

	/// <summary>
	/// 获取角色属性
	/// <summary>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute GetRoleAttribute() {		
		// Starts from the config base for the current occupation and lv, so it reflects whatever
		// those fields hold at the time of the call.
		lastAB = GetBaseAttribute(occupation);	
		List<EquipItem> equipItems = GlobalDataManager.packData.equipGrids;
		for (int i = 0; i < equipItems.Count; i++) {
			// Item, Sqzy and Zusj bonuses count only for worn grids.
			if (!equipItems[i].IsNoDress) {		
				lastAB = equipItems[i].item.GetMixAttribute(lastAB);	
				lastAB = equipItems[i].GetSqzyAb(lastAB);
				lastAB = equipItems[i].GetZusjAb(lastAB);
			}
			// The gem bonus is added for every grid, worn or not.
			lastAB = equipItems[i].GetGemAb(lastAB);
		}
		return lastAB;
	}

	/// <summary>
	/// 获取角色各职业的基础属性
	/// <summary>
	/// <param name="occupationId"></param>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute GetBaseAttribute(int occupationId) {
		BaseAttribute baseArtribute = new BaseAttribute();
		// Matches the row on both occupation template id and level.
		RowData rowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("occupationLvTemplate", new string[]{"职业模板ID", occupationId.ToString(), "等级", lv.ToString()});
		// With no matching row, every stat stays at the fresh message's value. Any cell that is
		// not an integer makes int.Parse throw.
		if (rowData != null) {
			baseArtribute.HP = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "生命值"));
			baseArtribute.MP = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "法力值"));
			baseArtribute.crit = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "暴击"));
			baseArtribute.antiknock = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "抗暴"));
			baseArtribute.physicalAttack = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "物理攻击"));
			baseArtribute.physicalDefense = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "物理防御"));
			baseArtribute.spellAttack = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "法术攻击"));
			baseArtribute.spellDefense = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "法术防御"));
			baseArtribute.hit = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "命中"));
			baseArtribute.dodge = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "闪避"));
			baseArtribute.speed = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, "速度"));
		}
		return baseArtribute;
	}

	/// <summary>
	/// 获取装备属性
	/// <summary>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute GetAllEquipAb() {		
		// Also stored in AllEquipAb, so that property holds the result of the last call.
		AllEquipAb = new BaseAttribute();	
		List<EquipItem> equipItems = GlobalDataManager.packData.equipGrids;
		for (int i = 0; i < equipItems.Count; i++) {	
			// Grids with nothing worn add nothing.
			if (equipItems[i].IsNoDress) {
				continue;
			}
			AllEquipAb = equipItems[i].item.GetMixAttribute(AllEquipAb);			
		}
		return AllEquipAb;
	}

	/// <summary>
	/// 获取装备宝石属性
	/// <summary>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute GetAllGemAb() {		
		AllGemAb = new BaseAttribute();	
		List<EquipItem> equipItems = GlobalDataManager.packData.equipGrids;
		for (int i = 0; i < equipItems.Count; i++) {
			// Unlike GetAllEquipAb, this sums over every grid and does not check IsNoDress.
			AllGemAb = equipItems[i].GetGemAb(AllGemAb);
		}
		return AllGemAb;
	}

	/// <summary>
	/// 获取神器强化属性
	/// <summary>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute GetAllSqzyAb() {		
		AllSqzyAb = new BaseAttribute();	
		List<EquipItem> equipItems = GlobalDataManager.packData.equipGrids;
		for (int i = 0; i < equipItems.Count; i++) {
			// Sums over every grid; GetRoleAttribute applies this bonus only to worn grids.
			AllSqzyAb = equipItems[i].GetSqzyAb(AllSqzyAb);
		}
		return AllSqzyAb;
	}

	/// <summary>
	/// 获取战废神甲强化属性
	/// <summary>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute GetZfsjAb() {		
		AllZfsjAb = new BaseAttribute();	
		List<EquipItem> equipItems = GlobalDataManager.packData.equipGrids;
		for (int i = 0; i < equipItems.Count; i++) {
			// Stores its total in AllZfsjAb, built through each grid's GetZusjAb.
			AllZfsjAb = equipItems[i].GetZusjAb(AllZfsjAb);
		}
		return AllZfsjAb;
	}

	/// <summary>
	/// 合并属性
	/// <summary>
	/// <param name="lastAB">BaseAttribute</param>
	/// <param name="msg">BaseAttribute</param>
	/// <returns>BaseAttribute</returns>
	public BaseAttribute MixAttribute(BaseAttribute lastAB, BaseAttribute msg) {
		// Adds each stat of msg into lastAB in place and returns that same object, so the caller's
		// instance changes; e.g. HP 100 plus 50 gives 150. The setters truncate to whole numbers.
		lastAB.HP = lastAB.HP + msg.HP;
		lastAB.MP = lastAB.MP + msg.MP;
		lastAB.crit = lastAB.crit + msg.crit;
		lastAB.antiknock = lastAB.antiknock + msg.antiknock;
		lastAB.physicalAttack = lastAB.physicalAttack + msg.physicalAttack;
		lastAB.physicalDefense = lastAB.physicalDefense + msg.physicalDefense;
		lastAB.spellAttack = lastAB.spellAttack + msg.spellAttack;
		lastAB.spellDefense = lastAB.spellDefense + msg.spellDefense;
		lastAB.hit = lastAB.hit + msg.hit;
		lastAB.dodge = lastAB.dodge + msg.dodge;
		lastAB.speed = lastAB.speed + msg.speed;
		return lastAB;
	}	

	/// <summary>
	/// 返回金币
	/// <summary>
	/// <returns>金币</returns>
	public string GetMoney() {
		// Amounts above 10000 are shown in units of 10000 by integer division, so 25678 gives
		// "2万". Exactly 10000 takes the other branch and shows "10000", which also fits the int
		// cast.
		if (moneyGold > 10000) {
			return (moneyGold / 10000).ToString(string.Empty) + "万";
		}
		else {
			return ((int)moneyGold).ToString();
		}
	}

	/// <summary>
	/// 返回钻石
	/// <summary>
	/// <returns>钻石</returns>
	public string GetJewel() {
		// Same rule as GetMoney, applied to moneyJewel.
		if (moneyJewel > 10000) {
			return (moneyJewel / 10000).ToString(string.Empty) + "万";
		}
		else {
			return ((int)moneyJewel).ToString();
		}
	}

	/// <summary>
	/// 转职任务Id
	/// <summary>
	/// <returns>任务Id</returns>
	public string TaskId {
		get {
			// Keyed by the role's current occupation.
			return ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "转职任务");
		}
	}
	
	/// <summary>
	/// 返回职业名称
	/// <summary>
	/// <param name="occupationId">职业Id</param>
	/// <returns>职业名称</returns>
	public string GetOccupationName(string occupationId) {
		return ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupationId.ToString(), "名称");
	}

	public string GetIconByConditions(int occupationId, int _gender) {
		// The icon cell holds comma-separated names: the first is used for gender 1 and the second
		// for any other gender. A cell with no comma makes the second index throw.
		string[] _icon = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupationId.ToString(), "图标").Split(',');
		if (_gender == 1) {
			return _icon[0].ToString();
		}
		else {
			return _icon[1].ToString();
		}
	}

	/// <summary>
	/// 返回职业图标
	/// <summary>
	/// <returns>职业图标</returns>
	public string GetIcon(int occupationId) {
		// Same split as GetIconByConditions, but the gender comes from this role rather than a
		// parameter.
		string[] _icon = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupationId.ToString(), "图标").Split(',');
		if (gender == 1) {
			return _icon[0].ToString();
		}
		else {
			return _icon[1].ToString();
		}
	}

	/// <summary>
	/// 返回职业图标
	/// <summary>
	/// <returns>职业图标</returns>
	public string Icon {
		get {
			// Uses the role's own occupation and gender.
			string[] _icon = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "图标").Split(',');
			if (gender == 1) {
				return _icon[0].ToString();
			}
			else {
				return _icon[1].ToString();
			}
		}
	}

	/// <summary>
	/// 返回方职业图标
	/// <summary>
	/// <returns>方职业图标</returns>
	public string GetCubeIcon(int occupationId) {
		// Reads the "图标方" column and picks its entry by the role's gender.
		string[] cubeIcon = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupationId.ToString(), "图标方").Split(',');
		if (gender == 1) {
			return cubeIcon[0].ToString();
		}
		else {
			return cubeIcon[1].ToString();
		}
	}

	/// <summary>
	/// 返回方职业图标
	/// <summary>
	/// <returns>方职业图标</returns>
	public string CubeIcon {
		get {			
			// Same as GetCubeIcon, but for the current occupation.
			string[] cubeIcon = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "图标方").Split(',');
			if (gender == 1) {
				return cubeIcon[0].ToString();
			}
			else {
				return cubeIcon[1].ToString();
			}
		}
	}

	/// <summary>
	/// 返回职业描述
	/// <summary>
	/// <param name="occupationId">职业Id</param>
	/// <returns>职业描述</returns>
	public string GetDesc(int occupationId) {
		return ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupationId.ToString(), "职业说明");
	}

	/// <summary>
	/// 返回职业模型Id
	/// <summary>
	/// <param name="sex">性别</param>
	/// <param name="occupationid">职业Id</param>
	/// <returns>模型Id</returns>
	public string GetModelId(int sex, int occupationid) {
		// The model cell is split the same way; sex 1 takes the first entry and any other value
		// takes the second.
		string[] str = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupationid.ToString(), "模型id").Split(',');
		if (sex == 1) {
			return str[0];
		}
		else {
			return str[1];
		}
	}

	/// <summary>
	/// 返回下次转职大类Id
	/// <summary>
	/// <returns>下次转职大类Id</returns>
	public string Advanced {
		get {
			// Returns the raw cell for the current occupation without parsing it.
			return ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "下一个职业");
		}
	}

	/// <summary>
	/// 角色职业名称
	/// <summary>
	/// <returns>角色职业名称</returns>
	public string OccupationName {
		get {
			return ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "名称");
		}	
	}

	/// <summary>
	/// 返回角色职业默认技能
	/// <summary>
	/// <returns>角色职业默认技能</returns>
	public int DefaultOccupation {
		get {
			// int.Parse throws when the cell is not an integer.
			return int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "职业默认技能"));
		}
	}

	/// <summary>
	/// 职业技能
	/// <summary>
	/// <returns>职业技能</returns>
	public string OccupationSkill {
		get {
			return ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "职业技能");
		}
	}

	/// <summary>
	/// 攻击类型
	/// <summary>
	/// <returns>攻击类型</returns>
	public int AttackType {
		get {
			// int.Parse throws when the cell is not an integer.
			return int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "攻击类型"));
		}
	}

	/// <summary>
	/// 职业类型
	/// <summary>
	/// <returns>职业类型</returns>
	public int OccupationType {
		get {
			// int.Parse throws when the cell is not an integer.
			return int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "职业类型"));
		}
	}
}

/// <summary>
/// Float view over an EquipRandomAbMsg, so attribute arithmetic and the message share one set of
/// fields.
/// </summary>
public class BaseAttribute {

	public ItemMessage.EquipRandomAbMsg msg;

	public BaseAttribute () {
		// Each default-constructed instance gets its own new message.
		msg = new ItemMessage.EquipRandomAbMsg();
	}

	public BaseAttribute (ItemMessage.EquipRandomAbMsg _msg) {
		msg = _msg;
	}

	/// <summary>
	/// 生命
	/// </summary>
	public float HP {
		get { return msg.hp; }
		// Stored as long, so the fractional part is dropped; e.g. 12.9 is stored as 12.
		set { msg.hp = (long)value; }
	}

	/// <summary>
	/// 法力
	/// </summary>
	public float MP {
		get { return msg.mp; }
		set { msg.mp = (long)value; }
	}

	/// <summary>
	/// 暴击率
	/// </summary>
	public float crit {
		get { return msg.crit; }
		// Stored as int, so the fractional part is dropped; the stats below follow the same rule.
		set { msg.crit = (int)value; }
	}

	/// <summary>
	/// 反暴击率
	/// </summary>
	public float antiknock {
		get { return msg.antiknock; }
		set { msg.antiknock = (int)value; }
	}

	/// <summary>
	/// 物攻
	/// </summary>
	public float physicalAttack {
		get { return msg.physicalAttack; }
		set { msg.physicalAttack = (int)value; }
	}

	/// <summary>
	/// 物防
	/// </summary>
	public float physicalDefense {
		get { return msg.physicalDefense; }
		set { msg.physicalDefense = (int)value; }
	}

	/// <summary>
	/// 魔攻
	/// </summary>
	public float spellAttack {
		get { return msg.spellAttack; }
		set { msg.spellAttack = (int)value; }
	}

	/// <summary>
	/// 魔防
	/// </summary>
	public float spellDefense {
		get { return msg.spellDefense; }
		set { msg.spellDefense = (int)value; }
	}

	/// <summary>
	/// 命中
	/// </summary>
	public float hit {
		get { return msg.hit; }
		set { msg.hit = (int)value; }
	}

	/// <summary>
	/// 闪避
	/// </summary>
	public float dodge {
		get { return msg.dodge; }
		set { msg.dodge = (int)value; }
	}

	/// <summary>
	/// 速度
	/// </summary>
	public float speed {
		get { return msg.speed; }
		set { msg.speed = (int)value; }
	}
}
