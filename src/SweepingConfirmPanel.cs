/*
 * Dialog for choosing how many sweeps of a chapter to run and sending the request. Enable binds
 * the plus and minus buttons, the sweep button and the input change handler, then sets expendType
 * by comparing chapterData.sweepCount with a config limit. InitLanguage writes the opening text
 * for that mode, OnTextChange clamps the typed count on each change and rewrites the cost text,
 * and OnClickSweepping sends the count with sweepCrossID. The count lives as text in inp_count and
 * is reset to "0" on disable, so each opening starts from zero.
 */
using UnityEngine;
using com.talneria.game.logic.messages.CheckpointMessage;

public class SweepingConfirmPanel : BasePanel
{
    /// <summary>
    /// Sent as the request's chapterId; nothing in this class assigns it.
    /// </summary>
    public int sweepCrossID;
    /// <summary>
    /// 0 while sweepCount is below the limit in system-setting row "6", and 1 once it is reached;
    /// mode 1 uses the row "2" limit and shows an item count or a MoneyJewel cost.
    /// </summary>
    private int expendType;
    GameObject btn_sweepping;
    GameObject btn_add;
    GameObject btn_subtract;
    UISprite btn_icon;
	Transform txt_title;
    UILabel txt_content;
    UIInput inp_count;
    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        var content = transform.FindChild("content");
        txt_title = transform.FindChild("SkinPanel2/bg/title");
        txt_content = content.FindChild("txt_content").GetComponent<UILabel>();
        btn_add = content.FindChild("btn_add").gameObject;
        btn_subtract = content.FindChild("btn_subtract").gameObject;
        inp_count = content.FindChild("inp_count").GetComponent<UIInput>();
        btn_sweepping = transform.FindChild("btn_sweepping").gameObject;
        btn_icon = btn_sweepping.transform.FindChild("icon").GetComponent<UISprite>();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_add).onClick = OnClickAdd;
        UIEventListener.Get(btn_subtract).onClick = OnClickSubtract;
        UIEventListener.Get(btn_sweepping).onClick = OnClickSweepping;
        EventDelegate.Add(inp_count.onChange, OnTextChange);
        int totalNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "6", columnName.参数));
        // With a row "6" limit of 3 and sweepCount 3, the panel opens in mode 1.
        if (GlobalDataManager.chapterData.sweepCount >= totalNum)
        {
            expendType = 1;
        }
        else
        {
            expendType = 0;
        }
        InitLanguage();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        inp_count.value = "0";
    }

    private void InitLanguage()
    {
        txt_content.text = StringUtil.readClientLanguage(1301);
        // The controls are shown again here because the remain == 0 branch below hides them.
        btn_add.SetActive(true);
        btn_subtract.SetActive(true);
        inp_count.gameObject.SetActive(true);
        if (expendType == 0)
        {
            int totalNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "6", columnName.参数));
            // Remaining sweeps are limit minus sweepCount: 3 - 1 = 2.
            int remain = totalNum - GlobalDataManager.chapterData.sweepCount;
            txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1303), new object[] { remain });
            MineUtil.SetValue(btn_sweepping.transform, StringUtil.readClientLanguage(1));
            btn_icon.gameObject.SetActive(false);
        }
        else
        {
            int totalNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "2", columnName.参数));
            int modelItemId = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "4", columnName.参数));
            int itemCount = GlobalDataManager.packData.GetPackItemCount(modelItemId);
            // Mode 1 measures the same sweepCount against the row "2" limit: 10 - 4 = 6.
            int remain = totalNum - GlobalDataManager.chapterData.sweepCount;
            // Only exactly zero hides the controls; a negative remain takes the else branch.
            if (remain == 0)
            {
                txt_content.text = StringUtil.readClientLanguage(1304);
                btn_add.SetActive(false);
                btn_subtract.SetActive(false);
                inp_count.gameObject.SetActive(false);
            }
            else
            {
                Item modelItem = new Item(modelItemId);
                if (itemCount != 0)
                {
                    // The second placeholder is the smaller of item count and remain: 8 items with
                    // remain 6 gives (8, 6), and 2 items gives (2, 2).
                    if (itemCount >= remain)
                    {
                        txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1305), new object[] { itemCount, remain });
                    }
                    else
                    {
                        txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1305), new object[] { itemCount,itemCount});
                    }
                    btn_icon.spriteName = modelItem.Icon;
                    btn_icon.gameObject.SetActive(true);
                    // The button starts at "x0" because the count starts at 0.
                    MineUtil.SetValue(btn_sweepping.transform, modelItem.NameNoColor + "x0");
                }
                else
                {
                    btn_icon.spriteName = "xianyu";
                    btn_icon.gameObject.SetActive(true);
                    MineUtil.SetValue(btn_sweepping.transform, "0" + StringUtil.readClientLanguage(1100));
                    txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1307), new object[] { modelItem.MoneyJewel, remain });
                }
            }
        }
    }

    private void OnClickAdd(GameObject go)
    {
        // Adding or subtracting has no bound here; in NGUI, assigning value raises onChange, so
        // OnTextChange clamps the result.
        int count = int.Parse(inp_count.value);
        count++;
        inp_count.value = count.ToString();
    }

    private void OnClickSubtract(GameObject go)
    {
        int count = int.Parse(inp_count.value);
        count--;
        inp_count.value = count.ToString();
    }

    private void OnClickClose(GameObject go)
    {
        hide();
    }

    private void OnClickSweepping(GameObject go)
    {
        CmSweepChapter args = new CmSweepChapter();
        args.chapterId = sweepCrossID;
        args.count = int.Parse(inp_count.value);
        // A count of 0 or less shows feedback instead of sending; the request names
        // SM_SWEEP_CHAPTER as its reply.
        if (args.count > 0)
        {
            SocketManager.GetInstance().SendMessage((short)MsgType.CM_SWEEP_CHAPTER, 2, args, (short)MsgType.SM_SWEEP_CHAPTER);
            hide();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1308));
        }
    }

    public void OnTextChange()
    {
        int totalNum = 0;
        // Empty or non-numeric input counts as 0.
        int lastCount;
        int.TryParse(inp_count.value, out lastCount);
        int remain = 0;
        long itemCostNum = 0;
        bool isGoldCost = false;
        int itemCount = 0;
        if (expendType == 0)
        {
            // Mode 0 only limits the count and shows no cost.
            totalNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "6", columnName.参数));
            remain = totalNum - GlobalDataManager.chapterData.sweepCount;
            isGoldCost = false;
        }
        else if (expendType == 1)
        {
            totalNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "2", columnName.参数));
            int modelItemId = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "4", columnName.参数));
            Item modelItem = new Item(modelItemId);
            itemCostNum = modelItem.MoneyJewel;
            itemCount = GlobalDataManager.packData.GetPackItemCount(modelItemId);
            remain = totalNum - GlobalDataManager.chapterData.sweepCount;
            if (remain <= 0)
            {
                inp_count.value = "0";
                FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1309));
                return;
            }
            // With some items but fewer than remain, the cap drops to the item count: remain 6 and
            // 2 items gives 2. With at least remain items, neither branch runs and the cap stays
            // at remain.
            if (itemCount > 0 && itemCount < remain)
            {
                remain = itemCount;
                isGoldCost = false;
            }
            else if (itemCount == 0)
            {
                isGoldCost = true;
                // Holds when lastCount equals remain, or when MoneyJewel is 0; the input is then
                // rewritten to remain.
                if ((remain * itemCostNum) == (lastCount * itemCostNum))
                {
                    inp_count.value = remain.ToString();
                }
                // With a typed 5, a cost of 20 and 60 jewels, 100 > 60, so the input becomes 60 /
                // 20 = 3 and the method returns; that assignment raises onChange again, and 3 × 20
                // = 60 passes.
                if ((lastCount * itemCostNum) > GlobalDataManager.roleData.moneyJewel)
                {
                    FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1114));
                    int count = (int)(GlobalDataManager.roleData.moneyJewel / itemCostNum);
                    inp_count.value = count.ToString();
                    return;
                }
            }
        }

        // Negative input resets to "0" and returns without updating the text; input at or above a
        // nonzero remain is cut to remain, so 9 becomes 6. The remain == 0 case is reachable only
        // in mode 0, because mode 1 returned earlier.
        if (lastCount < 0)
        {
            inp_count.value = "0";
            return;
        }
        else if (lastCount >= remain && remain != 0)
        {
            inp_count.value = remain.ToString();
        }
        else if (remain == 0)
        {
            inp_count.value = lastCount.ToString();
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1309));
        }

        if (expendType == 1 && isGoldCost != false)
        {
            int count = int.Parse(inp_count.value);
            // The remaining figure uses lastCount from before clamping while the button uses the
            // clamped count: typing 9 with remain 6 shows "0" remaining and a cost of 6 ×
            // MoneyJewel.
            txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1307), new object[] { itemCostNum, (remain - lastCount) > 0 ? remain - lastCount + string.Empty : "0" });
            MineUtil.SetValue(btn_sweepping.transform, (count * itemCostNum) + StringUtil.readClientLanguage(1100));
        }
        else if (expendType == 1)
        {
            int count = int.Parse(inp_count.value);
            // Items left is itemCount minus the clamped count, floored at "0"; the button shows
            // count × MoneyJewel followed by text 1400 filled with the count.
            txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1305), new object[] {itemCount - count > 0? itemCount - count+string.Empty:"0", (remain - lastCount) > 0 ? remain - lastCount + string.Empty : "0" });
            MineUtil.SetValue(btn_sweepping.transform, (count * itemCostNum) + StringUtil.replaceString(StringUtil.readClientLanguage(1400), new object[] { inp_count.value }));
        }
        else
        {
            // Mode 0 shows only the sweeps left after this choice, floored at "0".
            txt_content.text = StringUtil.replaceString(StringUtil.readClientLanguage(1303), new object[] { (remain - lastCount) > 0 ? remain - lastCount + string.Empty : "0" });
        }
    }
}
