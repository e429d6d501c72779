/*
 * One row of the pet list with up to two TeamPetGrid cells created under its widget; InitRow fills
 * them with a pair of pets and marks those already in the team.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamEditorRow : MonoBehaviour {

    List<TeamPetGrid> grids;
    UIWidget row;
    float gridWidth = 110;
    int gridNum = 2;

    void Awake()
    {
        row = transform.GetComponent<UIWidget>();
        
    }

    public void InitRow(List<PetInfo> pets,TeamInfo[] teamInfo)
    {
        if (pets == null)
            return;

        if (grids == null)
        {
            InitGrid();
        }
        for (int i = 0; i < grids.Count; i++)
        {
            if (pets.Count > i)
            {
                bool isTeam = false;
                for (int j = 0; j < teamInfo.Length; j++)
                {
                    // A pet counts as in the team when its id string equals any slot id; cells
                    // beyond the pet count are hidden.
                    if (teamInfo[j].id == pets[i].id.ToString())
                    {
                        isTeam = true;
                    }
                }
                grids[i].InitGrid(pets[i], isTeam);
                grids[i].gameObject.SetActive(true);
            }
            else
            {
                grids[i].gameObject.SetActive(false);
            }
        }
    }

    public void InitGrid()
    {
        if (grids == null)
        {
            grids = new List<TeamPetGrid>();
        }
        // Only missing cells are created; x = -width/2 + 110*i + 55 centres each cell in its half,
        // so with a row width of 220 the cells sit at -55 and 55.
        for (int i = 0; i < gridNum; i++)
        {
            if (i >= grids.Count)
            {
                GameObject go = ResouceHelper.AddUIWidget(row.gameObject,"TeamPetGrid",typeof(TeamPetGrid));
                go.AddComponent<UIDragScrollView>();
                go.transform.localPosition = new Vector3(row.width / 2 * -1 + gridWidth * i + gridWidth / 2 , 0);
                TeamPetGrid grid = go.GetComponent<TeamPetGrid>();
                grids.Add(grid);
            }
        }
    }
}
