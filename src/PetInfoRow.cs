/*
 * Lays out up to gridNum PetInfoGrid slots side by side in one row and fills them from a pet list,
 * hiding slots with no pet. Awake must run before InitGrids, since positioning reads the row
 * widget's width.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PetInfoRow : MonoBehaviour
{
	List<PetInfoGrid> grids;
	UIWidget row;
	int gridWidth = 105;
	int gridNum = 5;

	void Awake()
	{
		row = transform.GetComponent<UIWidget>();
	}

	#region 对外接口
	/// <summary>
	/// 初始化道具行
	/// </summary>
	public void InitRow(List<PetInfo> pets)
	{
		if (pets == null)
			return;
		if (grids == null)
		{
			InitGrids();
		}
		for (int i = 0; i < grids.Count; i++)
		{
			PetInfoGrid petGrid = grids[i];
			// Pets beyond the slot count are not shown.
			if (pets.Count > i)
			{
				petGrid.gameObject.SetActive(true);
				petGrid.InitGrid(pets[i]);
			}
			else
			{
				petGrid.gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// 初始化道具格子
	/// </summary>
	public void InitGrids()
	{
		if (grids == null)
		{
			grids = new List<PetInfoGrid>();
		}
		for (int i = 0; i < gridNum; i++)
		{
			if (i >= grids.Count)
			{
				var go=ResouceHelper.AddUIWidget(this.gameObject, "PetInfoGrid", typeof(PetInfoGrid));
				go.AddComponent<UIDragScrollView>();
				// Centres slot i with int arithmetic: width 525 gives -262 + 105 * i + 52, so slot
				// 0 sits at -210.
				go.transform.localPosition = new Vector3(row.width / 2 * (-1) + gridWidth * i + gridWidth / 2, 0);
				PetInfoGrid grid = go.GetComponent<PetInfoGrid>();
				grids.Add(grid);
			}
		}
	}
	#endregion
}
