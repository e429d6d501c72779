/*
 * Compact fight panel: one player grid and three card grids under fixed child names, each given
 * its controller component in Awake. updateData fills the card grids from the team list, and
 * clicks open the role panel or a pet's panel. Click handlers are attached in OnEnable and removed
 * in OnDisable, so they exist only while the panel is active.
 */
using UnityEngine;

public class FightSimplePanel : MonoBehaviour {
    private UISprite bg;
    private GameObject playerGrid;
    private GameObject[] cardGrids;
    private GameObject btn_spread;
    void Awake() {
        bg = transform.FindChild("bg").GetComponent<UISprite>();

        playerGrid = transform.FindChild("playerGrid").gameObject;
        playerGrid.AddComponent<FightPlayerGrid>();

        // The children must be named CardGrid0 to CardGrid2; a missing name fails with a null
        // reference here.
        cardGrids = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cardGrids[i] = transform.FindChild("CardGrid" + i).gameObject;
            cardGrids[i].AddComponent<PKTeamGrid>();
        }
        
        btn_spread = transform.FindChild("btn_spread").gameObject;    
    }

    public void updateData()
    {
        updateRole();
        
        // Only teams with type 1 take a card grid, packed from grid 0 in list order. For types [1,
        // 2, 1], grids 0 and 1 are filled and grid 2 is hidden by the loop below.
        TeamInfo[] teamList = GlobalDataManager.teamData.teamData;
        int index = 0;
        for (int i = 0; i < teamList.Length; i++)
        {
            if (teamList[i].type == 1)
            {
                cardGrids[index].SetActive(true);
                cardGrids[index].GetComponent<PKTeamGrid>().InitGrid(GlobalDataManager.teamData.GetPetInfo(teamList[i]));
                index++;
            }
        }

        for (int i = index; i < cardGrids.Length;i++)
        {
            cardGrids[i].SetActive(false);
        }       
    }

    public void updateRole()
    {
        playerGrid.GetComponent<FightPlayerGrid>().UpdateData();
    }
    void OnEnable()
    {
        // Assigning onClick, rather than adding to it, replaces any earlier handler on these
        // objects.
        UIEventListener.Get(playerGrid).onClick = onClickPlayerIcon;
        for (int i = 0; i < cardGrids.Length; i++)
        {
            UIEventListener.Get(cardGrids[i]).onClick = onClickCardGrid;
        }
    }
    void OnDisable()
    {
        UIEventListener.Get(playerGrid).onClick -= onClickPlayerIcon;
        for (int i = 0; i < cardGrids.Length; i++)
        {
            UIEventListener.Get(cardGrids[i]).onClick -= onClickCardGrid;
        }
    }

    private void onClickPlayerIcon(GameObject go)
    {
        // The flag is set before showPanel so RolePanel reads it when it opens.
        RolePanel.isReturnMain = false;
        UIManager.instance.showPanel(PanelName.RolePanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(RolePanel));
    }

    private void onClickCardGrid(GameObject go) {
        PKTeamGrid script = go.GetComponent<PKTeamGrid>();
        // Hidden or empty grids have no info, and clicking them does nothing.
        if (script.info == null)
        {
            return;
        }
        // The chosen pet is stored globally before PetPanel opens, so the panel can read it.
        GlobalDataManager.petData.choosePet = script.info;
        PetPanel.isReturnBefore = false;
        UIManager.instance.showPanel(PanelName.PetPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PetPanel));
    }
}
