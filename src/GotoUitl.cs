/*
 * Routes navigation requests to UI panels. skip maps a jump id to a panel and, for most ids, first
 * calls checkUICondition. That check tests the role's occupation and level against a row of the
 * lvOpenTemplate table. The other helpers open the fight, tower or planting panels, some of them
 * from coroutines that wait one second first. Every skip call ends by posting skipUIEvent, which
 * the task panel listens for in order to hide itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GotoUitl
{

    /// <summary>
    /// Ids 4, 12 and 14 open without a check, and id 6 does nothing. Ids 8 and 10 open the same
    /// smelting panel behind different conditions, and unknown ids open nothing.
    /// </summary>
    public static void skip(int skipId)
    {
        switch (skipId)
        {
            case 1:
                if (checkUICondition(900))
                {
                    UIManager.instance.showPanel(PanelName.RolePanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(RolePanel));
                }
                break;
            case 2:
                if (checkUICondition(700))
                {
                    UIManager.instance.showPanel(PanelName.PetManagerPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PetManagerPanel));
                }
                break;
            case 3:
                if (checkUICondition(200))
                {
                    UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
                }
                break;
            case 4:
                UIManager.instance.showPanel(PanelName.WorldMapPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(WorldMapPanel));
                break;
            case 5:
                if (checkUICondition(1500))
                {
                    UIManager.instance.showPanel(PanelName.FriendPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FriendPanel));
                }
                break;
            case 6:
                break;
            case 7:
                if (checkUICondition(1100))
                {
                    UIManager.instance.showPanel(PanelName.QiangHuaPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(QiangHuaPanel));
                }
                break;
            case 8:
                if (checkUICondition(500))
                {
                    UIManager.instance.showPanel(PanelName.SmeltPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SmeltPanel));
                }
                break;
            case 9:
                if (checkUICondition(2300))
                {
                    UIManager.instance.showPanel(PanelName.CompetitivePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(CompetitivePanel));
                }
                break;
            case 10:
                if (checkUICondition(1000))
                {
                    UIManager.instance.showPanel(PanelName.SmeltPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SmeltPanel));
                }
                break;
            case 11:
                if (checkUICondition(600))
                {
                    UIManager.instance.showPanel(PanelName.SummonPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(SummonPanel));
                }
                break;
            case 12:
                UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
                break;
            case 13:
                if (checkUICondition(1400))
                {
                    UIManager.instance.showPanel(PanelName.BlackMarketPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(BlackMarketPanel));
                }
                break;
            case 14:
                UIManager.instance.showPanel(PanelName.MonthPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(MonthPanel));
                break;

        }

        // Posted even when the condition failed or the id was unknown, so listeners hide whether
        // or not a new panel appeared.
        MessageCenter.GetInstance().PostEvent("skipUIEvent", null);
    }

    /// <summary>
    /// pvp跳转
    /// </summary>
    public static void pvpGoto()
    {
        // Hides the competitive panel before the fight panel is shown.
        UIManager.instance.getPanel(PanelName.CompetitivePanel).hide();
        UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
    }

    /// <summary>
    /// FMT跳转
    /// </summary>
    public static void fmtGoto()
    {
        UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
    }

    /// <summary>
    /// 闯塔跳转
    /// </summary>
    public static IEnumerator gotoTowerPanel(bool isVictory)
    {
        // Must be run as a coroutine. The one-second delay comes before both the result flag and
        // the panel.
        yield return new WaitForSeconds(1f);
        // Written before the panel is shown, so the outcome is already in towerData when the tower
        // panel opens.
        GlobalDataManager.towerData.isVictory = isVictory;
        UIManager.instance.showPanel(PanelName.TowerMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(TowerMainPanel));
    }

    /// <summary>
    /// ZS跳转
    /// </summary>
    public static void zsGoto()
    {
        UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
    }

    /// <summary>
    /// 种树跳转
    /// </summary>
    public static IEnumerator gotoZsPanel(int landId)
    {
        yield return new WaitForSeconds(1f);
        // A landId of -1 means no land to unlock. Any other id is unlocked on the data of activity
        // 2 before the planting panel opens.
        if (landId != -1)
        {
            PlantTreeData ptd = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;
            ptd.UnLockLand(landId);
        }
        UIManager.instance.showPanel(PanelName.PlantTreeMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PlantMainPanel));
    }


    /// <summary>
    /// 检测某个界面条件
    /// </summary>
    public static bool checkUICondition(int id,bool showMsg = true)
    {
        // The id is the row key in lvOpenTemplate. Both checked cells are read with int.Parse, so
        // a non-numeric cell throws.
        RowData row = ConfigDataHelper.GetInstance().GetRow("lvOpenTemplate",id.ToString());

        int hasOccu = int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "需要转职"));

        // The occupation check runs first. When the row's flag is 1 and the role's occupation is
        // still -1, the call fails without checking the level.
        if (hasOccu == 1)
        {
            if(GlobalDataManager.roleData.occupation == -1)
            {
                if (showMsg)
                {
                    FeedBackPanel.instance.ShowPanel("转职后开启", 1f);
                }
                return false;
            }
        }

        int lv = int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "等级"));

        // Example: a row needing level 20 fails for a level-15 role and, with showMsg set, shows
        // the required level for one second. A role at level 20 or above passes.
        if(GlobalDataManager.roleData.lv < lv)
        {
            if (showMsg)
            {
                FeedBackPanel.instance.ShowPanel(lv+"级开启", 1f);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the icon cell of the first lvOpenTemplate row whose level equals the role's current
    /// level exactly, or an empty string when no row matches.
    /// </summary>
    public static string GetFunOpen()
    {
        string fun = string.Empty;
        List<RowData> funOpenRowDatas = ConfigDataHelper.GetInstance().GetTable("lvOpenTemplate").rowList;

        for (int i = 0; i < funOpenRowDatas.Count; i++)
        {
            int lv = int.Parse(ConfigDataHelper.GetInstance().GetValue(funOpenRowDatas[i], "等级"));

            if (GlobalDataManager.roleData.lv == lv)
            {
                fun = ConfigDataHelper.GetInstance().GetValue(funOpenRowDatas[i], "图标");
                return fun;
            }
        }
        return fun;
    }
}
