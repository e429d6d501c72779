/*
 * Models one pet as a few stored progress numbers (id, level, level exp, star level, star exp,
 * evolution grade) and derives everything else on demand from config tables read through the
 * ConfigDataHelper singleton, so most getters perform fresh lookups and nothing is cached except
 * the combat value. A pet is built from a server PetAttribute or patched field by field through
 * UpdateData, and both paths end by refreshing the combat value through BattleFormula.GetPetAtk.
 * Combat stats come from getFindResultFloat, which splits each stat into level, star and evolution
 * parts that the public getters add together. The remaining methods supply UI strings, icons,
 * fragment counts, evolution materials and an evolution check against the player's pack.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using com.talneria.game.logic.messages.PetMessage;


public class PetInfo
{
	public PetInfo()
	{

	}

	/// <summary>
	/// Copies the stored fields first; the combat value is computed last because the formula reads
	/// this pet and must see the populated fields.
	/// </summary>
	public PetInfo(PetAttribute data)
	{
		this.id = data.petId;
		this.level = data.lv;
		this.evolutionGrade = data.evolutionLv;
		this.starLevel = data.star;
		this.starLevelExp = data.starExp;
		this.exp = data.lvExp;
		// The setter discards the assigned value and recomputes, so this assignment acts as a
		// refresh.
		FightingValue = BattleFormula.GetPetAtk(this);
	}

	/// <summary>
	/// Backing store for FightingValue, written only by its setter.
	/// </summary>
	private float _fightingValue;

	/// <summary>
	/// 宠物ID
	/// </summary>
	//宠物ID
	public int id { get; set; }
	/// <summary>
	/// 宠物名字
	/// </summary>
	//宠物名字
	public string name
	{
		get
		{
			// Takes the first petAttributeConfig row whose pet ID column equals id; name, grade,
			// type, position and fragment data all come from this table.
			RowData rowD=ConfigDataHelper.GetInstance().getRowDataByKeyValue("petAttributeConfig", "宠物ID", id.ToString())[0];
			return ConfigDataHelper.GetInstance().GetValue(rowD, "名字");
		}
	}

	/// <summary>
	/// 宠物名字(带品质颜色)
	/// </summary>
	//宠物名字
	public string name_color
	{
		get
		{
			string str = ItemConst.GetColorName(name, (int)grade);
			return str;
		}
	}

	/// <summary>
	/// 宠物品级
	/// </summary>
	//宠物品级
	public PetGrade grade
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataByKeyValue("petAttributeConfig", "宠物ID", id.ToString())[0];
			string gradeStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物品质");
			PetGrade g = PetGrade.White;
			// Quality codes "1" to "7" map in order to White through Golden; any other text,
			// including an empty cell, leaves the White default.
			switch (gradeStr)
			{
				case "1":
					g = PetGrade.White;
					break;
				case "2":
					g = PetGrade.Green;
					break;
				case "3":
					g = PetGrade.Blue;
					break;
				case "4":
					g = PetGrade.Purple;
					break;
				case "5":
					g = PetGrade.Orange;
					break;
				case "6":
					g = PetGrade.Red;
					break;
				case "7":
					g = PetGrade.Golden;
					break;
			}
			return g;
		}
	}

	/// <summary>
	/// 战斗力
	/// </summary>
	//战斗力
	public float FightingValue
	{
		get { return _fightingValue; }
		set
		{
			// Any write recomputes from the current fields, so level, star and evolution must be
			// set before assigning; the written value is never stored.
			_fightingValue = BattleFormula.GetPetAtk(this);
		}

	}
	/// <summary>
	/// 宠物星级
	/// </summary>
	//宠物星级
	public int starLevel { get; set; }
	/// <summary>
	/// 宠物类型
	/// </summary>
	//宠物类型
	public PetType type
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petAttributeConfig", new string[] { "宠物ID", id.ToString() });
			int petType = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, "宠物类型"));
			// Casting an int to an enum never throws, so an unlisted code yields a PetType outside
			// the named members, for which GetAttackType returns null.
			return (PetType)petType;
		}
	}
	/// <summary>
	/// 宠物攻击类型
	/// </summary>
	//宠物攻击类型
	public int attackType
	{
		get
		{
			// Keyed by id and current evolution grade, so the attack type can change when the pet
			// evolves.
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			int type = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, "攻击类型"));
			return type;
		}
	}
	/// <summary>
	/// 宠物血量
	/// </summary>
	//宠物血量
	public int hp
	{
		get
		{
			float[] fl = getFindResultFloat("生命值");
			// The level, star and evolution parts are summed as floats and then truncated by the
			// int cast, e.g. 120.6 + 30.5 + 0 gives 151.
			return (int)(fl[0] + fl[1] + fl[2]);
		}
	}
	/// <summary>
	/// 宠物等级
	/// </summary>
	//宠物等级
	public int level { get; set; }
	/// <summary>
	/// 宠物的魔法值
	/// </summary>
	//宠物的魔法值
	public int mp
	{
		get
		{
			float[] fl = getFindResultFloat("法力值");
			return (int)(fl[0] + fl[1] + fl[2]);
		}
	}
	/// <summary>
	/// 宠物经验
	/// </summary>
	//宠物经验
	public long exp { get; set; }
	/// <summary>
	/// 宠物升级需要的经验
	/// </summary>
	//宠物升级需要的经验
	public long needExp
	{
		get
		{
			// Experience to the next level is keyed by quality code and level rather than pet id,
			// so all pets of one quality share a curve.
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petLvConfig", new string[] { "宠物品质", string.Format("{0}", (int)grade), "等级", level.ToString() });

			long type = long.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, "经验值"));
			return type;
		}
	}
	/// <summary>
	/// 宠物暴击
	/// </summary>
	//宠物暴击
	public float crit
	{
		get
		{
			float[] fl = getFindResultFloat("暴击");
			// Unlike hp and mp, the float stats keep the fractional sum.
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物攻击
	/// </summary>
	//宠物攻击
	public float attack
	{
		get
		{
			float[] fl = getFindResultFloat("物理攻击");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物法术攻击
	/// </summary>
	//宠物法术攻击
	public float magicAttack
	{
		get
		{
			float[] fl = getFindResultFloat("法术攻击");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物物理防御
	/// </summary>
	//宠物防御
	public float defense
	{
		get
		{
			float[] fl = getFindResultFloat("物理防御");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物法术防御
	/// </summary>
	//宠物法术防御
	public float magicDefense
	{
		get
		{
			float[] fl = getFindResultFloat("法术防御");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物命中
	/// </summary>
	//宠物命中
	public float shooting
	{
		get
		{
			float[] fl = getFindResultFloat("命中");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物闪避
	/// </summary>
	//宠物闪避
	public float dodge
	{
		get
		{
			float[] fl = getFindResultFloat("闪避");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物抗暴
	/// </summary>
	//宠物抗暴
	public float antiknock
	{
		get
		{
			float[] fl = getFindResultFloat("抗暴");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物速度
	/// </summary>
	//宠物速度
	public float speed
	{
		get
		{
			float[] fl = getFindResultFloat("速度");
			return fl[0] + fl[1] + fl[2];
		}
	}
	/// <summary>
	/// 宠物普通技能名称
	/// </summary>
	//宠物普通技能名
	public string normalSkillName
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			string skillStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物技能");
			// The skill column holds comma-separated skill ids for this evolution grade; index 0
			// is the normal skill and index 1 is read by the trick members.
			string skillID = skillStr.Split(',')[0];

			// The name comes from the first SkillLvTemplate row with that skill id.
			RowData rowD1 = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", skillID)[0];
			string skillName = ConfigDataHelper.GetInstance().GetValue(rowD1, "技能名称");
			return skillName;
		}
	}

	/// <summary>
	/// 宠物技能名字
	/// </summary>
	public string trickSkillName
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			string skillStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物技能");
			// Index 1 needs at least two comma-separated ids in the column; with fewer, the index
			// throws.
			string skillID = skillStr.Split(',')[1];

			RowData rowD1 = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", skillID)[0];
			string skillName = ConfigDataHelper.GetInstance().GetValue(rowD1, "技能名称");
			return skillName;
		}
	}
	/// <summary>
	/// 宠物普通技能描述
	/// </summary>
	//宠物普通技能描述
	public string normalSkillDesc
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			string skillStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物技能");
			string skillID = skillStr.Split(',')[0];

			RowData rowD1 = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", skillID)[0];
			string desc = ConfigDataHelper.GetInstance().GetValue(rowD1, "技能描述");
			return desc;
		}
	}
	/// <summary>
	/// 宠物技能描述
	/// </summary>
	public string trickSkillDesc
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			string skillStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物技能");
			string skillID = skillStr.Split(',')[1];

			RowData rowD1 = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", skillID)[0];
			string desc = ConfigDataHelper.GetInstance().GetValue(rowD1, "技能描述");
			return desc;
		}
	}


	/// <summary>
	/// 普通技能ID
	/// </summary>
	public string normalSkillID
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			string skillStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物技能");
			string skillID = skillStr.Split(',')[0];
			// Returns the raw id text without checking that the skill table has it.
			return skillID;
		}
	}

	/// <summary>
	/// 宠物技能ID
	/// </summary>
	public string trickSkillID
	{
		get
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			string skillStr = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物技能");
			string skillID = skillStr.Split(',')[1];
			return skillID;
		}
	}

	/// <summary>
	/// 普通技能图标名字
	/// </summary>
	public string normalSkillIcon()
	{
		// Reuses normalSkillID, so the icon follows the current evolution grade.
		string skillId = normalSkillID;
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("SkillLvTemplate", new string[] { "技能id", skillId });
		string icon = ConfigDataHelper.GetInstance().GetValue(rowD, "技能图标");
		return icon;
	}

	/// <summary>
	/// 宠物技能图标名
	/// </summary>
	public string trickSkillIcon()
	{
		string skillId = trickSkillID;
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("SkillLvTemplate", new string[] { "技能id", skillId });
		string icon = ConfigDataHelper.GetInstance().GetValue(rowD, "技能图标");
		return icon;
	}
	/// <summary>
	/// 宠物进化等级
	/// </summary>
	//宠物进化等级
	public int evolutionGrade { get; set; }


	public int evolutionOver
	{
		get
		{
			// Counts every petEvolutionConfig row for this pet, regardless of the current grade.
			int evolutionOver = ConfigDataHelper.GetInstance()
				.getRowDataByKeyValue("petEvolutionConfig", "宠物ID", this.id.ToString()).Count;
			return evolutionOver;
		}
	}
	/// <summary>
	/// 星级当前经验
	/// </summary>
	//星级当前经验
	public long starLevelExp { get; set; }
	/// <summary>
	/// 升级星级需要的经验
	/// </summary>
	public long upStarLevelNeedExp
	{
		get
		{
			// Below the second-to-last star the current star's row is used; otherwise the lookup
			// is clamped to star max-1. Example: with 5 allowed stars, star 3 reads the star 3
			// row, while stars 4 and 5 both read the star 4 row.
			if (GetMaxStarByEvolution() - 1 > starLevel)
			{
				RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarLvConfig",
				new string[] { "宠物品质", ((int)grade).ToString(), "星级", starLevel.ToString() });
				long tem = long.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, "经验值"));
				return tem;
			}
			RowData rowD1 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarLvConfig",
				new string[] { "宠物品质", ((int)grade).ToString(), "星级", (GetMaxStarByEvolution() - 1).ToString() });
			long result = long.Parse(ConfigDataHelper.GetInstance().GetValue(rowD1, "经验值"));
			return result;

		}
	}



	/// <summary>
	/// Applies only the fields whose codes are in types, each copied from data; unlisted fields
	/// keep their values, unmatched codes are skipped and repeated codes simply copy again.
	/// </summary>
	public void UpdateData(List<int> types, PetAttribute data)
	{
		foreach (var type in types)
		{
			switch (type)
			{
				case (int)PetAttribute.PetModifyType.MODIFY_PET_ATTRIBUTE_ID:
					this.id = data.petId;
					break;
				case (int)PetAttribute.PetModifyType.MODIFY_PET_ATTRIBUTE_LEVEL:
					this.level = data.lv;
					break;
				case (int)PetAttribute.PetModifyType.MODIFY_PET_ATTRIBUTE_LEVEL_EXP:
					this.exp = data.lvExp;
					break;
				case (int)PetAttribute.PetModifyType.MODIFY_PET_ATTRIBUTE_STAR_LEVEL:
					this.starLevel = data.star;
					break;
				case (int)PetAttribute.PetModifyType.MODIFY_PET_ATTRIBUTE_STAR_LEVEL_EXP:
					this.starLevelExp = data.starExp;
					break;
				case (int)PetAttribute.PetModifyType.MODIFY_PET_ATTRIBUTE_EVOLUTION_LEVEL:
					this.evolutionGrade = data.evolutionLv;
					break;
			}
		}
		// Runs once after every change so the combat value sees the finished state.
		this.FightingValue = BattleFormula.GetPetAtk(this);
	}


	/// <summary>
	/// Returns three parts of stat column key: [0] from petGrowUpConfig by level, [1] from
	/// petStarConfig by star, [2] from petEvolutionConfig by evolution grade. A -1 argument means
	/// the pet's current value, which lets getLevelPropertyPoor vary one dimension while holding
	/// the others.
	/// </summary>
	private float[] getFindResultFloat(string key, int level = -1, int starLevel = -1, int evolutionGrade = -1)
	{
		if (level == -1)
			level = this.level;
		if (starLevel == -1)
			starLevel = this.starLevel;
		if (evolutionGrade == -1)
			evolutionGrade = this.evolutionGrade;
		float[] resultFloat = new float[3];

		// The level part is always read, so every reachable level needs a row for this pet.
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petGrowUpConfig",
			new string[] { "宠物ID", id.ToString(), "等级", level.ToString() });

		resultFloat[0] = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, key));

		// With no stars and no star exp the star part is zero.
		if (starLevel == 0 && starLevelExp == 0)
		{
			resultFloat[1] = 0;
		}
		else if (starLevelExp != 0 && starLevel != GetMaxStarByEvolution())
		{
			//当前经验比例
			float expRate = (float)(starLevelExp * 1.0f / upStarLevelNeedExp * 1.0f);
			// Partway to the next star, the part is interpolated between the current star row (t1,
			// left at 0 for star 0) and the next star row (t2, clamped to star max-1) by the share
			// of star exp gained; that share uses the pet's own starLevelExp and
			// upStarLevelNeedExp even when a starLevel argument is passed. Example: t1 = 100, t2 =
			// 160, 30 of 60 exp gives 0.5, t3 = 30, part 130.
			RowData rowD1 = null;
			float t1 = 0, t2 = 0;
			if (starLevel != 0)
			{
				RowData rowD2 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarConfig",
				new string[] { "宠物ID", id.ToString(), "星级", (starLevel).ToString() });
				t1 = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowD2, key));
			}
			if (GetMaxStarByEvolution() - 1 > this.starLevel)
			{
				rowD1 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarConfig",
				new string[] { "宠物ID", id.ToString(), "星级", (starLevel + 1).ToString() });
			}
			else
			{
				rowD1 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarConfig",
				new string[] { "宠物ID", id.ToString(), "星级", (GetMaxStarByEvolution() - 1).ToString() });
			}
			t2 = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowD1, key));
			float t3 = (t2 - t1) * expRate;
			// Only the interpolated gain is rounded to a whole number; t1 keeps its table value.
			resultFloat[1] = t1 + Mathf.RoundToInt(t3);
		}
		else
		{
			// With zero star exp, or at the maximum star for this evolution, the flat row for the
			// star level is used without interpolation.
			RowData rowD2 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarConfig",
				new string[] { "宠物ID", id.ToString(), "星级", (starLevel).ToString() });
			resultFloat[1] = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowD2, key));
		}
		// Grade 0 adds no evolution part; the local, possibly overridden, grade decides.
		if (evolutionGrade == 0)
		{
			resultFloat[2] = 0;
		}
		else
		{
			RowData rowD3 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig",
				new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
			resultFloat[2] = float.Parse(ConfigDataHelper.GetInstance().GetValue(rowD3, key));
		}
		return resultFloat;
	}

	/// <summary>
	/// Returns the change in the summed stat propertyName when one dimension moves from nowLevel to
	/// nextLevel while the other two stay at current values; type picks the dimension. Example:
	/// CountType.Level with totals 200 at level 10 and 215 at level 11 returns 15. A type matching
	/// no case returns 0.
	/// </summary>
	public float getLevelPropertyPoor(int nowLevel, int nextLevel, string propertyName, CountType type)
	{
		float value = 0.0f;
		float[] result1 = new float[3];
		float[] result2 = new float[3];
		switch (type)
		{
			case CountType.Level:
				result1 = getFindResultFloat(propertyName, nowLevel);
				result2 = getFindResultFloat(propertyName, nextLevel);
				value = result2[0] + result2[1] + result2[2] - (result1[0] + result1[1] + result1[2]);
				break;
			case CountType.StarLevel:
				// Level is passed explicitly as the current one and -1 keeps the current evolution
				// grade.
				result1 = getFindResultFloat(propertyName, level, nowLevel, -1);
				result2 = getFindResultFloat(propertyName, level, nextLevel, -1);
				value = result2[0] + result2[1] + result2[2] - (result1[0] + result1[1] + result1[2]);
				break;
			case CountType.EvolutionLevel:
				result1 = getFindResultFloat(propertyName, level, starLevel, nowLevel);
				result2 = getFindResultFloat(propertyName, level, starLevel, nextLevel);
				value = result2[0] + result2[1] + result2[2] - (result1[0] + result1[1] + result1[2]);
				break;
		}
		
		return value;
	}

	public string GetEffect()
	{
		string effect = string.Empty;
		// Effect and head icon come from petDetail for id and current grade, so they change on
		// evolution.
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail",
			new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
		effect = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物特效");
		return effect;
	}

	public string GetHeadIcon()
	{
		string icon = string.Empty;
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail",
			new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
		icon = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物头像");
		return icon;
	}

	public string GetPetPosition()
	{
		string position = string.Empty;
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataByKeyValue("petAttributeConfig", "宠物ID", this.id.ToString())[0];
		position = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物定位");
		return position;
	}



	public string GetEvolutionIcon()
	{
		string icon = null;
		// Targets the next evolution grade, capped at the highest. Example: GetEvolutionMax of 4
		// means grades 0 to 3; grade 1 gives 2 and grade 3 stays 3.
		int evolutionNum = (this.evolutionGrade + 1) <= (GetEvolutionMax() - 1) ? (this.evolutionGrade + 1) : this.evolutionGrade;
		// When the lookup returns null a fixed sprite name is returned instead; otherwise the same
		// row is fetched again for its icon.
		if (ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail",
				new string[] { "宠物ID", id.ToString(), "进化等级", evolutionNum.ToString() }) != null)
		{
			RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail",
				new string[] { "宠物ID", id.ToString(), "进化等级", (evolutionNum).ToString() });
			icon = ConfigDataHelper.GetInstance().GetValue(rowD, "宠物头像");
		}
		else
		{
			icon = "wujinanniuliang";
		}

		return icon;
	}

	public int GetEvolutionMax()
	{
		// Counts petDetail rows for this pet; callers treat this count minus one as the highest
		// grade.
		keyToValue[] keys = { new keyToValue("宠物ID", id.ToString()) };
		int evolutionMax = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail", keys).Count;
		return evolutionMax;
	}
	public string GetAttackType()
	{
		// Gives a label for the three named types and null for any other value.
		switch (this.type)
		{
			case PetType.ATK:
				return "物攻型";
			case PetType.SAT:
				return "法攻型";
			case PetType.DEF:
				return "防御型";
		}
		return null;
	}

	public string GetAttackTypeIcon()
	{
		string icon = string.Empty;
		// Any other type leaves the icon as an empty string.
		switch (this.type)
		{
			case PetType.ATK:
				icon = "pugong";
				break;
			case PetType.SAT:
				icon = "mofa";
				break;
			case PetType.DEF:
				icon = "fangyu";
				break;
		}
		return icon;
	}
	/// <summary>
	/// 获取合成宠物需要的碎片数量
	/// </summary>
	/// <returns></returns>
	public int GetDebrisCount()
	{
		int count = 0;

		RowData rowD = ConfigDataHelper.GetInstance().getRowDataByKeyValue("petAttributeConfig", "宠物ID", id.ToString())[0];
		// The fragment column has the form item#count; without a '#' the index below throws.
		string[] content = ConfigDataHelper.GetInstance().GetValue(rowD, "合成宠物需要的碎片").Split(new char[] { '#' });

		// TryParse leaves count at 0 when the text after '#' is not a number.
		int.TryParse(content[1], out count);


		return count;
	}
	public string GetDebrisItemID()
	{

		string itemID = null;
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataByKeyValue("petAttributeConfig", "宠物ID", id.ToString())[0];
		string[] content = ConfigDataHelper.GetInstance().GetValue(rowD, "合成宠物需要的碎片").Split(new char[] { '#' });
		// The item id is the text before '#', returned unparsed; PetInfoGrid converts it with
		// int.Parse.
		itemID = content[0];
		return itemID;
	}

	/// <summary>
	/// 获取分割后的碎片数量
	/// </summary>
	public int GetDecompositionCount()
	{
		// Sums the fragment-count column from the level, star and evolution rows for the current
		// state; unlike getFindResultFloat, rows for star 0 and grade 0 are read too.
		int levelCount = 0;
		int starCount = 0;
		int evolutionCount = 0;
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petGrowUpConfig",
			new string[] { "宠物ID", id.ToString(), "等级", level.ToString() });
		levelCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, "碎片个数"));
		RowData rowD1 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarConfig",
			new string[] { "宠物ID", id.ToString(), "星级", starLevel.ToString() });
		starCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowD1, "碎片个数"));
		RowData rowD2 = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig",
			new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
		evolutionCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowD2, "碎片个数"));
		return levelCount + starCount + evolutionCount;
	}

	/// <summary>
	/// 根据当前进化等级获取宠物此进化等级下的最大升星数
	/// </summary>
	public int GetMaxStarByEvolution()
	{

		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig",
			new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
		// Gives the star count allowed at the current evolution grade, read by upStarLevelNeedExp
		// and getFindResultFloat.
		int allStar = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowD, "升星次数"));
		return allStar;
	}

	/// <summary>
	/// 获取宠物进化所需道具
	/// </summary>
	/// <returns>The evolution items.</returns>
	public Dictionary<int, int> GetEvolutionItems()
	{
		Dictionary<int, int> evolutionItem = new Dictionary<int, int>();
		RowData rowD = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig",
			new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
		// The material column holds comma-separated item#count pairs; pieces not split into
		// exactly two parts are skipped, and a repeated item id makes Dictionary.Add throw.
		string[] t = ConfigDataHelper.GetInstance().GetValue(rowD, "进化所需材料").Split(',');
		foreach (string s in t)
		{
			var temp = s.Split('#');
			if (temp.Length == 2)
			{
				evolutionItem.Add(int.Parse(temp[0]), int.Parse(temp[1]));
			}
		}
		return evolutionItem;
	}


	/// <summary>
	/// 以字符串形式返回星的图片
	/// </summary>
	/// <returns>图片的名字.</returns>
	/// <param name="targetLv">星级</param>
	/// <param name="nowLv">当前等级</param>
	public string GetStarIconName(int targetLv, int nowLv)
	{
		string name = "xingxing_f";
		// nowLv / 5 picks a tier of five stars; slots whose targetLv % 5 is below nowLv % 5 show
		// the next tier's sprite and the rest show the current tier. Example: nowLv 7 is tier 1
		// with remainder 2, so slots 0 and 1 get xingxing_b and slots 2 to 4 get xingxing_a. nowLv
		// 25 or more keeps the default.
		switch (nowLv / 5)
		{
			case 0:
				name = targetLv % 5 < nowLv % 5 ? "xingxing_a" : "xingxing_f";
				break;
			case 1:
				name = targetLv % 5 < nowLv % 5 ? "xingxing_b" : "xingxing_a";
				break;
			case 2:
				name = targetLv % 5 < nowLv % 5 ? "xingxing_c" : "xingxing_b";
				break;
			case 3:
				name = targetLv % 5 < nowLv % 5 ? "xingxing_d" : "xingxing_c";
				break;
			case 4:
				name = targetLv % 5 < nowLv % 5 ? "xingxing_e" : "xingxing_d";
				break;
		}
		return name;
	}
	/// <summary>
	/// 取得大星星的图标
	/// </summary>
	/// <returns>The big star icon name.</returns>
	/// <param name="targetLv">Target lv.</param>
	/// <param name="nowLv">Now lv.</param>
	public string GetBigStarIconName(int targetLv, int nowLv)
	{
		string name = "wjx_d";
		// Same tier scheme as GetStarIconName, using the big-star sprites.
		switch (nowLv / 5)
		{
			case 0:
				name = targetLv % 5 < nowLv % 5 ? "wjx_lv" : "wjx_d";
				break;
			case 1:
				name = targetLv % 5 < nowLv % 5 ? "wjx_la" : "wjx_lv";
				break;
			case 2:
				name = targetLv % 5 < nowLv % 5 ? "wjx_z" : "wjx_la";
				break;
			case 3:
				name = targetLv % 5 < nowLv % 5 ? "wjx_c" : "wjx_z";
				break;
			case 4:
				name = targetLv % 5 < nowLv % 5 ? "wjx_d" : "wjx_c";
				break;
		}
		return name;
	}

	/// <summary>
	/// 判断是否能进化
	/// </summary>
	public bool CanEvolution()
	{
		Dictionary<int, int> evolutionItems = GetEvolutionItems();
		// With no materials listed the pet cannot evolve.
		if (evolutionItems.Count == 0)
			return false;
		List<int> keys = new List<int>(evolutionItems.Keys);
		bool can = false;
		int canCount = 0;
		for (int i = 0; i < keys.Count; i++)
		{
			// Every material must be in the pack in the needed amount and the grade must be below
			// GetEvolutionMax() - 1; at the last grade nothing is counted, so the result is false.
			if (GlobalDataManager.packData.GetPackItemCount(keys[i]) >= evolutionItems[keys[i]]
				&& GetEvolutionMax() - 1 > this.evolutionGrade)
			{
				canCount++;
			}
		}
		if (canCount == evolutionItems.Count)
			can = true;
		return can;
	}

	public override string ToString()
	{
		// Reading name and grade each performs a config lookup.
		return "ID:" + this.id.ToString()
		+ "\t name:" + this.name
		+ "\t level:" + this.level
		+ "\t grade:" + this.grade.ToString()
		+ "\t star:" + this.starLevel.ToString()

		+ "\t evol:" + this.evolutionGrade.ToString();
	}
}
