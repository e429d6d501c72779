/*
 * Fills one row of the role's equipment list. InitCurDressData draws the worn item with its
 * strengthening, extra-rate and tier bonuses, and InitData draws a bag item with an optional point
 * marker. The change button sends a wear request. Each display property looks up its named child
 * again on every access, so the row prefab must contain those children and the numbered labels 0
 * to 3.
 */
using UnityEngine;
using com.talneria.game.logic.messages.ItemMessage;

public class RoleEquipItem : MonoBehaviour {

	public Item item;

	void OnEnable() {
		// Plain assignment replaces any other click handler on the button, while OnDisable removes
		// only this one.
		UIEventListener.Get(BtnChange).onClick = ChangeEquip;
		
	}
	void OnDisable (){
		UIEventListener.Get(BtnChange).onClick -= ChangeEquip;
	}
	UILabel TxtName {
		get {
			return transform.FindChild("txt_name").GetComponent<UILabel>();
		}
	}
	UILabel ExtraLabel {
		get {
			return transform.FindChild("Label").GetComponent<UILabel>();
		}
	}
	UILabel TxtQhLv {
		get {
			return transform.FindChild("txt_qh").GetComponent<UILabel>();
		}
	}
	UILabel BaseScore {
		get {
			return transform.FindChild("txt_score").GetComponent<UILabel>();
		}
	}
	UISprite Icon {
		get {
			return transform.FindChild("icon").GetComponent<UISprite>();
		}
	}
	UISprite Outline {
		get {
			return transform.FindChild("iconbg").GetComponent<UISprite>();
		}
	}
	UILabel BaseAB {
		get {
			return transform.FindChild("txt_atk").GetComponent<UILabel>();
		}
	}
	UILabel Lv{
		get{
			return transform.FindChild("txt_lv").GetComponent<UILabel>();
		}
	}
	GameObject BtnChange {
		get {
			return transform.FindChild("btn_change").gameObject;
		}
	}
	
	public void InitCurDressData(EquipItem equip)
	{
		// A null item only logs and returns, so the labels keep whatever the row showed before.
		if (equip.item == null) {
			Debug.LogError("数据为空");
			return;
		}
		item = equip.item;
		item.SetNameColor(TxtName, string.Empty);
		Icon.spriteName = item.Icon;
		Outline.spriteName = ItemConst.GetItemQuality(item.Quality);
		Lv.text = item.Lv+"级";
		// The strengthening prefix appears only above zero; otherwise the label is cleared.
		if(equip.sqzyLv > 0)
		{
			TxtQhLv.text = "+" + equip.sqzyLv;
		}else{
			TxtQhLv.text = string.Empty;
		}

		float baseScore = item.BaseScore;
		if(equip.GetQiangHuaScore > 0)
		{
			// Colour tags wrap the base value in brown and the bonus in green, and a zero bonus
			// shows only the base.
			BaseScore.text = "[643537FF]"+baseScore +"[-]"+"  [0EC300FF]+"+equip.GetQiangHuaScore+"[-]";
		}else{
			BaseScore.text = "[643537FF]"+baseScore+"[-]";
		}
		
		if(equip.GetMainAtk(equip.sqzyLv) > 0)
		{//攻击+加成
			BaseAB.text = "[643537FF]"+ item.GetMainAbForShow() +"[-]" + "  [0EC300FF]+"+equip.GetMainAtk(equip.sqzyLv)+"[-]";
		}else{
			BaseAB.text = "[643537FF]"+ item.GetMainAbForShow() +"[-]";
		}

		string mExtraAb = item.ExtraAb;
		if (mExtraAb == string.Empty)
		{
			for (int i = 0; i < 4; i++)
			{
				if (i == 0)
				{
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = "[643537FF]无[-]";
				}
				else
				{
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = string.Empty;
				}
			}
		}else {
			// Extra attributes are comma-separated entries, each split on the full-width colon
			// with a number after it, and only the first four fill labels 0 to 3.
			string[] array = mExtraAb.Split(new char[] { ',' });
			for (int i = 0; i < 4; i++)
			{
				if (i < array.Length)
				{
					string[] arr = array[i].Split(new char[] { '：' });
					// The bonus is the entry value times the equipped extra rate, rounded up: 10
					// at rate 0.15 gives 1.5, shown as +2.
					float extraAdd = Mathf.Ceil(float.Parse(arr[1]) * equip.GetExtraRate());
					if(extraAdd > 0)
					{
						transform.FindChild(i.ToString()).GetComponent<UILabel>().text = "[643537FF]"+array[i]+"[-]"+"  [0EC300FF]+"+extraAdd+"[-]";
					}else{
						transform.FindChild(i.ToString()).GetComponent<UILabel>().text = "[643537FF]"+array[i]+"[-]";
					}
				}
				else {
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = string.Empty;
				}
			}
		}
		// A tier above zero is appended in green to the extra-attribute header.
		if(equip.zfsjLv > 0)
		{
			ExtraLabel.text = "[643537FF]额外属性[-]"+"  [0EC300FF]" + "(紫府"+equip.zfsjLv+"阶)" +"[-]";
		}else{
			ExtraLabel.text = "[643537FF]额外属性[-]";
		}

	}
	public void InitData(Item _item, bool addPoint = false) 
	{
		// Passing the same item reference again returns at once, so neither the labels nor the
		// point marker change, even if addPoint differs.
		if (item != null) {
			if (item == _item)
			{
				return;
			}
		}
		item = _item;
		item.SetNameColor(TxtName, string.Empty);
		Icon.spriteName = item.Icon;
		Outline.spriteName = ItemConst.GetItemQuality(item.Quality);
		BaseAB.text = item.GetMainAbForShow();
		Lv.text = item.Lv+"级";
		string mExtraAb = item.ExtraAb;
		if (mExtraAb == string.Empty)
		{
			for (int i = 0; i < 4; i++)
			{
				if (i == 0)
				{
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = "无";
				}
				else
				{
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = string.Empty;
				}
			}
		}
		else {
			string[] array = mExtraAb.Split(new char[] { ',' });
			for (int i = 0; i < 4; i++)
			{
				if (i < array.Length)
				{
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = array[i];
				}
				else {
					transform.FindChild(i.ToString()).GetComponent<UILabel>().text = string.Empty;
				}
			}
		}

		// When addPoint is set, the score turns green and a point marker goes on the change button
		// at the given offset. Otherwise the score is brown and the marker is removed.
		if (addPoint)
		{
			BaseScore.text = "[0EC300FF]" + item.BaseScore + "[-]";
			ResouceHelper.AddPoint(BtnChange, new Vector2(33f, 15f));
		}else {
			BaseScore.text = "[643537FF]" + item.BaseScore + "[-]";
			ResouceHelper.RemovePoint(BtnChange);
		}
	}
	void ChangeEquip(GameObject go) 
	{
		// The current total attack is stored before the list hides and the wear request carrying
		// this row's item id goes out through the socket manager.
		BattleFormula.SetAtkCacahe = BattleFormula.GetTotalAtk();
		RoleEquipList.instance.hide();
		CmWearEquip msg = new CmWearEquip();
		msg.itemId.Add(item.Id);
		SocketManager.GetInstance().SendMessage(7505, 2, msg, 7506);
	}
}
