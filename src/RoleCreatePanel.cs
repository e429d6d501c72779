/*
 * Lets the player pick a gender and a name, then sends them to the server to create the role.
 * Enabling the panel wires the buttons and a socket observer for (4, 2), selects the boy, which
 * builds both preview models under pos and shows one, and then fills in a random name for that
 * gender. BtnSure sends CmSetNameAndGender, and CreateCallBack reads the reply and either opens
 * MainPanel or shows the server's info text. Disabling unhooks everything and hands the models
 * back to ModelManager.
 */
using UnityEngine;
using System;
using com.talneria.game.logic.messages;
using PlayerRoleMessage = com.talneria.game.logic.messages.PlayerRoleMessage;

public class RoleCreatePanel : BasePanel {

	private UIInputSelf input;
	private GameObject btn_range;
	private GameObject btn_sure;
	private GameObject bg_boy;
	private GameObject bg_girl;
	private Transform pos;
	/// <summary>
	/// 1 means boy and 2 girl; the value picks both the model shown and the name columns used by
	/// GetName.
	/// </summary>
	private int sex = 1;
	private GameObject boy;
	private GameObject girl;

	protected override void InitComponent() {
		base.InitComponent();
		input = (UIInputSelf)DLLManager.instance.AddComponent(transform.FindChild("Input").gameObject, typeof(UIInputSelf));
		input.InitLimit(12, Color.black);
		btn_range = transform.FindChild("Input/btn_range").gameObject;
		btn_sure = transform.FindChild("btn_sure").gameObject;
		bg_boy = transform.FindChild("btn_boy").gameObject;
		bg_girl = transform.FindChild("btn_girl").gameObject;
		pos = transform.FindChild("pos");
	}

	protected override void OnPanelEnable() {
		base.OnPanelEnable();
		UIEventListener.Get(btn_range).onClick = BtnRangeName;
		UIEventListener.Get(btn_sure).onClick = BtnSure;
		UIEventListener.Get(bg_boy).onClick = BtnRole;
		UIEventListener.Get(bg_girl).onClick = BtnRole;
		MessageCenter.GetInstance().addObsever(4, 2, CreateCallBack);
		// Runs before GetName so that the first random name comes from the boy columns; every
		// enable starts back on the boy.
		BtnRole(bg_boy);
		input.value = GetName();
	}

	protected override void OnPanelDisable() {
		base.OnPanelDisable();
		UIEventListener.Get(btn_range).onClick -= BtnRangeName;
		UIEventListener.Get(btn_sure).onClick -= BtnSure;
		UIEventListener.Get(bg_boy).onClick -= BtnRole;
		UIEventListener.Get(bg_girl).onClick -= BtnRole;
		MessageCenter.GetInstance().removeObserver(4, 2, CreateCallBack);
		if (boy != null) {
			ModelManager.instance.PushModel(boy);
		}
		if (girl != null) {
			ModelManager.instance.PushModel(girl);
		}
	}	

	private void BtnRangeName(GameObject go) {
		input.value = GetName();
	}

	private void BtnSure(GameObject go) {
		// Empty names, and names whose weighted length from CheckLength exceeds 12, are dropped
		// without any message to the player.
		if (string.IsNullOrEmpty(input.value)) {
			return;
		}

		if (CheckLength(input.value) > 12) {
			return;
		}

		PlayerRoleMessage.CmSetNameAndGender msg = new PlayerRoleMessage.CmSetNameAndGender();
		msg.name = input.value;
		msg.gender = sex;
		SocketManager.GetInstance().SendMessage(3, 2, msg, 4);
	}

	private void BtnRole(GameObject go) {
		// Buttons are told apart by GameObject name; the chosen one gets style 1 from
		// SetBackOrWhite and the other gets style 2.
		if (go.name == bg_boy.name) {
			sex = 1;
			MineUtil.SetBackOrWhite(bg_boy.GetComponent<UISprite>(), 1, "UIPublicAtlas", "UIPublicAtlas_bw", "atlaes_public");
			MineUtil.SetBackOrWhite(bg_girl.GetComponent<UISprite>(), 2, "UIPublicAtlas", "UIPublicAtlas_bw", "atlaes_public");
		} else if (go.name == bg_girl.name) {
			sex = 2;
			MineUtil.SetBackOrWhite(bg_boy.GetComponent<UISprite>(), 2, "UIPublicAtlas", "UIPublicAtlas_bw", "atlaes_public");
			MineUtil.SetBackOrWhite(bg_girl.GetComponent<UISprite>(), 1, "UIPublicAtlas", "UIPublicAtlas_bw", "atlaes_public");
		}
		ShowRole();
	}

	private void ShowRole() {
		// Both models are created once, on first need, and kept; later calls only switch which of
		// the two is active.
		if (boy == null) {
			boy = ModelManager.instance.GetPlayerModelByGender(1, pos, true, 4000, 11);
			boy.transform.localPosition = Vector3.zero;
		}
		if (girl == null) {
			girl = ModelManager.instance.GetPlayerModelByGender(2, pos, true, 4000, 11);
			girl.transform.localPosition = Vector3.zero;
		}
		if (sex == 1) {
			boy.gameObject.SetActive(true);
			girl.gameObject.SetActive(false);
		}
		else {
			boy.gameObject.SetActive(false);
			girl.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 创建角色回调
	/// </summary>
	/// <param name="sm">SocketMessage</param>
	private void CreateCallBack(SocketMessage sm) {
		PlayerRoleMessage.SmSetNameAndGender msg = new PlayerRoleMessage.SmSetNameAndGender();
		msg = SocketManager.GetInstance().DeserializeProtoBuf<PlayerRoleMessage.SmSetNameAndGender>(sm.data);
		// bor marks success; the countdown in the reply restarts the pet package timer on the
		// global role data before MainPanel opens.
		if (msg.bor) {
			AndroidManager.doSetData("createrole");
			GlobalDataManager.roleData.UpdateInTime(msg.newPetPackageCountdown);


            UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
        }
        else {
			FeedBackPanel.instance.ShowPanel(msg.info, 1);
		}
	}

	/// <summary>
	/// 随机取名
	/// </summary>
	/// <returns>姓名</returns>
	private string GetName() {
		// Each table's row count bounds a random index. Random.Range with ints excludes the
		// maximum, so a 50-row table gives 0 to 49, and that index is used as the row key.
		int familyNameCount = ConfigDataHelper.GetInstance().GetTable("RoleXing").rowList.Count;
		int boyNameCount = ConfigDataHelper.GetInstance().GetTable("RoleName").rowList.Count;

		familyNameCount = UnityEngine.Random.Range(0, familyNameCount);
		// The same index also picks from the girl name column.
		boyNameCount = UnityEngine.Random.Range(0, boyNameCount);
		string first = string.Empty;
		string last = string.Empty;
		if (sex == 1) {
			first = ConfigDataHelper.GetInstance().GetValue("RoleXing", familyNameCount.ToString(), "男姓");
			last = ConfigDataHelper.GetInstance().GetValue("RoleName", boyNameCount.ToString(), "男名");
		}
		else {
			first = ConfigDataHelper.GetInstance().GetValue("RoleXing", familyNameCount.ToString(), "女姓");
			last = ConfigDataHelper.GetInstance().GetValue("RoleName", boyNameCount.ToString(), "女名");
		}
		// Both parts are trimmed and joined with no separator.
		return first.Trim() + last.Trim();
	}

	/// <summary>
	/// 处理字符串长度
	/// </summary>
	/// <param name="str">要处理的字符串</param>
	/// <returns>result</returns>
	private int CheckLength(string str) {   
		int tempLength = 0;   
		// Characters above code 127 weigh 2 and the rest weigh 1, so six Chinese characters weigh
		// 12 and pass, while "ab" followed by six of them weighs 14 and is rejected.
		for (int i = 0; i < str.Length; i++) {   
			if ((int)str[i] > 127)   
				tempLength += 2;   
			else
				tempLength += 1;   
		}   
		return tempLength; 
	}   

}
