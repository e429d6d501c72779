/*
 * Shows one weekly task row. InitSprite refreshes the task's state, writes its description
 * followed by its progress, fills a reusable set of reward grids from the task's drop list, and
 * sets the action button. The state chosen by SetBtnState drives OnClickResult. State 1 hides
 * every skin panel and jumps to the task's skip target, state 2 does nothing, and state 3 sends a
 * claim request carrying the day and task id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game;
using ProtoBuf;

/**
 *@ u7b7eu5230u98ceu683cu9762u677f 
 * */
public class WeekSignSprite : MonoBehaviour
    {
    private int day;                                                       //u7b2cu51e0u5929                
    private WeekTask data;                                                 //u5f53u5929u4efbu52a1
    private List<RewardGrid> grids;                                        //u4efbu52a1u5956u52b1
    private UILabel txt_desc;
    private GameObject resultBtn;
    /// <summary>
    /// Decides what OnClickResult does; only SetBtnState updates it.
    /// </summary>
    int btnState = 1;   //u6309u94aeu72b6u6001  1ue5bbu8bd5  2u5df2u5b8cu6210  3u9886u53d6
	// Use this for initialization
	void Awake () {

        grids = new List<RewardGrid>();
        txt_desc = transform.FindChild("txt_desc").GetComponent<UILabel>();
        resultBtn = transform.FindChild("resultBtn").gameObject;

	}

    void OnEnable() {
        // Assigned rather than added, so each enable replaces the click handler.
        UIEventListener.Get(resultBtn).onClick = new UIEventListener.VoidDelegate(OnClickResult);
    }

    public void InitSprite(WeekTask task,int day) {

        // A null task returns early and leaves the row, including its button state, as it was.
        if (task == null)
        {
            return;
        }
        task.RefreshTaskState();  //u5237u65b0u72b6u6001
        data = task;
        this.day = day;
        txt_desc.text = task.desc + task.progess;
        // Grids are created only as needed and then kept. A drop list longer than the grid list
        // adds the missing grids; a shorter or equal one hides the surplus grids.
        List<CDropInfo> rewardlist = DropOutData.getByDropId(task.rewardId, 2);
        if (rewardlist.Count > grids.Count)
        {

            for (int i = 0; i < rewardlist.Count; i++)
            {
                RewardGrid grid = null;
                if (i >= grids.Count)
                {
                    grid = ResouceHelper.AddUIWidget(this.gameObject, "RewardGrid", typeof(RewardGrid)).GetComponent<RewardGrid>();
                    
                    // Grids are placed 100 apart starting at x -220, so the fourth reward (i = 3)
                    // sits at x 80.
                    grid.transform.localPosition = new Vector2(-220 + i*100,-12);
                    grids.Add(grid);
                }
                else
                {
                    grid = grids[i];
                }

                grid.InitGrid(rewardlist[i], false, false, false);
                grid.gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < grids.Count; i++)
            {
                if (i < rewardlist.Count)
                {
                    grids[i].InitGrid(rewardlist[i], false, false, false);
                    grids[i].gameObject.SetActive(true);
                }
                else
                {
                    grids[i].gameObject.SetActive(false);
                }
            }


        }

        SetBtnState();
    }

    void SetBtnState() {

        // A finished task shows text 1410 in both cases: isRevice chooses state 3 with a normal
        // button or state 2 with a grayed one. An unfinished task shows text 1124 and state 1.
        if (data.state)  //u72b6u6001u5b8cu6210
        {
            MineUtil.SetValue(resultBtn.transform, StringUtil.readClientLanguage(1410)); //u9886u53d6
            if (data.isRevice)
            {
                btnState = 3;       //u9886u53d6

                  resultBtn.GetComponent<UISpriteSelf>().SetGray(false);
            }
            else
            {
                btnState = 2;      //u5df2u5b8cu6210      

                  resultBtn.GetComponent<UISpriteSelf>().SetGray(true); 

            }

        }
        else
        {

            resultBtn.GetComponent<UISpriteSelf>().SetGray(false); 

            MineUtil.SetValue(resultBtn.transform, StringUtil.readClientLanguage(1124));  //u524du5f80
            btnState = 1;  //u524du5f80
        }


        


    }

    void OnClickResult(GameObject go) {

        switch (btnState)
        {
            case 1://u524du5f80
                UIManager.instance.hideAllSkinPanel();
                // skipId is stored as text and parsed here, so a non-numeric value makes int.Parse
                // throw.
                GotoUitl.skip(int.Parse(data.skipId));
                break;
            case 2://u5b8cu6210 
                break;
            case 3:  //u9886u53d6
                com.talneria.game.logic.messages.ActivityNoMessage.CmReceiveSignWeek message = new com.talneria.game.logic.messages.ActivityNoMessage.CmReceiveSignWeek();
                message.dayId = day;
                message.taskId = data.id;
                // The request is sent on 3530 with 3531 as the paired id. Nothing here updates the
                // row, so the button keeps its state until InitSprite runs again.
                SocketManager.GetInstance().SendMessage((short)3530, (byte)2, message, (short)3531);
                break;


        }
    }

}
