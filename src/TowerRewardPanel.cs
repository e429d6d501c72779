/*
 * Lists the reward items of the current floor. InitComponent adds one RewardGrid to each child of
 * content. ShowPanel fills the first grids from the floor's reward ids and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerRewardPanel : BasePanel
{
	private GameObject btn_ok;

	private List<RewardGrid> grids;

	private UILabel txt_tips;

	protected override void InitComponent()
	{
		base.InitComponent();
		Transform content = transform.FindChild("content");
		txt_tips = transform.FindChild("txt_tips").GetComponent<UILabel>();
		grids = new List<RewardGrid>();
		btn_ok = transform.FindChild("SkinPanel2/button").gameObject;
		for(int i = 0; i<content.childCount; i++)
		{
			grids.Add(content.GetChild(i).gameObject.AddComponent<RewardGrid>());
		}
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		UIEventListener.Get(btn_ok).onClick = OnClickOK;
		ShowPanel();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
	}

	public void ShowPanel()
	{
		// Sets TowerInfo's floor from the shared data first, since GetRewardIds reads the stored
		// floor.
		TowerInfo.Init(GlobalDataManager.towerData.nowStep);

		string[] rewards = TowerInfo.GetRewardIds();

		for (int i = 0; i < grids.Count; i++)
		{
			if (i < rewards.Length)
			{
				grids[i].gameObject.SetActive(true);

				// Each reward id must parse as an int; ids beyond the number of grids are not
				// shown.
				Item item = new Item(int.Parse(rewards[i]));
				grids[i].InitGrid(item, true, true);
			}
			else
			{
				grids[i].gameObject.SetActive(false);
			}
		}
	}

	private void OnClickOK(GameObject go)
	{
		hide();
	}
}
