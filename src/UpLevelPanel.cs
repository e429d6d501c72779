/*
 * Lets the player feed experience potions to the pet held by PetPanel and previews the result
 * before sending it. Each child of down becomes an ExpItemGrid for one type-1 item ID. Potion
 * clicks and the auto button change each grid's remaining count and the shared nowAddExp total.
 * CalculateExpToLevel turns that total into a preview level and stat gains. OnClickUpLevel sends
 * 5002 with the used amounts, and a successful 5003 reply redraws from PetPanel's data.
 */
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages.PetMessage;
using Material = com.talneria.game.logic.messages.PetMessage.Material;

public class UpLevelPanel : BasePanel
{
	private Transform trans;
	private UILabel txt_level;
	private UISlider expBar;
	private UILabel txt_exp;
	private GameObject btn_Auto;
	private GameObject btn_UpLevel;
	private UISprite content;
	//攻击
	private UILabel txt_attack;
	private UILabel txt_magicAtt;
	//防御
	private UILabel txt_defense;
	//魔防
	private UILabel txt_magicDefense;
	//生命
	private UILabel txt_blood;
	//魔法
	private UILabel txt_mana;
	//命中
	private UILabel txt_shooting;
	//抗击打
	private UILabel txt_antiknock;
	//速度
	private UILabel txt_speed;
	//暴击
	private UILabel txt_crit;
	//闪避
	private UILabel txt_dodge;

	private Transform down;

	private List<ExpItemGrid> expGrids;

	/// <summary>
	/// Type-1 item IDs, matched to down's children by index, so it needs at least as many entries
	/// as down has children.
	/// </summary>
	private List<int> items;

	/// <summary>
	/// Set by RefreshContent from PetPanel's data; every handler reads it, so it must be filled
	/// before any click arrives.
	/// </summary>
	private PetInfo pet=null;

	/// <summary>
	/// Experience chosen but not yet sent, summed over all grids; reset whenever the grids are
	/// rebuilt or cleared.
	/// </summary>
	private long nowAddExp=0;   //目前已经消耗的经验值

	protected override void InitComponent ()
	{
		base.InitComponent ();
		trans = this.transform;

		txt_level = trans.FindChild ("txt_level").GetComponent<UILabel> ();
		expBar = trans.FindChild ("ExpBar").GetComponent<UISlider> ();
		txt_exp = expBar.transform.FindChild ("txt_value").GetComponent<UILabel> ();
		btn_Auto = trans.FindChild ("btn_Auto").gameObject;
		btn_UpLevel = trans.FindChild ("btn_UpLevel").gameObject;
		content = trans.FindChild ("content").GetComponent<UISprite> ();
		txt_attack = content.transform.FindChild ("txt_attack").GetComponent<UILabel> ();
		txt_magicAtt = content.transform.FindChild ("txt_magicAtt").GetComponent<UILabel> ();
		txt_defense = content.transform.FindChild ("txt_defense").GetComponent<UILabel> ();
		txt_magicDefense = content.transform.FindChild ("txt_magicDefense").GetComponent<UILabel> ();
		txt_blood = content.transform.FindChild ("txt_blood").GetComponent<UILabel> ();
		txt_shooting = content.transform.FindChild ("txt_shooting").GetComponent<UILabel> ();
		txt_antiknock = content.transform.FindChild ("txt_antiknock").GetComponent<UILabel> ();
		txt_speed = content.transform.FindChild ("txt_speed").GetComponent<UILabel> ();
		txt_crit = content.transform.FindChild ("txt_crit").GetComponent<UILabel> ();
		txt_dodge = content.transform.FindChild ("txt_dodge").GetComponent<UILabel> ();
		txt_mana=content.transform.FindChild ("txt_mana").GetComponent<UILabel> ();
		down = trans.FindChild ("down");

		items = MineUtil.GetPetItemIDByType (1);
	}

	/// <summary>
	/// Rebuilds the grid list from down's children on each open, then shows the pet's real state
	/// and clears all picks through RefreshPanel.
	/// </summary>
	void InitPanelData ()
	{
		if (expGrids == null) {
			expGrids = new List<ExpItemGrid> ();
		}
		nowAddExp = 0;
		expGrids.Clear ();
		for (int i = 0; i < down.childCount; i++) {
			var item = down.GetChild (i).gameObject;
			// Each child gets an ExpItemGrid bound to the item ID at the same index.
			var grid = DLLManager.instance.AddComponent (item, typeof(ExpItemGrid)) as ExpItemGrid;
			grid.InitGrid (items[i]);
			expGrids.Add (grid);
		}

		RefreshPanel ();

	}

	/// <summary>
	/// Reads the pet from PetPanel, writes each stat label wrapped in NGUI colour markup, and
	/// stores the pet in pet. Whichever of attack or magic attack is positive decides which label
	/// shows; if neither is positive, visibility stays as it was.
	/// </summary>
	void RefreshContent(){
		var pet_panel = UIManager.instance.getPanel (PanelName.PetPanel) as PetPanel;
		var addPet = pet_panel.data;

		MineUtil.SetValue(txt_attack.transform,"[643537]"+addPet.attack+"[-]");
		MineUtil.SetValue(txt_magicAtt.transform,"[643537]"+addPet.magicAttack+"[-]");
		if (addPet.attack > 0) {
			txt_attack.gameObject.SetActive (true);
			txt_magicAtt.gameObject.SetActive (false);
		} else if (addPet.magicAttack>0) {
			txt_attack.gameObject.SetActive (false);
			txt_magicAtt.gameObject.SetActive (true);
		}
		MineUtil.SetValue(txt_defense.transform,"[643537]"+addPet.defense+"[-]");
		MineUtil.SetValue(txt_magicDefense.transform,"[643537]"+addPet.magicDefense+"[-]");
		if (addPet.attack > 0) {
			txt_attack.gameObject.SetActive (true);
			txt_magicAtt.gameObject.SetActive (false);
		} else if (addPet.magicAttack>0) {
			txt_attack.gameObject.SetActive (false);
			txt_magicAtt.gameObject.SetActive (true);
		}
		MineUtil.SetValue(txt_blood.transform,"[643537]"+addPet.hp+"[-]");
		MineUtil.SetValue(txt_mana.transform,"[643537]"+addPet.mp+"[-]");
		MineUtil.SetValue(txt_crit.transform,"[643537]"+addPet.crit+"[-]");
		MineUtil.SetValue (txt_shooting.transform, "[643537]" + addPet.shooting + "[-]");
		MineUtil.SetValue (txt_antiknock.transform, "[643537]" + addPet.antiknock + "[-]");
		MineUtil.SetValue (txt_speed.transform, "[643537]" + addPet.speed + "[-]");
		MineUtil.SetValue (txt_dodge.transform, "[643537]" + addPet.dodge + "[-]");
		txt_level.text = "Lv." + addPet.level;
		pet = addPet;
	}

	void RefreshPanel ()
	{
		nowAddExp=0;
		RefreshContent ();
		// Fraction of the current level already earned; float division, so 50 of 200 gives 0.25.
		expBar.value = pet.exp * 1f / pet.needExp * 1f;
		MineUtil.SetValue (expBar.transform, pet.exp + "/" + pet.needExp);

		// Clears every grid's pick, to match nowAddExp being reset above.
		for (int i = 0; i < expGrids.Count; i++) {
			expGrids [i].SetNull ();
		}

	}

	protected override void OnPanelEnable ()
	{
		base.OnPanelEnable ();
		UIEventListener.Get (btn_Auto).onClick = OnClickAuto;
		UIEventListener.Get (btn_UpLevel).onClick = OnClickUpLevel;
        MessageCenter.GetInstance().addObsever(5003, 2, UpLevelCallBack);
		MessageCenter.GetInstance().AddEventListener("ExpItemNumAdd",OnItemGridNumAdd);
		MessageCenter.GetInstance().AddEventListener("ExpItemNumReduce",OnItemGridNumReduce);
		InitPanelData ();
	}

	protected override void OnPanelDisable ()
	{
		base.OnPanelDisable ();
        MessageCenter.GetInstance().removeObserver(5003, 2, UpLevelCallBack);
		MessageCenter.GetInstance().RemoveEventListener("ExpItemNumAdd",OnItemGridNumAdd);
		MessageCenter.GetInstance().RemoveEventListener("ExpItemNumReduce",OnItemGridNumReduce);
	}

	/// <summary>
	/// Walks the grids in child order and picks potions until the experience needed to reach the
	/// role's level is covered; grids reached after that are cleared.
	/// </summary>
	void OnClickAuto (GameObject go)
	{
		// Experience still missing to bring the pet up to the role's level.
		long needExp = GetMaxLevelExp()-pet.exp;   //还需多少经验
		nowAddExp=0;
		for (int i = 0; i < expGrids.Count; i++) {
			int nowNum=0;   //已消耗的数量
			int num = GlobalDataManager.packData.GetPackItemCount (expGrids[i].itemID);  
			long needItemExp=expGrids[i].itemExp*num;
			if(needExp>0 && num!=0){
				// Example: 1000 needed and five 300-exp potions give 1500, a surplus of 500, so p
				// = 1. Four potions are picked and nowAddExp grows by 1000, not 1200.
				if(needItemExp>needExp){
					long surplusExp=needItemExp-needExp;   //超出的经验值
					nowAddExp+=needExp;
					int p=(int)(surplusExp/expGrids[i].itemExp);  //剩余使用的道具数量
					nowNum=num-p;
					needExp=0;

				}else if(needItemExp==needExp){
					needExp=0;
					nowNum=num;
					nowAddExp+=needItemExp;
					// An exactly matching stack is used in full; the grid is marked below like the others.
				}
				else{
					needExp-=needItemExp;
					nowAddExp+=needItemExp;
					nowNum=num;
				}

				// The count passed on is the stock left after this grid's pick; OnClickUpLevel
				// later subtracts that value from the pack count.
				int nowHas = GlobalDataManager.packData.GetPackItemCount (expGrids[i].itemID)-nowNum;
				expGrids[i].SetHasItem (nowHas);
			}
			else{
				// A grid reached after the need is met, or with none in the pack, is cleared.
				expGrids[i].SetNull();
			}

		}

		CalculateExpToLevel ();
	}

	/// <summary>
	/// 计算经验值增加后等级
	/// </summary>
	private void CalculateExpToLevel(){
		int nowLevel = pet.level;
		long pet_exp = pet.exp+nowAddExp;
		// The bar shows the whole pending total against the current level's need, before any
		// level-ups are subtracted.
		expBar.value = pet_exp * 1f / pet.needExp * 1f;

		MineUtil.SetValue (expBar.transform, pet_exp + "/" + pet.needExp);
		int i = 0;
		// Example: a total of 250 with costs of 100 and then 120 leaves 30 after two steps. The
		// next cost is more than 30, so nowLevel ends two above pet.level.
		do {
			long targetLevelExp = MineUtil.GetTargetLevelExp ((int)pet.grade, pet.level + i);
			if (pet_exp >= targetLevelExp) {
				pet_exp -= targetLevelExp;
				nowLevel += 1;
			} else {
				break;
			}
			i += 1;
		} while(pet_exp>0);

		// Without a level gain, the labels go back to the pet's present stats.
		if (nowLevel > pet.level) {
			RefreshPreviewProperty (nowLevel);
		} else {
			RefreshContent();
		}
	}

	/// <summary>
	/// 预览升级后宠物的属性
	/// </summary>
	/// <param name="level">Level.</param>
	private void RefreshPreviewProperty(int level){
		// The preview pet is built fresh with only identity, level and star fields copied; its stats
		// are read from the config for those, so they are the preview level's.
		PetInfo addPet = new PetInfo ();
		addPet.id = pet.id;
		addPet.level = level;
		addPet.evolutionGrade = pet.evolutionGrade;
		addPet.starLevel = pet.starLevel;
		addPet.starLevelExp = pet.starLevelExp;

		// Only stats that grow are rewritten with their gain; the other labels keep their current
		// text.
		if (level > pet.level) {
			if  (addPet.attack - pet.attack > 0) {
				MineUtil.SetValue (txt_attack.transform, SetPreviewProperty (pet.attack.ToString (), (addPet.attack-pet.attack).ToString ()));
			}
			if (addPet.magicAttack-pet.magicAttack>0) {
				MineUtil.SetValue(txt_magicAtt.transform,SetPreviewProperty(pet.magicAttack.ToString(),(addPet.magicAttack-pet.magicAttack).ToString()));
			}
			if (addPet.defense - pet.defense > 0) {
				MineUtil.SetValue (txt_defense.transform, SetPreviewProperty (pet.defense.ToString (), (addPet.defense-pet.defense).ToString ()));
			}
			if (addPet.magicDefense-pet.magicDefense>0) {
				MineUtil.SetValue(txt_magicDefense.transform,SetPreviewProperty(pet.magicDefense.ToString(),(addPet.magicDefense-pet.magicDefense).ToString()));
			}
			if (addPet.hp - pet.hp > 0) {
				MineUtil.SetValue (txt_blood.transform, SetPreviewProperty (pet.hp.ToString (), (addPet.hp-pet.hp).ToString ()));
			}
			if (addPet.mp - pet.mp > 0) {
				MineUtil.SetValue (txt_mana.transform, SetPreviewProperty (pet.mp.ToString (), (addPet.mp-pet.mp).ToString ()));
			}
			if (addPet.crit - pet.crit > 0) {
				MineUtil.SetValue (txt_crit.transform, SetPreviewProperty (pet.crit.ToString (), (addPet.crit-pet.crit).ToString ()));
			}
			if (addPet.shooting - pet.shooting > 0) {
				MineUtil.SetValue (txt_shooting.transform, SetPreviewProperty (pet.shooting.ToString (), (addPet.shooting-pet.shooting).ToString ()));
			}
			if (addPet.antiknock - pet.antiknock > 0) {
				MineUtil.SetValue (txt_antiknock.transform, SetPreviewProperty (pet.antiknock.ToString (), (addPet.antiknock-pet.antiknock).ToString ()));
			}
			if (addPet.speed - pet.speed > 0) {
				MineUtil.SetValue (txt_speed.transform, SetPreviewProperty (pet.speed.ToString (), (addPet.speed - pet.speed).ToString ()));
			}
			if (addPet.dodge - pet.dodge > 0) {
				MineUtil.SetValue (txt_dodge.transform, SetPreviewProperty (pet.dodge.ToString (), (addPet.dodge-pet.dodge).ToString ()));
			}
		}
		// The level label uses client text 1433, filled with the current and preview levels.
		txt_level.text = 
			StringUtil.replaceString(StringUtil.readClientLanguage(1433),new object[]{pet.level,level});
	}

	/// <summary>
	/// Base value in one colour, then "+gain" in another; for example, 120 and 15 become
	/// [643537]120[-][75AF77]+15[-].
	/// </summary>
	string SetPreviewProperty(string p1,string p2){
		return "[643537]"+p1 + "[-][75AF77]+" + p2+"[-]";
	}

	void OnClickReturn (GameObject go)
	{
		hide ();
	}

	/// <summary>
	/// Sends one material per picked grid, using the pack count minus the grid's remaining count as
	/// the amount. If no grid has a nonzero amount, only the 1434 prompt shows.
	/// </summary>
	void OnClickUpLevel (GameObject go)
	{
		CmAddPetLvExp req = new CmAddPetLvExp ();
		req.petId = pet.id;
		bool sendNull=true;
		for (int i = 0; i < expGrids.Count; i++) {
			// Example: 7 in the pack with 3 left in the grid means 4 are used.
			int nowHas = GlobalDataManager.packData.GetPackItemCount (expGrids [i].itemID) - expGrids[i].num;
			if (expGrids [i].isHas && nowHas != 0) {
				Material material=new Material();
				material.itemTemplateId=expGrids[i].itemID;
				material.useItemCount=nowHas;
				req.material.Add(material);
				sendNull=false;
			}
		}

		if (!sendNull) {
            SocketManager.GetInstance().SendMessage((short)5002, 2, req, (short)5003);
		} else {
			FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1434),1f);
		}
	}

    /// <summary>
    /// On success the panel redraws from PetPanel's data, clears the picks and posts PetUpLevel; on
    /// failure the server's info text is shown.
    /// </summary>
    void UpLevelCallBack(SocketMessage msg)
    {
		SmAddPetLvExp rsp = SocketManager.GetInstance().DeserializeProtoBuf<SmAddPetLvExp> (msg.data);
		if (rsp.isOk) {
			RefreshPanel ();
			FeedBackPanel.instance.ShowPanel (StringUtil.readClientLanguage (1435), 1f);
			MessageCenter.GetInstance ().PostEvent ("PetUpLevel", null);
		} else {
			FeedBackPanel.instance.ShowPanel (rsp.info, 1f);
		}
    }

	/// <summary>
	/// Handles a potion click for type-1 items only: it takes one from the grid's remaining count,
	/// adds its exp, and redraws the preview.
	/// </summary>
	void OnItemGridNumAdd(object obj){
		ExpItemGrid grid = obj as ExpItemGrid;
		int type = MineUtil.GetPetItemTypeById (grid.itemID);
		if (type==1) {
			long needExp = GetMaxLevelExp()-pet.exp;
			// Picking is allowed only while the pet is below the role's level.
			if (grid.num > 0 && pet.level < GlobalDataManager.roleData.lv) {
				// The check runs before the add, so the last potion can pass the need: 900 chosen
				// of 1000 with a 300-exp potion reaches 1200.
				if(nowAddExp<=needExp){
					nowAddExp+=grid.itemExp;
					grid.num--;
					grid.SetHasItem(grid.num);
					CalculateExpToLevel();
				}else {
					FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1500),1f);
				}
			}else if(grid.num>0&&pet.level>=GlobalDataManager.roleData.lv){
				FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1500),1f);
			}else {
				// With none left in the grid, the item's source panel opens instead.
				ItemOutputInfoPanel.instance.InitPanel(grid.itemID);
			}
		}
	}

	/// <summary>
	/// Sums the requirement of each level from the pet's level up to one below the role's level, so
	/// a pet at 10 with a role at 12 adds the costs of levels 10 and 11. The result is zero when
	/// the pet is not below the role.
	/// </summary>
	private long GetMaxLevelExp(){
		int tempLevel = GlobalDataManager.roleData.lv;
		int upLvNum = tempLevel - pet.level;
		long totalExp = 0;
		for (int j = 0; j < upLvNum; j++) {
			totalExp += MineUtil.GetTargetLevelExp ((int)pet.grade, pet.level + j);
		}
		return totalExp;
	}

	/// <summary>
	/// Undoes one potion pick for type-1 items: it gives the potion back to the grid, takes its exp
	/// off nowAddExp and redraws the preview.
	/// </summary>
	void OnItemGridNumReduce(object obj){
		ExpItemGrid grid = obj as ExpItemGrid;
		int num = GlobalDataManager.packData.GetPackItemCount (grid.itemID);
		int type = MineUtil.GetPetItemTypeById (grid.itemID);

		if (type==1) {
			long needExp=GetMaxLevelExp ()-pet.exp;
			// Gated on the total across all grids and on this grid having potions chosen.
			if(nowAddExp>0 && grid.num<num){
				nowAddExp-=grid.itemExp;
				grid.num++;
				if(grid.num>num){
					grid.SetNull();
					CalculateExpToLevel();
				}else{
					grid.SetHasItem(grid.num);
					CalculateExpToLevel();
				}
			}
		}
	}

	private void InitLanguage(){

	}

}
