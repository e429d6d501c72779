/*
 * Renders one task row. Awake caches the child widgets and three reward slots, and updateData
 * fills them from a TaskInfo and shows the button that fits the task state. The goto button hands
 * the task's skipId to GotoUitl.skip, and the get button sends a reward-claim message for
 * templateId.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskSprite : MonoBehaviour
{
    public UISprite icon;
    public UILabel title;
    public UILabel desc;
    public UILabel txt_progress;

    public GameObject btn_goto;
    public GameObject btn_get;
    public List<GameObject> rewards;
    public GameObject active;
    public UILabel activeNum;


    public int templateId;
    public int skipId;

    void Awake()
    {
        icon = transform.FindChild("iconBg/icon").GetComponent<UISprite>();
        title = transform.FindChild("txt_title").GetComponent<UILabel>();
        desc = transform.FindChild("txt_desc").GetComponent<UILabel>();
        txt_progress = transform.FindChild("txt_progress").GetComponent<UILabel>();

        btn_goto = transform.FindChild("button").gameObject;
        btn_get = transform.FindChild("tips_get").gameObject;
        active = transform.FindChild("active").gameObject;
        activeNum = active.transform.FindChild("num").GetComponent<UILabel>();

        rewards = new List<GameObject>();
        // Only the slots reward1 to reward3 are collected, so at most three rewards can show.
        for (int i = 1; i <= 3; i++)
        {
            rewards.Add(transform.FindChild("reward/reward"+i).gameObject);
        }    
    }

    /// <summary>
    /// Handlers are attached on enable and detached on disable, so a hidden row does not react to
    /// clicks.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(btn_goto).onClick = onClickGoto;
        UIEventListener.Get(btn_get).onClick = onClickGet;
    }

    void OnDisable()
    {
        UIEventListener.Get(btn_goto).onClick -= onClickGoto;
        UIEventListener.Get(btn_get).onClick -= onClickGet;
    }

    public void updateData(TaskInfo info,int type)
    {
        templateId = info.templateId;
        skipId = info.skipId;
        icon.spriteName = info.icon;
        title.text = info.title;
        desc.text = info.desc;
        txt_progress.text = info.progress;
        // Type 1 hides the activity badge. Any other type shows it as a plus sign followed by
        // activeNum, for example +10.
        if (type == 1)
        {
            active.SetActive(false);
        }
        else
        {
            active.SetActive(true);
            activeNum.text = "+"+info.activeNum;
        }
        
        //1未完成 2已完成 3已领取
        if (info.stateType == 1 && skipId > 0)
        {
            btn_goto.SetActive(true);
        }else
        {
            btn_goto.SetActive(false);
        }
        // A completed task swaps the progress label for the claim button; states 1 and 3 keep the
        // label.
        if (info.stateType == 2)
        {
            btn_get.SetActive(true);
            txt_progress.gameObject.SetActive(false);
        }else
        {
            btn_get.SetActive(false);
            txt_progress.gameObject.SetActive(true);
        }
        MineUtil.SetSprite(icon, "atlaes_icon", "IconAtlas", info.icon);
        updateReward(info.rewardId);
    }

    public void updateReward(string rewardId)
    {
        // Slots fill in drop order. With two drops, slots 0 and 1 show and slot 2 hides, and drops
        // past the third are not shown.
        List<CDropInfo> dropInfo =  DropOutData.getByDropId(rewardId,1);
        for (int i = 0; i < rewards.Count; i++)
        {
            if (i < dropInfo.Count)
            {
                rewards[i].SetActive(true);
                // Types 1 to 3 use fixed sprites, and type 4 takes the icon from the itemTemplate
                // row with the drop's id. Any other type keeps the slot's previous sprite but
                // still shows the count.
                switch (dropInfo[i].type)
                {
                    case 1:
                        MineUtil.SetSprite(rewards[i].GetComponent<UISprite>(), "atlaes_gao_main", "MainPanelAtlas", "xianyu");
                        break;
                    case 2:
                        MineUtil.SetSprite(rewards[i].GetComponent<UISprite>(), "atlaes_gao_main", "MainPanelAtlas", "qianbi");
                        break;
                    case 3:
                        MineUtil.SetSprite(rewards[i].GetComponent<UISprite>(), "atlaes_public", "UIPublicAtlas", "jytb");
                        break;
                    case 4:
                        RowData tmp = ConfigDataHelper.GetInstance().GetRow("itemTemplate", dropInfo[i].id);
                        string icon = ConfigDataHelper.GetInstance().GetValue(tmp, "图标");
                        MineUtil.SetSprite(rewards[i].GetComponent<UISprite>(), "atlaes_icon", "IconAtlas", icon);
                        break;
                }

                UILabel num = rewards[i].transform.FindChild("num").GetComponent<UILabel>();
                num.text = "x"+ dropInfo[i].num;
            }else
            {
                rewards[i].SetActive(false);
            }
        }
    }

    void onClickGoto(GameObject go)
    {
        GotoUitl.skip(skipId);
    }

    /// <summary>
    /// Only sends the claim message. The row's buttons stay as they are until updateData runs
    /// again.
    /// </summary>
    void onClickGet(GameObject go)
    {
        com.talneria.game.logic.messages.MissionMessage.CmReceiveMissionReward cmdMsg = new com.talneria.game.logic.messages.MissionMessage.CmReceiveMissionReward();
        cmdMsg.missionTemplateId = templateId;
        SocketManager.GetInstance().SendMessage((short)9501, 2, cmdMsg, (short)9502);
    }
}
