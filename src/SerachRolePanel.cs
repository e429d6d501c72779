/*
 * Shows the profile of another player fetched by the search helper: icon, name, level, battle
 * value, a guild text from the language table, and one slot per child of "teamInfo". While
 * enabled, it listens for the add-friend reply 8502, the remove reply 8508 and the "UpdateFriend"
 * event. On disable it removes those listeners and clears the helper's data. It reads that data
 * only in InitPanel during enable, so the data must be set before the panel is shown. One button
 * toggles between add and remove according to whether the shown name is in the friend list. Chat,
 * invite and shield only show a feedback message.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.FriendMessage;
using com.talneria.game.logic.messages.PlayerRoleMessage;
using ProtoBuf;
using UnityEngine;

public class SerachRolePanel : BasePanel
{
	public static SerachRolePanel instance;

    /// <summary>
    /// True when the shown player's name is in the friend list; it decides which request the
    /// add/remove button sends.
    /// </summary>
    private bool isFirend;

	private UISprite icon;

	private UILabel txt_nickName;

	private UILabel txt_union;

	private UILabel txt_fighting;

	private UILabel txt_pk;

	private UILabel txt_level;

	private List<PKTeamGrid> teamGrids;

	private GameObject btn_chat;

	private GameObject btn_shield;

	private GameObject btn_remove;

	private GameObject btn_invite;

	protected override void InitComponent()
	{
		base.InitComponent();
		icon = base.transform.FindChild("iconBorder/icon").GetComponent<UISprite>();
		txt_nickName = base.transform.FindChild("nickNameBg/txt_value").GetComponent<UILabel>();
		txt_union = base.transform.FindChild("txt_union/txt_value").GetComponent<UILabel>();
		txt_fighting = base.transform.FindChild("txt_fighting/txt_value").GetComponent<UILabel>();
		txt_pk = base.transform.FindChild("txt_pk").GetComponent<UILabel>();
		txt_level = base.transform.FindChild("lvBg/txt_value").GetComponent<UILabel>();
		btn_chat = base.transform.FindChild("btn_chat").gameObject;
		btn_invite = base.transform.FindChild("btn_invite").gameObject;
		btn_remove = base.transform.FindChild("btn_remove").gameObject;
		btn_shield = base.transform.FindChild("btn_shield").gameObject;
		Transform transform = base.transform.FindChild("teamInfo");
		teamGrids = new List<PKTeamGrid>();
		// Each child of "teamInfo" becomes one slot, so the number of children fixes how many pets
		// can be shown.
		for (int i = 0; i < transform.childCount; i++)
		{
			PKTeamGrid pKTeamGrid = DLLManager.instance.AddComponent(transform.GetChild(i).gameObject, typeof(PKTeamGrid)) as PKTeamGrid;
            teamGrids.Add(pKTeamGrid);
		}
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		MessageCenter.GetInstance().addObsever(8502, 2, OnAddFriendCallBack);
        MessageCenter.GetInstance().addObsever(8508, 2, OnRemoveFriendCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateFriend", OnUpdateFriend);
		UIEventListener.Get(btn_chat).onClick = OnClickChat;
		UIEventListener.Get(btn_invite).onClick = OnClickInvite;
		UIEventListener.Get(btn_remove).onClick = OnClickRemove;
		UIEventListener.Get(btn_shield).onClick = OnClickShield;
		InitPanel();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		MessageCenter.GetInstance().removeObserver(8502, 2, OnAddFriendCallBack);
        MessageCenter.GetInstance().removeObserver(8508, 2, OnRemoveFriendCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateFriend", OnUpdateFriend);
        SerachRoleUtil.getInstance().data = null;
    }

	private void InitPanel()
	{
		// A RoleData is built only so its Icon property can give the head sprite from the searched
		// player's fields.
		RoleData roleData = new RoleData();
        roleData.id =SerachRoleUtil.getInstance().data.id;
        roleData.roleName = SerachRoleUtil.getInstance().data.name;
        roleData.lv = SerachRoleUtil.getInstance().data.lv;
        roleData.gender = SerachRoleUtil.getInstance().data.gender;
        roleData.occupation = SerachRoleUtil.getInstance().data.occupation;

		icon.spriteName = roleData.Icon;
		txt_level.text = roleData.lv.ToString();
		txt_nickName.text = roleData.roleName;
        txt_union.text = StringUtil.readClientLanguage(1415);
        txt_fighting.text = SerachRoleUtil.getInstance().data.battleNum.ToString();

		int count = SerachRoleUtil.getInstance().data.petFormation.Count;
		// Fills slots in formation order. Slots past the formation length are set to the empty
		// look, so a 2-pet formation shown in 4 slots leaves 2 empty.
		for (int i = 0; i < teamGrids.Count; i++)
		{
			if (i < count)
			{
				PetInfo info = new PetInfo();
                info.id = SerachRoleUtil.getInstance().data.petFormation[i].petId;
                info.level = SerachRoleUtil.getInstance().data.petFormation[i].lv;
                info.starLevel = SerachRoleUtil.getInstance().data.petFormation[i].star;
                info.evolutionGrade = SerachRoleUtil.getInstance().data.petFormation[i].evolutionLv;
				teamGrids[i].InitGrid(info);
			}
			else
			{
				teamGrids[i].InitGrid(null);
			}
		}
        // Friendship is checked by role name, not by id, and sets both the flag and the button
        // label.
        if (GlobalDataManager.friendDatas.IsFriend(roleData.roleName))
        {
            isFirend = true;
          MineUtil.SetValue(btn_remove.transform, StringUtil.readClientLanguage(1416));
        }
		else
        {
            isFirend = false;
            MineUtil.SetValue(btn_remove.transform, StringUtil.readClientLanguage(1417));
        }
	}

	private void OnClickChat(GameObject go)
	{
        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115), 1.0f);
	}

	private void OnClickInvite(GameObject go)
	{
        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115), 1.0f);
	}

	private void OnClickRemove(GameObject go)
	{
        // Both branches send the same request type with the target id. A friend gets request 8507,
        // answered by 8508, and anyone else gets 8501, answered by 8502.
        if(isFirend)
        {
            CmApplyAddFriend cmApplyAddFriend = new CmApplyAddFriend();
            cmApplyAddFriend.toRoleId.Add(SerachRoleUtil.getInstance().data.id);
            SocketManager.GetInstance().SendMessage(8507, 2, cmApplyAddFriend, 8508);

        }
        else{
            CmApplyAddFriend cmApplyAddFriend = new CmApplyAddFriend();
            cmApplyAddFriend.toRoleId.Add(SerachRoleUtil.getInstance().data.id);
            SocketManager.GetInstance().SendMessage(8501, 2, cmApplyAddFriend, 8502);
        }
	}

	private void OnClickShield(GameObject go)
	{
        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115), 1.0f);
	}

	private void OnAddFriendCallBack(SocketMessage sm)
	{
		SmApplyAddFriend smApplyAddFriend = SocketManager.GetInstance().DeserializeProtoBuf<SmApplyAddFriend>(sm.data);
		// On success only a message is shown; the button label is left as it is here.
		if (smApplyAddFriend.bor)
		{
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1418), 1.0f);
		}
		else
		{
            FeedBackPanel.instance.ShowPanel(smApplyAddFriend.info, 1.0f);
		}
	}

    private void OnRemoveFriendCallBack(SocketMessage sm)
    {
        SmRemoveFriend smApplyAddFriend = SocketManager.GetInstance().DeserializeProtoBuf<SmRemoveFriend>(sm.data);
        if (smApplyAddFriend.bor)
        {
            // A successful removal re-checks the friend list and refreshes the button, the same as
            // an "UpdateFriend" event.
            OnUpdateFriend(null);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smApplyAddFriend.info, 1.0f);
        }
    }

    private void OnUpdateFriend(object obj){
        if (GlobalDataManager.friendDatas.IsFriend(SerachRoleUtil.getInstance().data.name))
        {
            isFirend = true;
            MineUtil.SetValue(btn_remove.transform, StringUtil.readClientLanguage(1416));
        }
        else
        {
            isFirend = false;
            MineUtil.SetValue(btn_remove.transform, StringUtil.readClientLanguage(1417));
        }
    }
}
