/*
 * Shows one row per reward entry of a WeekSignInfo in a scroll view, reusing row objects kept from
 * earlier calls and creating more when the list is longer. Then it opens itself through UIManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeekRewardInfoPanel:BasePanel {

    /// <summary>
    /// Set in InitComponent, so ShowPanel can be reached through it only after the panel has been
    /// initialized once.
    /// </summary>
    public static WeekRewardInfoPanel instance;

    private List<WeekRewardSprite> rewards;

    private UILabel txt_title;

    private UILabel txt_desc;

    private UIScrollView scrollView;


    /// <summary>
    /// Height of one row in panel units, used to stack new rows downward.
    /// </summary>
    private float lineHeight = 190;


    #region 初始化
    protected override void InitComponent()
    {
        base.InitComponent();
        txt_title = transform.FindChild("SkinPanel1/bg/Label").GetComponent<UILabel>();
        txt_desc = transform.FindChild("txt_desc").GetComponent<UILabel>();
        scrollView = transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        instance = this;
    }

    #endregion
    public void ShowPanel(WeekSignInfo info) {

        if (rewards == null)
        {
            rewards = new List<WeekRewardSprite>();
        }
        Dictionary<string, string> temp = info.GetRewardInfo();
        int i = 0;
        foreach (string key in temp.Keys)
        {
            // Existing rows are reused by index; extra rows from a longer earlier list are hidden
            // below.
            if (rewards.Count > i)
            {
                WeekRewardSprite sprite = rewards[i];
                sprite.InitSprite(key, DropOutData.getByDropId(temp[key],1));
                sprite.gameObject.SetActive(true);
                
            }
            else
            {
                GameObject go = ResouceHelper.AddUIWidget(scrollView.gameObject, "WeekRewardSprite", typeof(WeekRewardSprite));
                WeekRewardSprite script = go.GetComponent<WeekRewardSprite>();
                script.InitSprite(key, DropOutData.getByDropId(temp[key],1));
                // Row i sits below the panel's top edge by half a row, a 10-unit gap per row up to
                // i, and i full rows. Example: panel height 600, i = 1 gives 300 − (95 + 20) − 190
                // = −5.
                go.transform.localPosition = new Vector2(0,scrollView.GetComponent<UIPanel>().height/2f - (lineHeight/2 + 10 * (i+1))-lineHeight*i);
                rewards.Add(script);
            }
            i++;
        }
        for (int j = i; j < rewards.Count; j++)
        {
            rewards[j].gameObject.SetActive(false);
        }
        UIManager.instance.showPanel(PanelName.WeekRewardInfoPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(WeekRewardInfoPanel));
    }
}
