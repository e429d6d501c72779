/*
 * Panel for the single checkpoint named by the static checkPointId. On enable it shows the
 * checkpoint name, a boss grid and one reward grid per sweep drop, and sets the action button to
 * sweep or challenge according to the player's progress. A click either opens a sweep
 * confirmation, limited by a sweep count from config, or starts a battle. The server's sweep reply
 * reaches SweepCallBack, which is registered on enable and removed on disable, and the grids built
 * on enable are destroyed on disable.
 */
using com.talneria.game.logic.messages;
using CheckpointMessage = com.talneria.game.logic.messages.CheckpointMessage;
using System.Collections.Generic;
using UnityEngine;

public class SweepingPanel : BasePanel
{
    /// <summary>
    /// Set by the caller before the panel is shown; 0 leaves the panel content unbuilt.
    /// </summary>
    public static int checkPointId;

    //自动扫荡/正常
    private bool isSweeping = false;

    /// <summary>
    /// Every grid created by InitPanel, boss first; OnPanelDisable destroys them and nulls the
    /// list.
    /// </summary>
    private List<RewardGrid> grids;

    /// <summary>
    /// Clip width of the drop scroll view's UIPanel, used to lay out reward grids from its left
    /// edge.
    /// </summary>
    private float dropWidth;

    private bool isInit;

    private GameObject btn_sweepping;

    //副本名称
    private UILabel txt_title;

    private UILabel txt_bossInfo;

    private UILabel txt_dropInfo;

    private Transform upContent;

    private Transform dropContent;

    private UIScrollView upScroll;

    private UIScrollView scrollView;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();

        btn_sweepping = transform.FindChild("btn_sweepping").gameObject;
        txt_title = transform.FindChild("SkinPanel1/bg/Label").GetComponent<UILabel>();

        txt_bossInfo = transform.FindChild("txt_bossInfo").GetComponent<UILabel>();
        txt_dropInfo = transform.FindChild("txt_dropInfo").GetComponent<UILabel>();

        upContent = transform.FindChild("upContent");
        dropContent = transform.FindChild("dropContent");

        upScroll = upContent.FindChild("Scroll View").GetComponent<UIScrollView>();
        scrollView = dropContent.FindChild("Scroll View").GetComponent<UIScrollView>();
        dropWidth = scrollView.GetComponent<UIPanel>().width;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        UIEventListener.Get(btn_sweepping).onClick = OnClickSweepping;
        MessageCenter.GetInstance().addObsever((int)CheckpointMessage.MsgType.SM_SWEEP_CHAPTER, 2, SweepCallBack);
        if (!isInit)
        {
            InitPanel();
            isInit = false;
        }
    }

    protected override void OnPanelDisable()
    {
        // Must use the same message type and argument 2 as the addObsever call in OnPanelEnable to
        // unregister the callback.
        MessageCenter.GetInstance().removeObserver((int)CheckpointMessage.MsgType.SM_SWEEP_CHAPTER, 2, SweepCallBack);

        base.OnPanelDisable();
        if (grids != null)
        {
            for (int i = 0; i < grids.Count; i++)
            {
                Destroy(grids[i].gameObject);
            }
        }
        // Nulling the list lets InitPanel create a fresh one the next time the panel is enabled.
        grids = null;
    }

    private void InitLanguage()
    {
    }

    private void SweepCallBack(SocketMessage sm)
    {
        CheckpointMessage.SmSweepChapter smChapter = SocketManager.GetInstance().DeserializeProtoBuf<CheckpointMessage.SmSweepChapter>(sm.data);
        // bor selects the outcome: true shows the dropped rewards, and false shows the server's
        // info text as feedback.
        if (smChapter.bor)
        {
            RewardPanel.instance.showReward(smChapter.smDropInfo);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smChapter.info);
        }
    }

    private void InitPanel()
    {
        if (checkPointId != 0)
        {
            if (grids == null)
                grids = new List<RewardGrid>();

            //章节
            txt_title.text = CheckpointTemplate.getCrossName(checkPointId);

            //boss数据
            string[] bossInfo = CheckpointTemplate.GetBossInfo(checkPointId);

            RewardGrid bossGrid = ResouceHelper.AddUIWidget(upScroll.gameObject, "RewardGrid", typeof(RewardGrid)).GetComponent<RewardGrid>();
            // Left-aligns the boss grid with 10 units of padding: a 600-wide panel and a 100-wide
            // outline give x = -300 + 50 + 10 = -240.
            bossGrid.transform.localPosition = new Vector2(-1f * upScroll.GetComponent<UIPanel>().width / 2f + bossGrid.Outline.width / 2 + 10, 0);
            bossGrid.InitGrid(bossInfo[0], bossInfo[1], StringUtil.readClientLanguage(1300) + bossInfo[2], false, true, false);
            grids.Add(bossGrid);

            //初始化奖励
            List<CDropInfo> dropInfos = DropOutData.getByDropId(CheckpointTemplate.GetSweepingDropID(checkPointId), 1);
            for (int i = 0; i < dropInfos.Count; i++)
            {
                RewardGrid grid = ResouceHelper.AddUIWidget(scrollView.gameObject, "RewardGrid", typeof(RewardGrid)).GetComponent<RewardGrid>();
                // Lets a drag that starts on a reward grid scroll the drop list.
                grid.gameObject.AddComponent<UIDragScrollView>();
                grid.InitGrid(dropInfos[i], false);
                // Grids step by outline width plus 10 from the left edge. With dropWidth 600 and
                // width 100, i = 0 lands at -300 - 50 + 110 = -240 and i = 1 at -130.
                grid.transform.localPosition = new Vector2(-1f * dropWidth / 2f - grid.Outline.width / 2 + (grid.Outline.width + 10) * (i + 1), 0);
                grids.Add(grid);
            }

            //扫荡按钮
            if (CheckpointTemplate.getChapterID(checkPointId) < CheckpointTemplate.getChapterID(GlobalDataManager.chapterData.nowCrossId))
            {
                // The checkpoint's chapter comes before the current checkpoint's chapter, so the
                // button sweeps.
                isSweeping = true;
                MineUtil.SetValue(btn_sweepping.transform, StringUtil.readClientLanguage(1301));
                btn_sweepping.GetComponent<Collider>().enabled = true;
                btn_sweepping.GetComponent<UISprite>().color = Color.white;
            }
            else
            {
                isSweeping = false;
                MineUtil.SetValue(btn_sweepping.transform, StringUtil.readClientLanguage(1302));
                // For a normal battle the button stays clickable only on the current checkpoint;
                // later checkpoints get a grayed button with its collider off.
                if (checkPointId == GlobalDataManager.chapterData.nowCrossId)
                {
                    btn_sweepping.GetComponent<Collider>().enabled = true;
                    btn_sweepping.GetComponent<UISprite>().color = Color.white;
                }
                else
                {
                    btn_sweepping.GetComponent<Collider>().enabled = false;
                    btn_sweepping.GetComponent<UISprite>().color = Color.gray;
                }
            }
        }
    }

    private void OnClickSweepping(GameObject go)
    {
        if (isSweeping)
        {
            int max = int.Parse(ConfigDataHelper.GetInstance().GetValue("checkpointSysSetingTemplate", "2", "参数"));
            // The limit is read from row 2 of checkpointSysSetingTemplate; reaching it shows
            // message 1304 and opens nothing.
            if (GlobalDataManager.chapterData.sweepCount >= max)
            {
                FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1304));
                return;
            }

            UIManager.instance.showPanel(PanelName.SweepingConfirmPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(SweepingConfirmPanel));

            // Finds the confirm panel by its clone name under the UI root, so showPanel must
            // already have instantiated it there. The panel receives the chapter ID, not the
            // checkpoint ID.
            NGUITools.GetRoot(go).transform.FindChild("SweepingConfirmPanel(Clone)").GetComponent<SweepingConfirmPanel>().sweepCrossID = CheckpointTemplate.getChapterID(checkPointId);
        }
        else
        {
            FightManager.instance.SendStartBattle(1);
        }
    }

}
