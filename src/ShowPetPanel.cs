/*
 * Shows a read-only view of one pet: its name, a 3D model, its stats, and its normal and trick
 * skills with icons. InitData only stores the pet. The widgets are filled in OnPanelEnable, and
 * only when a pet is stored, so InitData must be called before the panel is enabled.
 * OnPanelDisable clears the pet and gives the model back to ModelManager, so each showing needs a
 * new InitData call. The return button hides this panel and opens PetManagerPanel.
 */
using UnityEngine;
public class ShowPetPanel : BasePanel
{
    /// <summary>
    /// Set at the end of InitComponent, so it stays null until the panel has been initialised once.
    /// </summary>
    public static ShowPetPanel instance;
    private Transform trans;
    /// <summary>
    /// 当前模型
    /// </summary>
    private GameObject petModel;
    /// <summary>
    /// The pet to show; set by InitData and cleared on disable.
    /// </summary>
    private PetInfo data;
    #region 容器
    private Transform upContent;
    private Transform downContent;
    #endregion
    #region 界面
    /// <summary>
    /// 返回按钮
    /// </summary>
    private GameObject btn_return;
    /// <summary>
    /// 标题
    /// </summary>
    private Transform txt_Title;
    /// <summary>
    /// 宠物名称
    /// </summary>
    private Transform txt_petName;
    /// <summary>
    /// 模型
    /// </summary>
    private Transform showContent;
    /// <summary>
    /// 词条 上
    /// </summary>
    private UILabel txt_attack;
    private UILabel txt_magicAtt;
    private UILabel txt_defense;
    private UILabel txt_magicDefense;
    private UILabel txt_blood;
    private UILabel txt_mana;
    private UILabel txt_shooting;
    private UILabel txt_dodge;
    private UILabel txt_crit;
    private UILabel txt_antiknock;
    private UILabel txt_speed;
    private UILabel txt_normalAttack;
    private UILabel txt_skill;
    private UISprite icon_normal;
    private UISprite icon_skill;
    private UILabel title_property;
    private UILabel title_skill;

    #endregion
    protected override void InitComponent()
    {
        base.InitComponent();
        trans = transform;
        btn_return = trans.FindChild("window/Top/btn_close").gameObject;
        txt_Title = trans.FindChild("window/Top/Title");
        txt_petName = trans.FindChild("Left/PetName");
        showContent = trans.FindChild("Left/ShowContent");
        upContent = trans.FindChild("Right/PetInfoPanel/PetProperty/UpBg");
        downContent = trans.FindChild("Right/PetInfoPanel/PetProperty/DownBg");
        title_property = trans.FindChild("Right/PetInfoPanel/PetProperty/txt_property").GetComponent<UILabel>();
        title_skill = trans.FindChild("Right/PetInfoPanel/PetProperty/txt_skill").GetComponent<UILabel>();
        txt_attack = upContent.FindChild("txt_attack").GetComponent<UILabel>();
        txt_magicAtt = upContent.FindChild("txt_magicAtt").GetComponent<UILabel>();
        txt_defense = upContent.FindChild("txt_defense").GetComponent<UILabel>();
        txt_magicDefense = upContent.FindChild("txt_magicDefense").GetComponent<UILabel>();
        txt_blood = upContent.FindChild("txt_blood").GetComponent<UILabel>();
        txt_shooting = upContent.FindChild("txt_shooting").GetComponent<UILabel>();
        txt_dodge = upContent.FindChild("txt_dodge").GetComponent<UILabel>();
        txt_crit = upContent.FindChild("txt_crit").GetComponent<UILabel>();
        txt_antiknock = upContent.transform.FindChild("txt_antiknock").GetComponent<UILabel>();
        txt_speed = upContent.transform.FindChild("txt_speed").GetComponent<UILabel>();
        txt_mana = upContent.transform.FindChild("txt_mana").GetComponent<UILabel>();
        txt_normalAttack = downContent.FindChild("txt_attack").GetComponent<UILabel>();
        txt_skill = downContent.FindChild("txt_skill").GetComponent<UILabel>();
        icon_normal = downContent.FindChild("attackIcon/icon").GetComponent<UISprite>();
        icon_skill = downContent.FindChild("skillIcon/icon").GetComponent<UISprite>();
        instance = this;
    }
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // The handler is assigned rather than added, so enabling the panel again does not stack
        // click handlers.
        UIEventListener.Get(btn_return).onClick = OnClickReturn;
        // If no pet was stored, the widgets keep their earlier contents and no model is made.
        if (data != null)
        {
            InitPanel();
        }
    }
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        data = null;
        // The model is returned to ModelManager and the reference cleared, so a later disable does
        // not return it a second time.
        if (petModel != null)
        {
            ModelManager.instance.PushModel(petModel);
            petModel = null;
        }
    }
    /// <summary>
    /// 按钮返回
    /// </summary>
    /// <param name="go"></param>
    private void OnClickReturn(GameObject go)
    {
        hide();
        UIManager.instance.showPanel(PanelName.PetManagerPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(PetManagerPanel));

    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="pet"></param>
    public void InitData(PetInfo pet)
    {
        data = pet;

    }
    private void InitPanel()
    {
        MineUtil.SetValue(txt_petName, data.name_color);
        // The model is placed under showContent with a sorting order one higher than this panel's
        // UIPanel. It is then moved to the container's origin.
        petModel = ModelManager.instance.GetPetModel(data.id, data.evolutionGrade, showContent, true, 4000, GetComponent<UIPanel>().sortingOrder + 1);
        petModel.transform.localPosition = Vector3.zero;
        MineUtil.SetValue(txt_attack.cachedTransform, data.attack.ToString());
        MineUtil.SetValue(txt_magicAtt.cachedTransform, data.magicAttack.ToString());
        // Only one of physical and magic attack is shown: attack when it is positive, otherwise
        // magic attack when that is positive. If both are 0, visibility is left unchanged.
        if (data.attack > 0)
        {
            txt_attack.cachedGameObject.SetActive(true);
            txt_magicAtt.cachedGameObject.SetActive(false);
        }
        else if (data.magicAttack > 0)
        {
            txt_attack.cachedGameObject.SetActive(false);
            txt_magicAtt.cachedGameObject.SetActive(true);
        }
        MineUtil.SetValue(txt_defense.cachedTransform, data.defense.ToString());
        MineUtil.SetValue(txt_magicDefense.cachedTransform, data.magicDefense.ToString());
        MineUtil.SetValue(txt_blood.cachedTransform, data.hp.ToString());
        MineUtil.SetValue(txt_mana.cachedTransform, data.mp.ToString());
        MineUtil.SetValue(txt_crit.cachedTransform, data.crit.ToString());
        MineUtil.SetValue(txt_shooting.cachedTransform, data.shooting.ToString());
        MineUtil.SetValue(txt_antiknock.cachedTransform, data.antiknock.ToString());
        MineUtil.SetValue(txt_speed.cachedTransform, data.speed.ToString());
        MineUtil.SetValue(txt_dodge.cachedTransform, data.dodge.ToString());

        // Each skill line is the skill name and description joined by a full-width colon.
        txt_normalAttack.GetComponent<UILabel>().text = data.normalSkillName + "：" + data.normalSkillDesc;
        txt_skill.GetComponent<UILabel>().text = data.trickSkillName + "：" + data.trickSkillDesc;
        MineUtil.SetSprite(icon_normal, "atlaes_monsticon|MonsterIcon", data.normalSkillIcon());
        MineUtil.SetSprite(icon_skill, "atlaes_monsticon|MonsterIcon", data.trickSkillIcon());

    }
}
