/*
 * Binds one battle report to a list row. InitSprite compares fromRoleId with the current player's
 * id to decide which side of the report is the opponent. It then fills the name, level, battle
 * number, ranking text and portrait from that side. The stored result is negated when the player
 * is not fromRoleId. The replay button only shows a feedback message.
 */
using UnityEngine;
using ProtoBuf;

public class BattleResultSprite : MonoBehaviour
{
    private com.talneria.game.logic.messages.BattleReportMessage.BattleReportByCompetitiveModelData data;

    private UISprite iconBorder;
    private UISprite icon;
    private UISprite resultBg;
    private UISprite rankingBg;


    private UILabel txt_ranking;        //u6392u540d
    private UILabel txt_fighting;       //u6218u6597u529bu6570u91cf
    private UILabel txt_lv;             //u89d2u8272u7b49u7ea7
    private UILabel txt_name;           //u540du5b57
    private UILabel txt_date;           //u65e5u671f

    private GameObject btn_Replay; //u56deu653e


    /// <summary>
    /// The lookups happen in Awake, so InitSprite relies on Awake having run. AddComponent on an
    /// active object, as BattleResultPanel does, runs Awake at once.
    /// </summary>
    void Awake()
    {

        iconBorder = transform.FindChild("iconBorder").GetComponent<UISprite>();
        icon = iconBorder.transform.FindChild("icon").GetComponent<UISprite>();
        resultBg = transform.FindChild("img_result").GetComponent<UISprite>();
        rankingBg = transform.FindChild("rankingBg").GetComponent<UISprite>();

        txt_ranking = rankingBg.transform.FindChild("txt_ranking").GetComponent<UILabel>();
        txt_fighting = transform.FindChild("txt_figthing").GetComponent<UILabel>();
        txt_lv = transform.FindChild("iconBorder/txt_lv").GetComponent<UILabel>();
        txt_name = transform.FindChild("txt_name").GetComponent<UILabel>();
        txt_date = transform.FindChild("txt_date").GetComponent<UILabel>();

        btn_Replay = transform.FindChild("btn_Replay").gameObject;

    }

    void OnEnable()
    {
        // Assigned rather than added, so each enable replaces the click handler.
        UIEventListener.Get(btn_Replay).onClick = OnClickReplay;
    }
    private void OnClickReplay(GameObject go)
    {
        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115),1f);
    }
    

    /// <summary>
    /// u520du59cbu5316
    /// </summary>
    /// <param name="info"></param>
    public void InitSprite(com.talneria.game.logic.messages.BattleReportMessage.BattleReportByCompetitiveModelData info) {


        // A null report returns early and leaves the row showing whatever it showed before.
        if (info == null)
        {
            return;
        }

        data = info;

        // Only the opponent's id, name, gender and occupation are set on this RoleData before its
        // Icon value is read for the portrait sprite.
        RoleData roleData = new RoleData();

        bool result = true;

        // Case where the player is fromRoleId: the to-fields describe the opponent and result is
        // used as stored. Otherwise the from-fields describe the opponent and result is negated.
        // Example: a report with result true shows "sheng" when the player's id equals fromRoleId,
        // and "shibai" when it does not.
        if (info.fromRoleId == GlobalDataManager.roleData.id)
        {
            roleData.id = info.toRoleId;
            roleData.roleName = info.toRoleName;
            roleData.gender = info.toRoleGender;
            roleData.occupation = info.toRoleOccupationId;
            result = info.result;

            txt_fighting.text = StringUtil.replaceString(StringUtil.readClientLanguage(1116), new object[] { info.toBattleNum.ToString() });
            txt_lv.text = info.toRoleLv.ToString();
            txt_name.text = roleData.roleName;
            txt_ranking.text = info.toIndexInterval.ToString();

        }
        else
        {

            roleData.id = info.fromRoleId;
            roleData.roleName = info.fromRoleName;
            roleData.gender = info.fromRoleGender;
            roleData.occupation = info.fromRoleOccupationId;
            result = !info.result;

            txt_fighting.text = StringUtil.replaceString(StringUtil.readClientLanguage(1116), new object[] { info.fromBattleNum.ToString() });
            txt_lv.text = info.fromRoleLv.ToString();
            txt_name.text = roleData.roleName;
            txt_ranking.text = info.fromIndexInterval.ToString();
        }

        icon.spriteName = roleData.Icon;

        if (result)
        {
            resultBg.spriteName = "sheng";
        }
        else
        {
            resultBg.spriteName = "shibai";
        }

        txt_date.text = TimeUtil.GetTime(info.time);

        // Only states 1 to 3 change the ranking background and text colour. Any other value keeps
        // what the row showed for its previous report, which matters because the scroll list
        // reuses rows.
        switch (info.indexState) {

            case 1://金胜利
                rankingBg.spriteName = "ljt";
                txt_ranking.color = new Color(0.41f, 0.5f, 0.15f);
                break;
            case 2://和胜利
                rankingBg.spriteName = "hojt";
                txt_ranking.color = new Color(0.96f, 0.27f, 0.2f);
                break;
            case 3://铜胜利
                rankingBg.spriteName = "hjt";
                txt_ranking.color = new Color(0.83f, 0.54f, 0.1f);
                break;
        }

        // Resizes the ranking background to the native size of the sprite just chosen.
        rankingBg.MakePixelPerfect();



    }



}
