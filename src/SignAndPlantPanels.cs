/*
 * Drives two reward screens: a monthly sign-in calendar and a tree-planting activity. SignGrid
 * reads the month's reward and sign records from GlobalDataManager. It either sends an ordinary
 * sign request (message 3511, type 1) itself or opens SignInfoPanel, which sends a paid make-up
 * sign (type 2) after a price confirmation and listens for reply 3512 while enabled.
 * PlantMainPanel draws three PlantLand tiles from the activity-2 PlantTreeData, counts their
 * timers down every refreshTime seconds and handles harvest (2010) and accelerate (2008) replies.
 * The static PlantMainPanel.chooseLandID carries the clicked land from a tile to those replies,
 * and ChoosePetPanel lists pets for planting and closes when a ChooseRow posts "ChooseWatchPet".
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ActivityNoMessage;
using msg = com.talneria.game.logic.messages.ActivityMessage;

/// <summary>
/// One cell of the monthly sign-in calendar; Awake caches the child widgets, so InitGrid must not
/// run before it.
/// </summary>
public class SignGrid : MonoBehaviour
{
	int day = 0;
	CDropInfo dropInfo;
	/// <summary>
	/// SetGridType sets -1 when a sign record list is scanned and none matches this cell's day.
	/// </summary>
	int state; //1=已领取 2=待领取(可补签) 3=可领取
	UISprite icon;
	UISprite debris;
	GameObject descBg;
	GameObject img_tag;
	GameObject black;
	GameObject effect;

	void Awake()
	{
		// Each child name must exist under the cell; a missing child gives a null transform and
		// GetComponent then throws.
		icon = this.transform.FindChild("icon").GetComponent<UISprite>();
		debris = this.transform.FindChild("debris").GetComponent<UISprite>();
		descBg = this.transform.FindChild("descBg").gameObject;
		img_tag = this.transform.FindChild("img_tag").gameObject;
		black = this.transform.FindChild("black").gameObject;
		effect = this.transform.FindChild("effect").gameObject;
	}

	void OnEnable()
	{
		// Assigning rather than adding the delegate means repeated enables keep a single click
		// handler.
		UIEventListener.Get(gameObject).onClick = OnClickGrid;
	}

	public void InitGrid(int day)
	{
		// Only ShowGrid's item branch touches the chip marker, so it is reset here to keep a
		// reused cell from showing a marker left by an earlier reward.
		debris.gameObject.SetActive(false);
		this.day = day;
		// The reward lookup reads the month from the loaded sign data, so monthSignData and
		// signRoleData must be set before any cell is initialised.
		dropInfo = MonthSignInfo.GetDropInfoByMonth(GlobalDataManager.monthSignData.signRoleData.month, this.day); //通过月份和获取的当前天数获取奖励信息
		ShowGrid(dropInfo);
		SetGridType();
	}

	void OnClickGrid(GameObject go)
	{
		// Claimed cells ignore clicks.
		if (state == 1)
		{

		}
		else if (state == 3)
		{
			// Type 1 is an ordinary sign for today's claimable cell; SignInfoPanel sends type 2
			// for a make-up. Reply 3512 is handled by SignInfoPanel.OnSignCallBack while that
			// panel is enabled.
			CmSignMonth cmSign = new CmSignMonth();
			cmSign.type = 1;
			cmSign.day = day;
			SocketManager.GetInstance().SendMessage((short)3511, 2, cmSign, (short)3512);
		}
		else
		{
			// States 2 and -1 open the detail popup; it hides its button for -1 and any other
			// state it does not list.
			SignInfoPanel.GetInstance().InitPanel(dropInfo, state, day);
		}
	}


	/// <summary>
	/// Scans the sign records for this cell's day, and the first match sets state and visuals. E.g.
	/// records [day 2 type 3, day 5 type 1] on the cell for day 5: the first pass fails and resets
	/// to -1, the second matches, shows the mask and sets state 1. With an empty list the loop
	/// never runs, so state and widgets keep their previous values (state 0 on a new cell).
	/// </summary>
	void SetGridType()
	{
		for (int index = 0; index < GlobalDataManager.monthSignData.signRoleData.signData.Count; index++)
		{
			// Cleared on every pass so only a type 3 match leaves the glow on.
			effect.SetActive(false);
			if (day == GlobalDataManager.monthSignData.signRoleData.signData[index].day)
			{
				// The tag is shown and the mask hidden as defaults; the switch then changes them
				// per type, and type 3 hides the tag again.
				img_tag.SetActive(true);
				black.gameObject.SetActive(false);
				switch (GlobalDataManager.monthSignData.signRoleData.signData[index].type)
				{
                    case 1: // 已签到
                    MineUtil.SetValue(img_tag.transform, StringUtil.readClientLanguage (1009));
                        black.gameObject.SetActive(true);
                        state = 1;
                        break;
                    case 2: // 可补签
                    MineUtil.SetValue(img_tag.transform, StringUtil.readClientLanguage(1010));
                        state = 2;
                        break;
                    case 3: // 可签到
                        state = 3;
                        effect.SetActive(true);
                        img_tag.SetActive(false);
                        break;
					
				}

				// Leaving here skips the reset below, which otherwise runs after each record for
				// another day.
				break;
			}

			// Reached for every non-matching record; whatever this leaves is the result when no
			// record matches.
			img_tag.SetActive(false);
			black.gameObject.SetActive(false);
			state = -1;

		}
    }

    /// <summary>
    /// Sets the icon and the cell's quality frame from the reward type. Types 1 to 3 are currencies
    /// with fixed icons and quality 1, type 4 builds an Item from info.id, and type 5 builds a pet
    /// for its head icon and grade. Any other type changes only the count label.
    /// </summary>
    private void ShowGrid(CDropInfo info)
    {
        int type = info.type;
        switch (type)
        {
            case 1: //银钱
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "xianyu");
                // Currency sprites take their native size, while item and pet icons are forced to
                // 84 by 84.
                icon.MakePixelPerfect();
                gameObject.GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality(1);
                break;
            case 2: //元宝
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "qianbi");
                icon.MakePixelPerfect();
                gameObject.GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality(1);
                break;
            case 3: //绑定元宝
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "jytb");
                icon.MakePixelPerfect();
                gameObject.GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality(1);
                break;
            case 4: //装备
                // info.id is a string here; int.Parse throws if it is not a whole number.
                Item item = new Item(int.Parse(info.id));
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", item.Icon);
                icon.width = 84;
                icon.height = 84;
                if (item.IsChips())
                {
                    debris.gameObject.SetActive(true);
                }
                else
                {
                    debris.gameObject.SetActive(false);
                }
                gameObject.GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality(item.Quality);
                break;
            case 5: //宠物碎片
                // Only id and base level, evolution and star fields are set; the pet is built to
                // read its head icon and grade.
                PetInfo petInfo = new PetInfo();
                petInfo.id = int.Parse(info.id);
                petInfo.level = 1;
                petInfo.evolutionGrade = 0;
                petInfo.starLevel = 0;
                MineUtil.SetSprite(icon, "atlaes_monsticon|MonsterIcon", petInfo.GetHeadIcon());
                icon.width = 84;
                icon.height = 84;
                gameObject.GetComponent<UISprite>().spriteName = ItemConst.GetItemQuality((int)petInfo.grade);
                break;
        }
        // The count is written for every type, including unknown ones.
        MineUtil.SetValue(descBg.transform, info.num.ToString());
    }
}














/// <summary>
/// Popup that shows one sign-in reward in detail and offers the make-up action; a single instance
/// is created on demand through UIManager.
/// </summary>
public class SignInfoPanel : BasePanel
{
    private static SignInfoPanel instance;
    
    int gridState = 0;
    int day = 0;
    UILabel txt_title;
    UISprite outline;
    UISprite icon;
    UISprite debris;
    UILabel txt_name;
    UILabel txt_type;
    UILabel txt_num;
    UILabel txt_desc;
    GameObject btn_ok;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        txt_title = this.transform.FindChild("SkinPanel2/bg/title").GetComponent<UILabel>();
        outline = this.transform.FindChild("SkinPanel2/outline").GetComponent<UISprite>();
        icon = this.transform.FindChild("SkinPanel2/outline/icon").GetComponent<UISprite>();
        debris = this.transform.FindChild("SkinPanel2/outline/debris").GetComponent<UISprite>();
        txt_name = this.transform.FindChild("SkinPanel2/txt_name").GetComponent<UILabel>();
        txt_type = this.transform.FindChild("SkinPanel2/txt_type").GetComponent<UILabel>();
        txt_num = this.transform.FindChild("SkinPanel2/txt_num").GetComponent<UILabel>();
        txt_desc = this.transform.FindChild("SkinPanel2/txt_desc").GetComponent<UILabel>();
        btn_ok = this.transform.FindChild("SkinPanel2/button").gameObject;
        // Recording the instance here lets GetInstance return this object without another
        // initPanel call.
        instance = this;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_ok).onClick = OnClickOk;
        // The reply observer lives only while the panel is enabled and is removed again in
        // OnPanelDisable.
        MessageCenter.GetInstance().addObsever(3512, 2, OnSignCallBack);
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(3512, 2, OnSignCallBack);
    }

    /// <summary>
    /// Creates the panel only when no instance is recorded; later calls return the same object.
    /// </summary>
    public static SignInfoPanel GetInstance()
    {
        if (instance == null)
        {
            instance = UIManager.instance.initPanel(PanelName.SignInfoPanel, PanelType.SkinPanel, typeof(SignInfoPanel)) as SignInfoPanel;
        }

        return instance;
    }

    /// <summary>
    /// Fills the popup from the same type codes SignGrid.ShowGrid uses, stores state and day for
    /// the button handlers, then shows the panel on the top layer. For an unknown type the name,
    /// type and description labels keep the text from the previous reward.
    /// </summary>
    public void InitPanel(CDropInfo info, int state, int day)
    {
        gridState = state;
        this.day = day;
        // Only the item branch turns the chip marker back on.
        debris.gameObject.SetActive(false);
        int type = info.type;
        switch (type)
        {
            case 1: //银钱
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "xianyu");
                icon.MakePixelPerfect();
                txt_name.text = StringUtil.readClientLanguage(1014) + StringUtil.readClientLanguage(1100);
                txt_type.text = StringUtil.readClientLanguage(1015) + StringUtil.readClientLanguage(1102);
                txt_desc.text = StringUtil.readClientLanguage(1103);
                outline.spriteName = ItemConst.GetItemQuality(1);
                break;
            case 2: //元宝
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "qianbi");
                icon.MakePixelPerfect();
                txt_name.text = StringUtil.readClientLanguage(1014) + StringUtil.readClientLanguage(1101);
                txt_type.text = StringUtil.readClientLanguage(1015) + StringUtil.readClientLanguage(1102);
                txt_desc.text = StringUtil.readClientLanguage(1104);
                outline.spriteName = ItemConst.GetItemQuality(1);
                break;
            case 3: //绑定元宝
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", "jytb");
                icon.MakePixelPerfect();
                txt_name.text = StringUtil.readClientLanguage(1014) + StringUtil.readClientLanguage(1105);
                txt_type.text = StringUtil.readClientLanguage(1015) + StringUtil.readClientLanguage(1105);
                // Bound currency has no description, so the text is cleared instead of keeping the
                // previous reward's.
                txt_desc.text = "";
                outline.spriteName = ItemConst.GetItemQuality(1);
                break;
            case 4: //装备
                Item item = new Item(int.Parse(info.id));
                txt_name.text = StringUtil.readClientLanguage(1014) + item.NameNoColor;
                txt_type.text = StringUtil.readClientLanguage(1015) + ItemConst.GetItemTypeName(item.Type);
                txt_desc.text = item.Desc;
                MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", item.Icon);
                icon.width = 84;
                icon.height = 84;
                if (item.IsChips())
                {
                    debris.gameObject.SetActive(true);
                }
                outline.spriteName = ItemConst.GetItemQuality(item.Quality);
                break;
            case 5: //宠物碎片
                PetInfo petInfo = new PetInfo();
                petInfo.id = int.Parse(info.id);
                petInfo.level = 1;
                petInfo.evolutionGrade = 0;
                petInfo.starLevel = 0;
                MineUtil.SetSprite(icon, "atlaes_monsticon|MonsterIcon", petInfo.GetHeadIcon());
                icon.width = 84;
                icon.height = 84;
                outline.spriteName = ItemConst.GetItemQuality((int)petInfo.grade);
                txt_name.text = StringUtil.readClientLanguage(1106) + petInfo.name;
                txt_type.text = StringUtil.readClientLanguage(1107) + petInfo.GetPetPosition();
                txt_desc.text = "";
                break;
        }
        txt_num.text = StringUtil.readClientLanguage(1110) + info.num.ToString();

        // The button is enabled first and hidden only in the default branch, e.g. state -1 or 0.
        btn_ok.SetActive(true);
        switch (gridState)
        {
            case 1://已签到
                // OnClickOk acts only on state 2; the labels for states 1 and 3 only show status.
                MineUtil.SetValue(btn_ok.transform, StringUtil.readClientLanguage(1009));
                break;
            case 2://可补签
                MineUtil.SetValue(btn_ok.transform, StringUtil.readClientLanguage(1010));
                break;
            case 3://可签到
                MineUtil.SetValue(btn_ok.transform, StringUtil.readClientLanguage(1111));
                break;
            default:
                btn_ok.SetActive(false);
                break;
        }

        UIManager.instance.showPanel(PanelName.SignInfoPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(SignInfoPanel));
    }

    /// <summary>
    /// For a make-up cell, asks for confirmation showing the price and runs OnClickSign when
    /// confirmed.
    /// </summary>
    void OnClickOk(GameObject go)
    {
        switch (gridState)
        {
            case 2://可补签
                // Adding one prices the next make-up, e.g. after two make-ups this month the third
                // tier's price is shown.
                int price = MonthSignInfo.GetCumulativePrice(GlobalDataManager.monthSignData.signRoleData.retroactive + 1); // 获取当前花费几颗钻
                DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112), StringUtil.replaceString(StringUtil.readClientLanguage(1113), price), OnClickSign, StringUtil.readClientLanguage(1010), StringUtil.readClientLanguage(2));
                break;
        }
    }

    /// <summary>
    /// Recomputes the price instead of reusing the shown one, checks the jewel balance before
    /// sending the type 2 request, and hides the popup in both branches.
    /// </summary>
    public void OnClickSign(object obj)
    {
        int price = MonthSignInfo.GetCumulativePrice(GlobalDataManager.monthSignData.signRoleData.retroactive + 1); // 获取当前花费几颗钻
        if (GlobalDataManager.roleData.moneyJewel >= price)
        {
            CmSignMonth cmSign = new CmSignMonth();
            cmSign.type = 2;
            cmSign.day = day;
            SocketManager.GetInstance().SendMessage((short)3511, 2, cmSign, (short)3512);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1114), 1f);
        }

        hide();

    }


    void OnSignCallBack(SocketMessage sm)
    {
        // On success the server's drops go to the reward popup and this panel closes; on failure
        // the server's text is shown for one second and the panel stays open.
        SmSignMonth sign = SocketManager.GetInstance().DeserializeProtoBuf<SmSignMonth>(sm.data);
        if (sign.isOk)
        {
            RewardPanel.instance.showReward(sign.smDropInfo, null);
            hide();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(sign.info, 1f);
        }

    }
}




/// <summary>
/// Pet picker for the planting activity; rows are drawn through a LoopScrollView2 fed with the pets
/// that are not already in use.
/// </summary>
public class ChoosePetPanel : BasePanel
{
	List<ChooseRow> rows;
	int chooseTreeId;
	int chooseManureId;
	UIScrollView scrollView;

	LoopScrollView2 loop;
	protected override void InitComponent()
	{
		base.InitComponent();
		scrollView = transform.FindChild("Scroll View").GetComponent<UIScrollView>();

		rows = new List<ChooseRow>();
		// Six ChooseRow objects are created under the scroll view before LoopScrollView2 is
		// attached.
		for (int i = 0; i < 6; i++)
		{
			GameObject rowPreb = ResouceHelper.AddUIWidget(scrollView.gameObject, "ChooseRow", typeof(ChooseRow));
			rows.Add(rowPreb.GetComponent<ChooseRow>());
		}

		loop = scrollView.gameObject.AddComponent<LoopScrollView2>();
		// Row height and width handed to the loop view.
		loop.height = 115;
		loop.width = 540;
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		MessageCenter.GetInstance().AddEventListener("ChooseWatchPet", OnChoosePet);
		// Runs on every enable; InitData runs it again with the chosen ids, so rows drawn before
		// InitData use the tree and manure ids from the previous call.
		InitPanel();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		MessageCenter.GetInstance().RemoveEventListener("ChooseWatchPet", OnChoosePet);
	}

	public void InitData(int treeId, int manureId)
	{
		chooseTreeId = treeId;
		chooseManureId = manureId;
		InitPanel();
    }

	private void InitPanel()
	{
		List<PetInfo> petInfos = new List<PetInfo>();
		// Activity 2 is the plant-tree record; the as cast yields null if that record is another
		// type.
		PlantTreeData petData = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;

		for (int i = 0; i < GlobalDataManager.petData.pets.Count; i++)
		{
			// Pets the plant data already holds are left out of the list.
			if (!petData.HasPet(GlobalDataManager.petData.pets[i].id))
			{

                petInfos.Add(GlobalDataManager.petData.pets[i]);
            }
		}


        loop.Init(petInfos, OnUpdateRow);
	}

	/// <summary>
	/// Row callback from the loop view; objects that are not PetInfo leave the row unchanged.
	/// </summary>
	void OnUpdateRow(GameObject go, object obj)
	{
		PetInfo pet = obj as PetInfo;
		
		if (pet != null)
		{
			go.GetComponent<ChooseRow>().InitSprite(pet, chooseTreeId, chooseManureId);
		}
	}

    /// <summary>
    /// Any "ChooseWatchPet" event closes the picker, whatever its payload.
    /// </summary>
    void OnChoosePet(object obj)
	{
		hide();
    }


}

/// <summary>
/// One picker row; it keeps its pet so a click can post it.
/// </summary>
public class ChooseRow:MonoBehaviour
{
	PetInfo data;
	UISprite outline;
	UISprite icon;
	UILabel txt_name;
	UILabel txt_fighting;
	UILabel txt_addtion;

	void Awake()
	{
		outline = transform.FindChild("outline").GetComponent<UISprite>();
		icon = transform.FindChild("outline/icon").GetComponent<UISprite>();
		txt_name = transform.FindChild("txt_name").GetComponent<UILabel>();
		txt_fighting = transform.FindChild("txt_fighting").GetComponent<UILabel>();
		txt_addtion = transform.FindChild("txt_addtion").GetComponent<UILabel>();
	}

	void OnEnable()
	{
		UIEventListener.Get(gameObject).onClick = OnClickRow;
	}

	void OnClickRow(GameObject go)
	{
		// Posts the pet stored by InitSprite, which is null if the row was never filled.
		MessageCenter.GetInstance().PostEvent("ChooseWatchPet", data);
	}

	public void InitSprite(PetInfo pet, int treeId, int manureId)
	{
		data = pet;
		outline.spriteName = ItemConst.GetItemQuality((int)pet.grade);
		MineUtil.SetSprite(icon, "atlaes_monsticon|MonsterIcon", pet.GetHeadIcon());
		txt_name.text = pet.name_color;
		// Attack from the battle formula, rounded to the nearest whole number.
		txt_fighting.text = StringUtil.replaceString(StringUtil.readClientLanguage(1116), Mathf.RoundToInt(BattleFormula.GetPetAtk(pet)));
        PlantTreeData treeData = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;

		// Built only to carry the tree id into the bonus lookup.
		PlantTreeInfo info = new PlantTreeInfo();
		info.id = treeId;


		// Converts the bonus fraction to a whole percentage, e.g. 0.153 becomes 15.
		int rate = Mathf.RoundToInt((float)(treeData.GetAddtitionHarvest(info.id, manureId, pet.id) * 100f));
		txt_addtion.text = StringUtil.replaceString(StringUtil.readClientLanguage(1907), rate);
	}

}

/// <summary>
/// One planting plot with three looks: locked, open and empty, or planted with a tree whose fruits
/// grow with progress. Its countdown lives in data.plantTime, which it reduces in place.
/// </summary>
public class PlantLand:MonoBehaviour
{
	msg.MsgLandData data;
	/// <summary>
	/// Set by SetTreeState once growth is complete; switches a click from accelerate to harvest.
	/// </summary>
	bool isReceive;
	Vector2 historySize;
	Vector2 historyCenter;
	/// <summary>
	/// Children of the current tree prefab, shown in order as growth advances.
	/// </summary>
	List<GameObject> fruits;

	GameObject open;
	GameObject time;
	UILabel txt_desc;
	UILabel txt_time;

	UIWidget treeContent;
	Transform tree;
	BoxCollider collider;
	UISprite bg;

	void Awake()
	{
		open = transform.FindChild("open").gameObject;
		time = transform.FindChild("time").gameObject;
		txt_desc = transform.FindChild("open/txt_desc").GetComponent<UILabel>();
		txt_time = transform.FindChild("time/txt_time").GetComponent<UILabel>();
		treeContent = transform.FindChild("tree").GetComponent<UIWidget>();
		collider = transform.GetComponent<BoxCollider>();
		bg = transform.FindChild("bg").GetComponent<UISprite>();
		historySize = collider.size;
		historyCenter = collider.center;
	}

	void OnEnable()
	{
		UIEventListener.Get(gameObject).onClick = OnClickLand;
	}

	void OnDisable()
	{
		// Removes the instantiated tree so the next InitSprite builds a new one.
		if (treeContent.transform.childCount > 0)
		{
			Destroy(treeContent.transform.GetChild(0).gameObject);
		}
	}

	/// <summary>
	/// Locked land checks the role level, empty land opens the planting panel, a growing tree
	/// offers paid acceleration, and a ripe tree is harvested.
	/// </summary>
	void OnClickLand(GameObject go)
	{
		if (data.open)
		{
			if (data.treeId != 0)
			{
				if (!isReceive)
				{
					// 加速
					PlantTreeData treeData = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;
					// The price is taken from the land's current data, including its counted-down
					// time.
					long needJewel = treeData.GetAcceleratePrice(data);
					string harvestDesc = treeData.GetHarvestDesc(data.treeId, data.manureId, data.petTemplateId, data.petBattleNum);
					DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112), StringUtil.replaceString(StringUtil.readClientLanguage(1722), needJewel, harvestDesc), delegate(object a)
					{
						// The balance is checked again when confirming; if it is short nothing is
						// sent.
						if (GlobalDataManager.roleData.moneyJewel >= needJewel)
						{
							msg.CmAccelerate cmAccelrate = new msg.CmAccelerate();
							cmAccelrate.landId = data.landId;
							// Sends the locally counted-down time along with the land id.
							cmAccelrate.plantTime = data.plantTime;
							SocketManager.GetInstance().SendMessage((short)2007, 2, cmAccelrate, (short)2008);
						}
					}, StringUtil.readClientLanguage(1723));
				}
				else
				{
					// 收获
					PlantMainPanel.chooseLandID = data.landId;
					// The land id recorded just before is what PlantMainPanel.OnHarvestCallBack
					// reads to clear the right land.
					msg.CmHarvest cmHarvest = new msg.CmHarvest();
					cmHarvest.landId = data.landId;
					SocketManager.GetInstance().SendMessage((short)2009, 2, cmHarvest, (short)2010);
				}
			}
			else
			{
				// Remembers the land before opening the planting panel.
				PlantMainPanel.chooseLandID = data.landId;
				UIManager.instance.showPanel(PanelName.PlantTreePanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PlantTreePanel));
			}
		}
		else
		{
			// The land opens at a role level; at or above it the unlock confirmation is shown,
			// otherwise a tip names the level.
			int openLv = PlantLandInfo.GetRoleLv(data.landId);

			if (GlobalDataManager.roleData.lv >= openLv)
			{
				PlantMainPanel.chooseLandID = data.landId;
				UIManager.instance.showPanel(PanelName.PlantTreeConfirmPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(PlantTreeConfirmPanel));
			}
			else
			{
				FeedBackPanel.instance.ShowPanel(StringUtil.replaceString(StringUtil.readClientLanguage(1724), openLv), 1f);
			}
        }
    }

	public void InitSprite(msg.MsgLandData landData, float historyTime)
	{
		data = landData;
		// Shown by default and hidden only for planted land.
		bg.gameObject.SetActive(true);

		if (data.open)
		{
			if (data.treeId != 0)
			{
				//已种植
				open.SetActive(false);
				time.SetActive(true);
				bg.gameObject.SetActive(false);
				treeContent.gameObject.SetActive(true);

				// Any previous tree is removed before InitTree adds the new one.
				if (treeContent.transform.childCount > 0)
				{
					Destroy(treeContent.transform.GetChild(0).gameObject);
				}

				InitTree(data.treeId, historyTime);
			}
			else
			{
				//没种植
				open.SetActive(true);
				time.SetActive(false);
				// Non-planted plots get a fixed 140 by 180 hit box raised by 70; planted plots
				// take the tree's size in InitTree.
				collider.size = new Vector3(140, 180);
				collider.center = new Vector3(0, 70);
				txt_desc.text = StringUtil.readClientLanguage(1740);
				treeContent.gameObject.SetActive(false);
			}
		}
		else
		{
			//未开放
			open.SetActive(true);
			time.SetActive(false);

			int lv = PlantLandInfo.GetRoleLv(data.landId);
			collider.size = new Vector3(140, 180);
			collider.center = new Vector3(0, 70);

			// Below the opening level the label names it; at or above it shows the unlock prompt.
			if (lv > GlobalDataManager.roleData.lv)
			{

                txt_desc.text = StringUtil.replaceString(StringUtil.readClientLanguage(1430), lv);
			}
			else
			{
				txt_desc.text = StringUtil.readClientLanguage(1741);
			}
		}
	}

	/// <summary>
	/// Takes delayTime seconds off the millisecond countdown and stops at zero, e.g. 60 removes
	/// 60000 and 40000 left becomes 0. Lands with no time left or with tree id -1 are skipped.
	/// </summary>
	public void RefreshTime(float delayTime)
	{
		if (data.open && data.treeId != -1 && data.plantTime > 0)
		{
			data.plantTime = (long)(data.plantTime - delayTime * 1000);

			if (data.plantTime <= 0)
			{
				data.plantTime = 0;
			}

			SetTreeState();
		}
	}

	/// <summary>
	/// Maps tree ids 1 to 4 to their prefabs; any other id adds no tree and leaves the countdown
	/// untouched.
	/// </summary>
	void InitTree(int treeId, float historyTime)
	{
		string prefabName = null;

		switch (treeId)
		{
			case 1:
				prefabName = "MoneyTree";
				break;
			case 2:
				prefabName = "JewelTree";
				break;
			case 3:
				prefabName = "ExpTree";
				break;
			case 4:
				prefabName = "CloneTree";
				break;
		}

		if (prefabName == null)
		{
			return;
		}

		tree = ResouceHelper.AddUIWidget(treeContent.gameObject, prefabName).transform;

		// The list is reused across rebuilds and refilled from the new tree.
		if (fruits == null)
		{
			fruits = new List<GameObject>();
		}
		else
		{
			fruits.Clear();
		}

		// Every direct child of the prefab root counts as a fruit, in child order.
		for (int i = 0; i < tree.childCount; i++)
		{
			fruits.Add(tree.GetChild(i).gameObject);
		}

		tree.gameObject.SetActive(true);
		// The hit box takes the tree texture's size, and the offset rests the tree's base on the
		// content's bottom edge, e.g. a 200-high tree in 300-high content sits at -50, so its base
		// is at -150 like the content's.
		collider.size = new Vector2(tree.GetComponent<UITexture>().width, tree.GetComponent<UITexture>().height);
		collider.center = new Vector2(0, tree.GetComponent<UITexture>().height / 2 - treeContent.height / 2);
		tree.transform.localPosition = new Vector2(0, tree.GetComponent<UITexture>().height / 2 - treeContent.height / 2);

		// plantTime is milliseconds remaining and is stored on the shared land data, so the
		// seconds since historyTime (when it was last brought up to date) are taken off whenever
		// the tree is rebuilt. e.g. 5 s elapsed takes 5000 off.
		data.plantTime = (long)(data.plantTime - (Time.time - historyTime) * 1000);
		SetTreeState();
	}


	/// <summary>
	/// Progress is the elapsed share of the total grow time. E.g. total 10000 ms with 3000 left
	/// gives 7000 spent, rate 0.7, fruit grade 3. Once the remaining time is zero or below, the
	/// tree is ripe and no fruit grade is applied.
	/// </summary>
	void SetTreeState()
	{
		PlantTreeInfo treeInfo = new PlantTreeInfo();
		treeInfo.id = data.treeId;
		// The total grow time depends on the manure used.
		long allTime = treeInfo.GetTime( data.manureId);
		long spendTime = allTime - data.plantTime;
		double rate = (double)spendTime / allTime;

		if (spendTime >= allTime)
		{
			txt_time.text = StringUtil.readClientLanguage(1800);
			isReceive = true;
		}
		else
		{
			// Shows the remaining time; keeping isReceive false makes a click offer acceleration.
			txt_time.text = MineUtil.CountDateShort(data.plantTime);
			isReceive = false;
            
            
            // Progress is split into five bands of 20 percent each.
            if (rate <= 0.2)
			{
				SetTreeFruits(0);
            }
            else if (rate > 0.2 && rate <= 0.4)
			{
				SetTreeFruits(1);
			}
            else if (rate > 0.4 && rate <= 0.6)
			{
				SetTreeFruits(2);
			}
            else if (rate > 0.6 && rate <= 0.8)
			{
				SetTreeFruits(3);
			}
			else
			{
				SetTreeFruits(4);
			}
		}
	}

	/// <summary>
	/// Maps grade 0 to 4 to 0, 2, 4, 6 or 8 visible fruits; a tree with fewer children shows all of
	/// them, and children past the count are hidden.
	/// </summary>
	void SetTreeFruits(int grade)
	{
		int number = 0;

		switch (grade)
		{
			case 0:
				number = 0;
				break;
			case 1:
				number = 2;
				break;
			case 2:
				number = 4;
				break;
			case 3:
				number = 6;
				break;
			case 4:
				number = 8;
				break;
		}

		for (int i = 0; i < fruits.Count; i++)
		{
			if (i < number)
			{
				fruits[i].gameObject.SetActive(true);
			}
			else
			{
				fruits[i].gameObject.SetActive(false);
			}
		}
	}
}

/// <summary>
/// Main planting screen; it owns the three land tiles, the countdown timer and the harvest and
/// accelerate replies.
/// </summary>
public class PlantMainPanel : BasePanel
{
	List<PlantLand> lands;
	/// <summary>
	/// Shared with PlantLand clicks and reset to -1 by InitPanel.
	/// </summary>
	public static int chooseLandID = -1;

	GameObject btn_return;
	/// <summary>
	/// Seconds between countdown ticks, and also the time each tick takes off every land.
	/// </summary>
	float refreshTime = 60;


	PlantTreeData GetData()
	{
		return GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;
	}

	protected override void InitComponent()
	{
		base.InitComponent();
		btn_return = transform.FindChild("btn_return").gameObject;
		lands = new List<PlantLand>();
		// Tile order matches land ids 1 to 3 used in InitPanel.
		lands.Add(transform.FindChild("land1").gameObject.AddComponent<PlantLand>());
		lands.Add(transform.FindChild("land2").gameObject.AddComponent<PlantLand>());
		lands.Add(transform.FindChild("land3").gameObject.AddComponent<PlantLand>());
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		UIEventListener.Get(btn_return).onClick = OnClickReturn;
		MessageCenter.GetInstance().addObsever(2010, 2, OnHarvestCallBack);
		MessageCenter.GetInstance().addObsever(2008, 2, OnAccelerateCallBack);
		MessageCenter.GetInstance().AddEventListener("UpdateLandData", OnLandDataUpdate);
		InitPanel();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		MessageCenter.GetInstance().removeObserver(2010, 2, OnHarvestCallBack);
		MessageCenter.GetInstance().removeObserver(2008, 2, OnAccelerateCallBack);
		MessageCenter.GetInstance().RemoveEventListener("UpdateLandData", OnLandDataUpdate);

		// Ticking stops while hidden; historyTime lets InitTree take off the missed time on the
		// next show.
		CancelInvoke("RefreshTime");

		// The unlock confirmation is closed together with this panel.
		if (UIManager.instance.isDisplayUI(PanelName.PlantTreeConfirmPanel))
		{
			UIManager.instance.getPanel(PanelName.PlantTreeConfirmPanel).hide();
		}
	}

	void OnClickReturn(GameObject go)
	{
		hide();
		UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
	}

	void InitPanel()
	{
		// A value other than -1 marks a newly unlocked land; the tip shows once and the marker is
		// cleared.
		if (GetData().unlockLandID != -1)
		{
			TipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(2008));
			GetData().unlockLandID = -1;
		}

		// OnHarvestCallBack reads this id before calling here, so the reset does not affect the
		// land it clears.
		chooseLandID = -1;

		for (int i = 0; i < lands.Count; i++)
		{
			int id = i + 1;
			// Every land takes off the time since the same historyTime when its tree is built.
			lands[i].InitSprite(GetData().GetLandData(id), GetData().historyTime);
		}
		// Stamped after all lands are drawn so the next rebuild only takes off later time.
		GetData().historyTime = Time.time;

		CancelInvoke("RefreshTime");
		// Cancelling first keeps a single repeating timer; the first tick comes refreshTime
		// seconds after drawing.
		InvokeRepeating("RefreshTime", refreshTime, refreshTime);
	}

	void OnHarvestCallBack(SocketMessage sm)
	{
		msg.SmHarvest sh = SocketManager.GetInstance().DeserializeProtoBuf<msg.SmHarvest>(sm.data);

		if (sh.bor)
		{
			// Clears the harvested land locally, then redraws it as empty before showing the
			// rewards.
			msg.MsgLandData data = GetData().GetLandData(chooseLandID);
			data.manureId = 0;
			data.treeId = 0;
			data.petTemplateId = 0;
			data.petBattleNum = 0;
			data.plantTime = 0;
			InitPanel();
			RewardPanel.instance.showReward(sh, null);
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(sh.info, 1f);
		}
	}

	void OnAccelerateCallBack(SocketMessage sm)
	{
		msg.SmAccelerate sa = SocketManager.GetInstance().DeserializeProtoBuf<msg.SmAccelerate>(sm.data);

		if (sa.bor)
		{
			// Only the stored data changes here; tiles redraw through InitPanel, which runs on
			// enable, after a harvest and on the "UpdateLandData" event.
			GetData().updateData(sa.msgLandData);
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(sa.info, 1f);
		}
	}

	/// <summary>
	/// Each tick takes refreshTime seconds off every land, then restamps historyTime.
	/// </summary>
	void RefreshTime()
	{

		for (int i = 0; i < lands.Count; i++)
		{
			lands[i].RefreshTime(refreshTime);
		}
		GetData().historyTime = Time.time;
	}

	/// <summary>
	/// Any payload triggers a full redraw.
	/// </summary>
	void OnLandDataUpdate(object obj)
	{

		InitPanel();
	}
}
