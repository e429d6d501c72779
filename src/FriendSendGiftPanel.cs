/*
 * Lets the player send one of four flower gifts to the friend held in
 * GlobalDataManager.friendDatas.selectItem. InitData fills the friend's header and each gift slot
 * from flowerTypeTemplate rows 1 to 4. Each send button checks local limits, records the kind in
 * sendType and sends CM_SYNC_GIVE_GIFT with the matching roseGive. SendCallBack applies the
 * SM_SYNC_GIVE_GIFT reply to the friend entry and the shared friend data, then redraws. The reply
 * observer and button handlers are attached only between enable and disable.
 */
using UnityEngine;
using ProtoBuf;
using com.talneria.game.logic.messages.FriendMessage;

public class FriendSendGiftPanel : BasePanel
{
	private FriendItem item;
	/// <summary>
	/// Set by the send buttons and read by SendCallBack. Only the value 1 changes isGiveOk, and the
	/// field keeps the last send's value until the next send.
	/// </summary>
	private int sendType;
	private int SERVERMSG = 2;
	
	private Transform top;
	private UISprite icon;
	private UILabel txt_name,txt_lv,txt_union,txt_good,txt_occupation,txt_atk;

	public Transform middle;
	private GameObject giftml_send;
	private UILabel giftml_count,giftml_good;
	private GameObject giftmr_send;
	private UILabel giftmr_count,giftmr_good;
	
	public Transform bottom;
	private UILabel giftbt_count,giftbt_good;
	private GameObject giftbt_send;
	public UILabel giftbt_money;
	private UILabel giftbt_desc;
	
	private UILabel giftbb_count,giftbb_good;
	private GameObject giftbb_send;
	public UILabel giftbb_money;
	private UILabel giftbb_desc;

    protected override void InitComponent()
    {
        base.InitComponent();

		top = transform.FindChild("top");
		icon = top.FindChild("icon").GetComponent<UISprite>();
		txt_name = top.FindChild("txt_name").GetComponent<UILabel>();
		txt_lv = top.FindChild("txt_lv").GetComponent<UILabel>();
		txt_union = top.FindChild("txt_union").GetComponent<UILabel>();
		txt_good = top.FindChild("txt_good").GetComponent<UILabel>();
		txt_occupation = top.FindChild("txt_occupation").GetComponent<UILabel>();
		txt_atk = top.FindChild("txt_atk").GetComponent<UILabel>();

		middle = transform.FindChild("middle");
		giftml_send = middle.FindChild("giftItemML/btn_send").gameObject;
		giftml_count = middle.FindChild("giftItemML/txt_count").GetComponent<UILabel>();
		giftml_good = middle.FindChild("giftItemML/txt_good").GetComponent<UILabel>();
		
		giftmr_send = middle.FindChild("giftItemMR/btn_send").gameObject;
		giftmr_count = middle.FindChild("giftItemMR/txt_count").GetComponent<UILabel>();
		giftmr_good = middle.FindChild("giftItemMR/txt_good").GetComponent<UILabel>();

		bottom = transform.FindChild("bottom");
		giftbt_desc = bottom.FindChild("giftItemBT/txt_desc").GetComponent<UILabel>();
		giftbt_count = bottom.FindChild("giftItemBT/txt_count").GetComponent<UILabel>();
		giftbt_good = bottom.FindChild("giftItemBT/txt_good").GetComponent<UILabel>();
		giftbt_send = bottom.FindChild("giftItemBT/btn_send").gameObject;
		giftbt_money = bottom.FindChild("giftItemBT/btn_send/txt_money").GetComponent<UILabel>();
		
		giftbb_desc = bottom.FindChild("giftItemBB/txt_desc").GetComponent<UILabel>();
		giftbb_count = bottom.FindChild("giftItemBB/txt_count").GetComponent<UILabel>();
		giftbb_good = bottom.FindChild("giftItemBB/txt_good").GetComponent<UILabel>();
		giftbb_send = bottom.FindChild("giftItemBB/btn_send").gameObject;
		giftbb_money = bottom.FindChild("giftItemBB/btn_send/txt_money").GetComponent<UILabel>();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
		UIEventListener.Get(giftml_send).onClick = BtnSendL;
		UIEventListener.Get(giftmr_send).onClick = BtnSendR;
		UIEventListener.Get(giftbt_send).onClick = BtnSendT;
		UIEventListener.Get(giftbb_send).onClick = BtnSendB;
		MessageCenter.GetInstance().addObsever((short)MsgType.SM_SYNC_GIVE_GIFT,this.SERVERMSG,SendCallBack);
		InitData();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
		UIEventListener.Get(giftml_send).onClick -= BtnSendL;
		UIEventListener.Get(giftmr_send).onClick -= BtnSendR;
		UIEventListener.Get(giftbt_send).onClick -= BtnSendT;
		UIEventListener.Get(giftbb_send).onClick -= BtnSendB;
		MessageCenter.GetInstance().removeObserver((short)MsgType.SM_SYNC_GIVE_GIFT,this.SERVERMSG,SendCallBack);
    }

	private void InitData(FriendItem _item=null)
	{
		// The friend always comes from friendDatas.selectItem, which must be set before the panel
		// is shown; if it is null, the field reads below throw.
		item = GlobalDataManager.friendDatas.selectItem;
		icon.spriteName = GlobalDataManager.roleData.GetIconByConditions(item.occupation,item.gender);
		txt_name.text = item.roleName.ToString();
		txt_lv.text = item.roleLv.ToString();
		txt_good.text = "亲密度："+item.good;
		txt_occupation.text = "职业：" + GlobalDataManager.roleData.GetOccupationName(item.occupation.ToString());
		// The guild label is fixed text and does not come from item.
		txt_union.text = "公会："+"无公会";
		txt_atk.text = "战斗力："+item.roleBattleNum.ToString();

		giftml_count.text = GetFlowerCount(1)+"朵玫瑰";
		giftml_good.text = "亲密度:"+GetFlowerGood(1);

		giftmr_count.text = GetFlowerCount(2)+"朵玫瑰";
		giftmr_good.text = "亲密度:"+GetFlowerGood(2);

		giftbt_desc.text = GetFlowerDesc(3);
		giftbt_count.text = GetFlowerCount(3)+"朵玫瑰";
		giftbt_good.text = "亲密度:"+GetFlowerGood(3);
		// Only slots 3 and 4 show a description and a price; these are the two whose send buttons
		// check the price against moneyJewel.
		giftbt_money.text = GetFlowerMoney(3);

		giftbb_desc.text = GetFlowerDesc(4);
		giftbb_count.text = GetFlowerCount(4)+"朵玫瑰";
		giftbb_good.text = "亲密度:"+GetFlowerGood(4);
		giftbb_money.text = GetFlowerMoney(4);

		// The free slot's button looks disabled once item.isGiveOk is false, and BtnSendL ignores
		// clicks in that state.
		giftml_send.GetComponent<UISpriteSelf>().SetEnabled(item.isGiveOk?false:true);
	}

	private void BtnSendL(GameObject go)
	{
		if(!item.isGiveOk) return;
		// giveNumber is the shared count of sends left; at zero or below, nothing is sent.
		if(GlobalDataManager.friendDatas.giveNumber<=0)
		{
			FeedBackPanel.instance.ShowPanel("今日赠送次数已用完",1);
			return;
		}
		sendType=1;
		CmGiveGift msg = new CmGiveGift();
		msg.toRoleId = item.roleId;
		// roseGive selects the flowerTypeTemplate row, here row 1. sendType uses its own
		// numbering: sendType 1, 2, 3 pair with roseGive 1, 3, 4.
		msg.roseGive = 1;
		SocketManager.GetInstance().SendMessage((short)MsgType.CM_SYNC_GIVE_GIFT,this.SERVERMSG,msg,
            (short)MsgType.SM_SYNC_GIVE_GIFT);
	}

	private void BtnSendR(GameObject go)
	{
		// Slot 2 only shows a message and sends nothing.
		FeedBackPanel.instance.ShowPanel("敬请期待!",1);
	}

	private void BtnSendT(GameObject go)
	{
		string cost = GetFlowerMoney(3);
		// Row 3's config price is compared with moneyJewel; int.Parse throws if the cell is not a
		// number.
		if(int.Parse(cost)>GlobalDataManager.roleData.moneyJewel)
		{
			FeedBackPanel.instance.ShowPanel("仙玉不足",1);
			return;
		}
		sendType=2;
		CmGiveGift msg = new CmGiveGift();
		msg.toRoleId = item.roleId;
		msg.roseGive = 3;
		SocketManager.GetInstance().SendMessage((short)MsgType.CM_SYNC_GIVE_GIFT,this.SERVERMSG,msg,
            (short)MsgType.SM_SYNC_GIVE_GIFT);
	}

	private void BtnSendB(GameObject go)
	{
		string cost = GetFlowerMoney(4);
		// Row 4's price is checked against the same moneyJewel balance.
		if(int.Parse(cost)>GlobalDataManager.roleData.moneyJewel)
		{
			FeedBackPanel.instance.ShowPanel("金币不足",1);
			return;
		}
		sendType=3;
		CmGiveGift msg = new CmGiveGift();
		msg.toRoleId = item.roleId;
		msg.roseGive = 4;
		SocketManager.GetInstance().SendMessage((short)MsgType.CM_SYNC_GIVE_GIFT,this.SERVERMSG,msg,
            (short)MsgType.SM_SYNC_GIVE_GIFT);
	}

	private void SendCallBack(SocketMessage sm)
	{
		SmGiveGift msg = SocketManager.GetInstance().DeserializeProtoBuf<SmGiveGift>(sm.data);
		if(msg.bor)
		{
			// The server's intimacy value and roseGive replace the local ones rather than being
			// added to them.
			item.good = msg.good;
			if(sendType==1)
			{
				// Only the free gift clears isGiveOk, which disables its button; paid sends leave
				// it as it is.
				item.isGiveOk=false;
			}
			item.roseGive = msg.roseGive;
			// The friend list copy is updated with the edited entry, and the panel then redraws
			// from selectItem.
			GlobalDataManager.friendDatas.UpdateFlowerCount(msg.giveNumber);
			GlobalDataManager.friendDatas.UpdateFriendItems(item);
			FeedBackPanel.instance.ShowPanel("赠送成功",1);
			InitData(item);
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(msg.info,1);
		}
	}

	private string GetFlowerCount(int typeId)
	{
		// Each of these getters reads one column of the flowerTypeTemplate row keyed by typeId and
		// returns the raw string.
		string value = ConfigDataHelper.GetInstance().GetValue("flowerTypeTemplate",typeId.ToString(),"鲜花数");
		return value;
	}

	private string GetFlowerGood(int typeId)
	{
		return ConfigDataHelper.GetInstance().GetValue("flowerTypeTemplate",typeId.ToString(), "好感度");
	}

	private string GetFlowerMoney(int typeId)
	{
		return ConfigDataHelper.GetInstance().GetValue("flowerTypeTemplate",typeId.ToString(),"价格");
	}

	private string GetFlowerDesc(int typeId)
	{
		return ConfigDataHelper.GetInstance().GetValue("flowerTypeTemplate",typeId.ToString(),"描述");
	}

}
