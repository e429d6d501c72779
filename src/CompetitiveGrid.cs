/*
 * Renders one opponent card in the arena challenge list. Awake caches the labels and adds a
 * PKTeamGrid to every child of Grid. InitData fills icon, name, power, rank and level, then gives
 * each slot a pet built from the opponent's pet list, or null once the list runs out. The button
 * posts "CompetitiveChallenge" with the stored role id to MessageCenter listeners.
 */
using UnityEngine;

public class CompetitiveGrid : MonoBehaviour {

	UISprite icon;
	GameObject button;
	UILabel txt_name;
	UILabel txt_atk;
    UILabel txt_rank;
    UILabel txt_lv;
	Transform grid;

	/// <summary>
	/// Opponent id from the last InitData; it is null if the button is clicked before any data
	/// arrives.
	/// </summary>
	string roleId;

	void Awake()
	{		
		icon = transform.FindChild("IconBorder/icon").GetComponent<UISprite>();
		button = transform.FindChild("button").gameObject;
		txt_name = transform.FindChild("txt_name").GetComponent<UILabel>();
		txt_atk = transform.FindChild("txt_atk").GetComponent<UILabel>();
        txt_rank = transform.FindChild("txt_rank").GetComponent<UILabel>();
        txt_lv = transform.FindChild("txt_lv").GetComponent<UILabel>();
		grid = transform.FindChild("Grid");
        for (int i = 0; i < grid.childCount; i++)
        {
            // Added here so InitData can fetch PKTeamGrid from each slot; Awake must run before
            // InitData.
            DLLManager.instance.AddComponent(grid.GetChild(i).gameObject, typeof(PKTeamGrid));
        }
	}

	void OnEnable()
	{
		UIEventListener.Get(button).onClick = ClickChallenge;
	}

	void OnDisable()
	{
		UIEventListener.Get(button).onClick -= ClickChallenge;
	}

	public void InitData(com.talneria.game.logic.messages.CompetitiveMessage.DekaronCompetitiveEntryData data)
	{
		// Null data leaves the card showing its previous contents.
		if(data == null)
			return;
		roleId = data.id;

        icon.spriteName = GlobalDataManager.roleData.GetIconByConditions(data.occupation,data.gender);
		txt_name.text = data.name;
		txt_atk.text = "战斗力：" + data.battleNum.ToString();
        txt_rank.text = "排行：" + data.ranking.ToString();
        txt_lv.text = data.lv.ToString();
        // Example: 3 slots and 2 pets fill slots 0 and 1, and slot 2 gets InitGrid(null).
        for (int i = 0; i < grid.childCount;i++)
        {
            PKTeamGrid _grid = grid.GetChild(i).GetComponent<PKTeamGrid>();
            if (i < data.petInfo.Count)
            {
                // Copies the message pet's id, level, star and evolution level into the PetInfo
                // type that PKTeamGrid takes.
                PetInfo _pet = new PetInfo();
                _pet.id = data.petInfo[i].petId;
                _pet.level = data.petInfo[i].lv;
                _pet.starLevel = data.petInfo[i].star;
                _pet.evolutionGrade = data.petInfo[i].evolutionLv;
                _grid.InitGrid(_pet);
            }
            else
            {
                _grid.InitGrid(null);
            }
        }
	}

	void ClickChallenge(GameObject go)
	{
        MessageCenter.GetInstance().PostEvent("CompetitiveChallenge", roleId);
	}
}
