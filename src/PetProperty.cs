/*
 * Fills the property tab of PetPanel, which adds this component to the "PetProperty" widget. Awake
 * caches the labels and icons by hierarchy path. Each enable subscribes to "PetUpLevel" and
 * redraws, and disable unsubscribes. Values always come from petData.choosePet, not from
 * PetPanel's own data field.
 */
using UnityEngine;
using DG.Tweening;

public class PetProperty : MonoBehaviour
{

    Transform trans;                    //当前节点
    UILabel txt_Level;                  //宠物等级
    UISlider expBar;                    //宠物经验条
    UILabel expBar_Text;                //宠物经验值
    Transform upContent;                //上方属性面板
    Transform downContent;              //下方属性面板

    UILabel txt_attack;                 //物攻
    UILabel txt_magicAtt;               //法攻
    UILabel txt_defense;                //物防
    UILabel txt_magicDefense;           //法防
    UILabel txt_blood;                  //生命
    UILabel txt_mana;                   //魔法
    UILabel txt_shooting;               //命中
    UILabel txt_dodge;                  //闪避
    UILabel txt_crit;                   //暴击
    UILabel txt_antiknock;              //抗暴
    UILabel txt_speed;                  //速度
    UILabel txt_normalAttack;           //普通攻击
    UILabel txt_skill;                  //技能
    UISprite icon_normal;
    UISprite icon_skill;

    UILabel title_property;             //属性标题
    UILabel title_skill;                //技能标题
    void Awake()
    {
        trans = transform;
        // These child paths must exist under this widget, or the lookups fail before anything is
        // drawn.
        txt_Level = trans.FindChild("txt_Level").GetComponent<UILabel>();
        expBar = trans.FindChild("ExpBar").GetComponent<UISlider>();
        expBar_Text = trans.FindChild("ExpBar/txt_value").GetComponent<UILabel>();
        upContent = trans.FindChild("UpBg");
        downContent = trans.FindChild("DownBg");
        title_property = trans.FindChild("txt_property").GetComponent<UILabel>();
        title_skill = trans.FindChild("txt_skill").GetComponent<UILabel>();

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
    }
    private void OnEnable()
    {
        MessageCenter.GetInstance().AddEventListener("PetUpLevel", OnPetUpLevel);
        InitPanel();
    }
    private void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("PetUpLevel", OnPetUpLevel);
    }

    void OnPetUpLevel(object obj)
    {
        InitPanel();
    }

    /// <summary>
    /// 点击升级按钮展示升级面板
    /// </summary>
    public void ShowUpLevelPanel()
    {
        // Opened by PetPanel's OK button while the property tab is active; the panel goes on the
        // middle layer.
        UIManager.instance.showPanel(PanelName.UpLevelPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(UpLevelPanel));
    }

    void InitPanel()
    {
        // Reads the shared chosen pet, so this tab shows whichever pet was last set as choosePet.
        PetInfo data = GlobalDataManager.petData.choosePet;
        txt_Level.text = StringUtil.replaceString(StringUtil.readClientLanguage(1700), data.level);
        expBar_Text.text = data.exp + "/" + data.needExp;
        // The cast makes the division floating point: exp 30 of needExp 120 gives 0.25, where
        // integer division would give 0.
        expBar.value = (float)data.exp / data.needExp;
        MineUtil.SetValue(txt_attack.transform, data.attack.ToString());
        MineUtil.SetValue(txt_magicAtt.transform, data.magicAttack.ToString());

        // Shows the physical attack line when attack is positive, otherwise the magic line when
        // magicAttack is positive. When both are zero, the lines keep their previous visibility.
        if (data.attack > 0) {
            txt_attack.gameObject.SetActive(true);
            txt_magicAtt.gameObject.SetActive(false);
        } else if (data.magicAttack > 0) {
            txt_attack.gameObject.SetActive(false);
            txt_magicAtt.gameObject.SetActive(true);
        }


        MineUtil.SetValue(txt_defense.transform, data.defense.ToString());
        MineUtil.SetValue(txt_magicDefense.transform, data.magicDefense.ToString());
        MineUtil.SetValue(txt_blood.transform, data.hp.ToString());
        MineUtil.SetValue(txt_mana.transform, data.mp.ToString());
        MineUtil.SetValue(txt_crit.transform, data.crit.ToString());
        MineUtil.SetValue(txt_shooting.transform, data.shooting.ToString());
        MineUtil.SetValue(txt_antiknock.transform, data.antiknock.ToString());
        MineUtil.SetValue(txt_speed.transform, data.speed.ToString());
        MineUtil.SetValue(txt_dodge.transform, data.dodge.ToString());
        // Each skill line is the name and description joined by a full-width colon; the icons come
        // from the monster icon atlas.
        txt_normalAttack.GetComponent<UILabel>().text = data.normalSkillName + "：" + data.normalSkillDesc;
        txt_skill.GetComponent<UILabel>().text = data.trickSkillName + "：" + data.trickSkillDesc;
        MineUtil.SetSprite(icon_normal, "atlaes_monsticon|MonsterIcon", data.normalSkillIcon());
        MineUtil.SetSprite(icon_skill, "atlaes_monsticon|MonsterIcon", data.trickSkillIcon());
    }
    void InitLanguage()
    {
    }
}
