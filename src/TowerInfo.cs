/*
 * Static lookups into the fengMoTaTemplate config table. Getters without a floor argument read the
 * row keyed by the floor stored through Init, so Init must run first, as TowerMainPanel.ShowPanel
 * and TowerRewardPanel.ShowPanel do.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerInfo
{
	private static int step;

	public static void Init(int lay)
	{
		step = lay;
	}

	public static string[] GetRewardIds()
	{
		// The reward cell holds ids joined by '#'; a cell without '#' yields a one-element array.
		return ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate", step.ToString(), "显示脚本").Split('#');
	}

	public static int GetTransmit(int lay)
	{
		return int.Parse(ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate", lay.ToString(), "传送券"));
	}

	public static string GetMonsterID(int group)
	{
		return ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate", step.ToString(), "怪组" + group);
	}

	public static string GetNpcModelID()
	{
		return ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate", step.ToString(), "守门人模型ID");
	}

	public static string GetMonsterModelID()
	{
		return ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate", step.ToString(), "显示小怪模型id");
	}

	/// <summary>
	/// Counts the table's rows; TowerMainPanel compares this with the current floor to decide
	/// whether NPC tasks are offered.
	/// </summary>
	public static int GetMaxStep()
	{
		return ConfigDataHelper.GetInstance().GetTable("fengMoTaTemplate").rowList.Count;
	}

	public static List<int> GetAllStep()
	{
		List<int> steps = new List<int>();
		List<RowData> rows = ConfigDataHelper.GetInstance().GetTable("fengMoTaTemplate").rowList;
		for (int i = 0; i < rows.Count; i++)
		{
			int st = int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "层次"));
			// Floors numbered 1 or lower are left out, so only floors above the first are
			// returned.
			if (st > 1)
			{
				steps.Add(st);
			}
		}
		return steps;
	}
}
