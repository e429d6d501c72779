/*
 * Builds a pet team detail panel: a header widget for the player's team, plus a recycling scroll
 * list of pets filled from the team data. Start spreads widget creation over several frames and
 * sets isInit only after the list exists. UpdateData and updateRole do nothing until then, so
 * calls that arrive before setup finishes are dropped rather than hitting null fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightDetailPanel : MonoBehaviour
{

    private FightTeamInfoSprite playerTeamInfo;
    private LoopScrollView2 loop;
    private Transform scrollView;
    private bool isInit = false;
    private void Awake()
    {
        // Cached in Awake so it exists before Start adds the list items under it.
        scrollView = transform.FindChild("ScrollView");
    }

    IEnumerator Start()
    {
        // Each yield below waits one frame, so the widgets are created one per frame instead of
        // all at once.
        GameObject go = ResouceHelper.AddUIWidget(gameObject, "FightTeamInfoSprite", typeof(FightTeamInfoSprite));
        go.transform.localPosition = new Vector2(24, -184);
        playerTeamInfo = go.GetComponent<FightTeamInfoSprite>();
       
        yield return 1;
        for (int i = 0; i < 3; i++)
        {
            // Three inactive FightTeamInfoSprite children are placed under the scroll view before
            // LoopScrollView2 is added.
            GameObject fgo = ResouceHelper.AddUIWidget(scrollView.gameObject, "FightTeamInfoSprite", typeof(FightTeamInfoSprite));
            fgo.SetActive(false);
            yield return 1;
        }

        // Rows are 160 high and 434 wide; these sizes are set before InitData calls loop.Init.
        loop = scrollView.gameObject.AddComponent<LoopScrollView2>();
        loop.height = 160f;
        loop.width = 434f;
        InitData();
        isInit = true;
    }

    private void InitData()
    {
        playerTeamInfo.updateData();

        List<PetInfo> data = GlobalDataManager.petData.getPetsByTeam();
        loop.Init(data, onUpdate, null);
    }

    public void UpdateData() {
        if (isInit)
        {
            InitData();
        }
    }

    /// <summary>
    /// Row callback given to loop.Init: it binds the PetInfo for a row to that row's
    /// FightTeamInfoSprite, and a null item leaves the row unchanged.
    /// </summary>
    void onUpdate(GameObject go, object o)
    {
        FightTeamInfoSprite script = go.GetComponent<FightTeamInfoSprite>();
        if (o == null)
        {
            return;
        }

        PetInfo petData = o as PetInfo;
        script.updateData(petData);
    }

    public void updateRole()
    {
        if (isInit)
        {
            playerTeamInfo.updateData();
        }
    }
}
