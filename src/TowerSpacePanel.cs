/*
 * Tower entry panel: a looping list of tower steps that the player centers on to choose a starting
 * step, plus an enter button that sends that step to the server. OnChoose, fired by
 * UICenterOnChild, reads the step from the centered row and highlights the row. It also restores
 * the previous row's colors and sets canInto from the remaining count, owned items and jewel
 * balance. OnClickInto only acts on that result. The onCenter hookup and historyChooseRow are
 * cleared on disable and re-established on enable.
 */
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages;
using ActivityNoMessage = com.talneria.game.logic.messages.ActivityNoMessage;

/// <summary>
/// 通天塔挑战空间
/// </summary>
public class TowerSpacePanel : BasePanel
{
    private Transform historyChooseRow;
    /// <summary>
    /// Set only by OnChoose, so it is false until the first row is centered.
    /// </summary>
    private bool canInto;
    private int step;
    private UILabel txt_layer;
    private UILabel txt_needItem;
    private UILabel txt_desc;
    private GameObject btn_into;
    private UIScrollView scrollView;
    private LoopScrollView2 loop;
    private List<Transform> rows;

    protected override void InitComponent()
    {
        base.InitComponent();
        txt_layer = transform.FindChild("txt_layer").GetComponent<UILabel>();
        txt_needItem = transform.FindChild("txt_needItem").GetComponent<UILabel>();
        txt_desc = transform.FindChild("txt_desc").GetComponent<UILabel>();
        btn_into = transform.FindChild("btn_into").gameObject;
        scrollView = transform.FindChild("Choose/Scroll View").GetComponent<UIScrollView>();
        loop = scrollView.gameObject.AddComponent<LoopScrollView2>();
        rows = new List<Transform>();
        for (int i = 0; i < scrollView.transform.childCount; i++)
        {
            rows.Add(scrollView.transform.GetChild(i));
        }
    }
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_into).onClick = OnClickInto;
        // Assigning with = replaces any handler already on onCenter; OnPanelDisable removes it
        // with -=.
        scrollView.GetComponent<UICenterOnChild>().onCenter = OnChoose;
        InitPanel();
    }
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        scrollView.GetComponent<UICenterOnChild>().onCenter -= OnChoose;
        historyChooseRow = null;
    }
    private void InitPanel()
    {
        loop.height = 40;
        loop.width = 324;
        loop.Init(TowerInfo.GetAllStep(), OnUpdateRow);
        txt_desc.text = StringUtil.readClientLanguage(1720);
    }
    private void OnClickInto(GameObject go)
    {
        if (canInto)
        {
            ActivityNoMessage.CmFengmotaInto cmFengmotaInto = new ActivityNoMessage.CmFengmotaInto();
            cmFengmotaInto.step = this.step;
            // Sends the chosen step and hides the panel at once, without waiting for a reply.
            SocketManager.GetInstance().SendMessage(3540, 2, cmFengmotaInto, 3541);
            this.hide();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1715), 1);
        }
    }

    private void OnUpdateRow(GameObject go, object obj)
    {
        // obj is one entry from TowerInfo.GetAllStep; its text is shown on the row and parsed as
        // the step number, so it must be an integer string.
        string step = obj.ToString();
        MineUtil.SetValue(go.transform, step.ToString());
        int tranId = TowerInfo.GetTransmit(int.Parse(step));
        UILabel desc = go.transform.FindChild("txt_desc").GetComponent<UILabel>();
        // Every row is drawn in the unselected colors; only OnChoose applies the highlight.
        desc.color = new Color(100f / 255f, 53f / 255f, 55f / 255f);
        desc.effectStyle = UILabel.Effect.None;
        // When GetTransmit returns -1, the row shows "无" and no Item is built.
        if (tranId == -1)
        {
           go.transform.FindChild("txt_desc").GetComponent<UILabel>().text = "无";
        }
        else
        {
            Item item=new Item(tranId);
            go.transform.FindChild("txt_desc").GetComponent<UILabel>().text = item.NameNoColor+"x1";
        }
        
    }

    private void OnChoose(GameObject go)
    {
        // The step is parsed from the centered row's txt_value text, so that label must hold an
        // integer or int.Parse throws.
        step = int.Parse(go.transform.FindChild("txt_value").GetComponent<UILabel>().text);
        UILabel txt_desc = go.transform.FindChild("txt_desc").GetComponent<UILabel>();
        Item item = new Item(TowerInfo.GetTransmit(step));
        if (historyChooseRow != null)
        {
            UILabel oldTxt_desc = historyChooseRow.FindChild("txt_desc").GetComponent<UILabel>();
            oldTxt_desc.color = new Color(100f / 255f, 53f / 255f, 55f / 255f);
            oldTxt_desc.effectStyle = UILabel.Effect.None;
        }
        txt_desc.color=new Color(242f/255f,247f/255f,110f/255f);
        txt_desc.effectStyle = UILabel.Effect.Outline;
        txt_desc.effectColor = new Color(100f / 255f, 53f / 255f, 55f / 255f);
        btn_into.GetComponent<UISpriteSelf>().SetGray(false);
        // With a count of 0 or below, entry is refused whatever items or jewels the player has,
        // and the button shows its plain label.
        if (GlobalDataManager.towerData.count <= 0)
        {
            canInto = false;
            btn_into.transform.FindChild("txt_price").gameObject.SetActive(false);
            btn_into.transform.FindChild("txt_value_1").gameObject.SetActive(false);
            btn_into.transform.FindChild("Sprite").gameObject.SetActive(false);
            btn_into.transform.FindChild("txt_value").gameObject.SetActive(true);
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1711), 1);
            return;
        }
        // Checks run in order: an owned item allows entry with no price shown; failing that,
        // enough jewels shows item.MoneyJewel as the price; otherwise the button is greyed. For
        // example, with no item, a price of 50 and 80 jewels, the label reads 50 and canInto is
        // true; with 30 jewels it is greyed and false.
        if (GlobalDataManager.packData.GetPackItemCount(item.TemplateId) >= 1)
        {
            btn_into.transform.FindChild("txt_price").gameObject.SetActive(false);
            btn_into.transform.FindChild("txt_value_1").gameObject.SetActive(false);
            btn_into.transform.FindChild("Sprite").gameObject.SetActive(false);
            btn_into.transform.FindChild("txt_value").gameObject.SetActive(true);
            canInto = true;
        }
        else if (GlobalDataManager.roleData.moneyJewel >= item.MoneyJewel)
        {
            btn_into.transform.FindChild("txt_price").GetComponent<UILabel>().text = item.MoneyJewel.ToString();
            btn_into.transform.FindChild("txt_price").gameObject.SetActive(true);
            btn_into.transform.FindChild("txt_value_1").gameObject.SetActive(true);
            btn_into.transform.FindChild("Sprite").gameObject.SetActive(true);
            btn_into.transform.FindChild("txt_value").gameObject.SetActive(false);
            canInto = true;
        }
        else
        {
            btn_into.transform.FindChild("txt_price").gameObject.SetActive(false);
            btn_into.transform.FindChild("txt_value_1").gameObject.SetActive(false);
            btn_into.transform.FindChild("Sprite").gameObject.SetActive(false);
            btn_into.transform.FindChild("txt_value").gameObject.SetActive(true);
            btn_into.GetComponent<UISpriteSelf>().SetGray(true);
            canInto = false;
        }
        // Stored so the next OnChoose can restore this row's colors.
        historyChooseRow = go.transform;
    }
}
