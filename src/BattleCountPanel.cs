/*
 * Shows the end-of-battle summary for a PvpEndBattleFieldResponse. InitComponent caches the
 * sprites and labels under ResultBg and publishes the panel through the static instance field.
 * ShowPanel fills in the result sprite, the gold and honour values, the optional jewel row and the
 * rank line. It then asks UIManager to display the panel on the TopHeight layer, and the OK button
 * hides it again.
 */
using UnityEngine;
using ProtoBuf;
using com.game.module;

public class BattleCountPanel : BasePanel {
    /// <summary>
    /// Set only at the end of InitComponent, so it stays null until this panel's components have
    /// been initialized once.
    /// </summary>
    public static BattleCountPanel instance;
    private UISprite img_result;
    private UISprite moneyIcon;
    private UISprite honurIcon;
    private UISprite gevingBg;
    private UISprite jewelIcon;
    private UISprite rankIcon;

    private UILabel txt_money;
    private UILabel txt_honur;
    private UILabel txt_jewel;
    private UILabel txt_rank;

    private GameObject btn_ok;

    protected override void InitComponent()
    {

        img_result = transform.FindChild("ResultBg/img_result").GetComponent<UISprite>();
        moneyIcon = transform.FindChild("ResultBg/moneyIcon").GetComponent<UISprite>();
        honurIcon = transform.FindChild("ResultBg/honurIcon").GetComponent<UISprite>();
        gevingBg = transform.FindChild("ResultBg/gevingBg").GetComponent<UISprite>();
        jewelIcon = transform.FindChild("ResultBg/gevingBg/jewelIcon").GetComponent<UISprite>();
        rankIcon = transform.FindChild("ResultBg/txt_rank/rankIcon").GetComponent<UISprite>();

        // The value labels are looked up under their icons, so the icon lookups above must run
        // first. Because jewelIcon sits under gevingBg, hiding gevingBg also hides the jewel
        // value.
        txt_money = moneyIcon.transform.FindChild("txt_value").GetComponent<UILabel>();
        txt_honur = honurIcon.transform.FindChild("txt_value").GetComponent<UILabel>();
        txt_jewel = jewelIcon.transform.FindChild("txt_value").GetComponent<UILabel>();
        txt_rank = transform.FindChild("ResultBg/txt_rank").GetComponent<UILabel>();

        btn_ok = transform.FindChild("ResultBg/btn_ok").gameObject;

        instance = this;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        // The click handler is assigned, not added, so enabling the panel again replaces the
        // handler instead of stacking a second one.
        UIEventListener.Get(btn_ok).onClick = OnClickOk;

    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        UIEventListener.Get(btn_ok).onClick = OnClickOk;
    }

    public void ShowPanel(com.talneria.game.logic.messages.BattleFieldMessage.PvpEndBattleFieldResponse data) {


        if (data.bor)
        {
            img_result.spriteName = "shengz";
        }
        else
        {
            img_result.spriteName = "bai";
        }

        txt_money.text = data.gold.ToString();
        txt_honur.text = data.honour.ToString();

        // A zero or negative jewel amount hides the whole gevingBg row and leaves txt_jewel
        // holding whatever text it had from an earlier showing. Only a positive amount shows the
        // row and writes the number.
        if (data.moneyJewel <= 0)
        {

            gevingBg.gameObject.SetActive(false);
        }
        else
        {
            gevingBg.gameObject.SetActive(true);
            txt_jewel.text = data.moneyJewel.ToString();
        }

        // indexState picks both the rank sprite and the client text id whose template receives
        // competitiveIndex. Any value other than 1, 2 or 3 leaves rankIcon and txt_rank as they
        // were from the previous showing.
        switch (data.indexState)
        {
            case 1://金胜利
                rankIcon.spriteName = "ljt";
                txt_rank.text = StringUtil.replaceString(StringUtil.readClientLanguage(1117), data.competitiveIndex);
                break;
            case 2://和胜利
                rankIcon.spriteName = "hojt";
                txt_rank.text = StringUtil.replaceString(StringUtil.readClientLanguage(1118), data.competitiveIndex);
                break;
            case 3://铜胜利
                rankIcon.spriteName = "hjt";
            txt_rank.text = StringUtil.replaceString(StringUtil.readClientLanguage(1119), data.competitiveIndex);

                break;
        }

        // Resizes the icon to match whichever sprite was just set.
        rankIcon.MakePixelPerfect();



        // The panel is displayed only after every widget has been filled, so it opens with the new
        // values already in place.
        UIManager.instance.showPanel(PanelName.BattleCountPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(BattleCountPanel));

            

    }

    private void OnClickOk(GameObject go) {

        hide();
    }
}
