/*
 * Shows one pet slot of a team with a quality frame, head icon, level label and a row of star
 * sprites. Awake caches the child widgets and must run before InitGrid. InitGrid then fills the
 * slot from a PetInfo, or switches it to the empty look when given null.
 */
using System.Collections.Generic;
using UnityEngine;

public class PKTeamGrid : MonoBehaviour
{

	private PetInfo _info;

	private UISprite outline;

	private UISprite icon;

	private UILabel txt_level;

	private List<UISprite> stars;

	private GameObject starBG;

	public PetInfo info
	{
		get
		{
			return _info;
		}
		set
		{
			_info = value;
		}
	}

	private void Awake()
	{
		outline = base.transform.FindChild("outline").GetComponent<UISprite>();
		icon = base.transform.FindChild("icon").GetComponent<UISprite>();
		txt_level = base.transform.FindChild("lvbg/txt_value").GetComponent<UILabel>();
		starBG = base.transform.FindChild("stars").gameObject;
		stars = new List<UISprite>();
		// Star sprites are kept in child order, so star i drawn in InitGrid lands on the i-th
		// child of "stars".
		for (int i = 0; i < starBG.transform.childCount; i++)
		{
			stars.Add(starBG.transform.GetChild(i).GetComponent<UISprite>());
		}
	}

	public void InitGrid(PetInfo pet)
	{
		info = pet;
		if (pet == null)
		{
			// An empty slot hides the level badge and star row, shows the blank item sprite at its
			// native size, and uses the quality-1 frame.
			SetNull();
			outline.spriteName = ItemConst.GetItemQuality(1);
		}
		else
		{
			SetHas();
			outline.spriteName = ItemConst.GetItemQuality((int)pet.grade);
			MineUtil.SetSprite(icon, "atlaes_monsticon|MonsterIcon", pet.GetHeadIcon());
			icon.width = 84;
			icon.height = 84;
			txt_level.text = pet.level.ToString();
			for (int i = 0; i < pet.GetMaxStarByEvolution(); i++)
			{
				// The index wraps. With 5 star sprites and a pet allowing 7 stars, stars 5 and 6
				// are written into sprites 0 and 1.
				int num = i % stars.Count;
				MineUtil.SetSprite(stars[num], "atlaes_newpublic|NewPublicAtlas", pet.GetStarIconName(i, (int)pet.starLevel));
			}
		}
	}

	public void SetNull()
	{
		txt_level.transform.parent.gameObject.SetActive(false);
		starBG.SetActive(false);
		MineUtil.SetSprite(icon, "atlaes_newpublic|NewPublicAtlas", "wupindi");
		icon.MakePixelPerfect();
	}

	public void SetHas()
	{
		txt_level.transform.parent.gameObject.SetActive(true);
		starBG.SetActive(true);
	}
}
