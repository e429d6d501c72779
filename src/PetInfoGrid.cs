/*
 * Shows one pet slot: owned pets show stars, unowned ones show a fragment bar and a summon marker
 * once enough fragments are held. InitGrid sets the display and the state field, which OnClickGrid
 * and CheckAddPoint then read. Pack-update and selection listeners exist only while the grid is
 * enabled.
 */
using System;
using System.Linq;
using com.talneria.game.logic.messages.PetMessage;
using UnityEngine;

public class PetInfoGrid : BasePetGrid
{
	private PetInfo data;
	/// <summary>
	/// 0 means too few fragments, 1 summonable, 2 owned.
	/// </summary>
	private int state;
	//0初始1可召唤2做召唤
	private UISlider debrisBar;
	private UISprite summon;
	private UILabel txt_debris;
	public PetInfoGrid()
	{

	}
	protected override void OnGridAwake()
	{
		base.OnGridAwake();
		debrisBar = transform.FindChild("debris").GetComponent<UISlider>();
		txt_debris = debrisBar.transform.FindChild("txt_value").GetComponent<UILabel>();
		summon = transform.FindChild("summon").GetComponent<UISprite>();
	}

	protected override void OnGridEnable()
	{
		base.OnGridEnable();
		// Pack changes recheck the red point; selection events move the shared highlight.
		MessageCenter.GetInstance().AddEventListener("UpdatePack", CheckAddPoint);
		MessageCenter.GetInstance().AddEventListener("ChoosePetChange", OnChooseGrid);
	}

	protected override void OnGridDisable()
	{
		base.OnGridDisable();
		// Removing the listeners keeps disabled grids from reacting to events.
		MessageCenter.GetInstance().RemoveEventListener("UpdatePack", CheckAddPoint);
		MessageCenter.GetInstance().RemoveEventListener("ChoosePetChange", OnChooseGrid);
	}

	public void InitGrid(PetInfo pet)
	{
		if (pet == null)
			return;
		this.data = pet;
		MineUtil.SetSprite(icon, "atlaes_monsticon|MonsterIcon", pet.GetHeadIcon());
		MineUtil.SetSprite(outline, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality((int)pet.grade));
		if (GlobalDataManager.petData.pets.Contains(pet))
		{
			//已合成
			SetIconGray(false);
			ShowStar(pet);
			state = 2;
			debrisBar.gameObject.SetActive(false);
			summon.gameObject.SetActive(false);
		}
		else
		{
			//未合成
			SetIconGray(true);
			int curDebris = GlobalDataManager.packData.GetPackItemCount(int.Parse(pet.GetDebrisItemID()));
			int maxDebris=pet.GetDebrisCount();
			
			// Fill ratio, e.g. 15 of 30 fragments gives 0.5 and the text 15/30.
			debrisBar.value = (float)curDebris / maxDebris;
			txt_debris.text = curDebris + "/" + maxDebris;
			debrisBar.gameObject.SetActive(true);
			starParent.gameObject.SetActive(false);
			if (curDebris >= maxDebris)
			{
				//碎片够 可召唤
				state = 1;
				summon.gameObject.SetActive(true);
			}
			else
			{
				//碎片不够不够
				state = 0;
				summon.gameObject.SetActive(false);
			}
		}
		// Called after state is set because CheckAddPoint reads it.
		CheckAddPoint(null);
	}

	protected override void OnClickGrid(GameObject go)
	{
		// Every click posts the selection; the synthesis request is sent only when summonable and
		// the bar is full.
		MessageCenter.GetInstance().PostEvent("ChoosePetChange", data.id);
		if (state == 1 && debrisBar.value >= 1)
		{
			CmPetSynthesis synthesis = new CmPetSynthesis();
			synthesis.petId = data.id;
			SocketManager.GetInstance().SendMessage(5010, 2, synthesis, 5011);
		}
	}

	private void OnChooseGrid(object obj)
	{
		// A null payload becomes 0; only the grid whose pet id matches takes the shared highlight.
		int id = obj != null ? (int)obj : 0;
		if (id == this.data.id)
		{
			PetManagerPanel.chooseEffect.parent = this.transform;
			PetManagerPanel.chooseEffect.localPosition = Vector3.zero;
			PetManagerPanel.chooseEffect.GetComponent<UISpriteSelf>().SetGray(false);
		}

	}

	void CheckAddPoint(object obj)
	{
		// Owned pets passing UI condition 1700 show the point when they can evolve; otherwise a
		// summonable pet shows it.
		if (GlobalDataManager.petData.FindPetByID(data.id) != null && GotoUitl.checkUICondition(1700, false))
		{
			if (this.data.CanEvolution())
			{
				ResouceHelper.AddPoint(this.gameObject, new Vector2(40, 40));
			}
			else
			{
				ResouceHelper.RemovePoint(this.gameObject);
			}
		}
		else if (state == 1)
		{
			ResouceHelper.AddPoint(this.gameObject, new Vector2(40, 40));
		}
		else
		{
			ResouceHelper.RemovePoint(this.gameObject);
		}
	}
}
