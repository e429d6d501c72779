/*
 * Sets up a guide-battle PlayerAI the same config-driven way as the guide enemy: stats and skills
 * are read from the guideBattle row named by AIid. CreateInstance picks the model (or the player's
 * own model for "-1"), prepares its materials and attaches this component. Unlike the enemy, it
 * adds no shadow child, and InitSkill returns early on an empty skill list instead of dropping
 * empty entries.
 */
using UnityEngine;
using System;


public class GuidePlayerAI : PlayerAI
{
    /// <summary>
    /// All stats are parsed with float.Parse; a blank or malformed cell throws before data is
    /// assigned, and hp and ap fill both current and original values.
    /// </summary>
    protected override void InitData()
    {
        AIData aiData = new AIData();

        RowData row = ConfigDataHelper.GetInstance().GetRow("guideBattle", AIid.ToString());

        aiData.hp = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "生命值"));
        aiData.originHp = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "生命值"));
        aiData.ap = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "法力值"));

        aiData.originAp = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "法力值"));
        aiData.physicalAttack = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "物理攻击"));
        aiData.physicalDefense = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "物理防御"));
        aiData.spellAttack = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "法术攻击"));
        aiData.spellDefense = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "法术防御"));
        aiData.hit = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "命中"));
        aiData.dodge = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "闪避"));
        aiData.crit = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "暴击"));
        aiData.antiknock = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "抗暴"));

        float speed = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "速度"));

        aiData.setFirstAttackInterval(speed);

        data = aiData;
    }

    protected override void InitSkill()
    {
        // normalAttackDetail is set before the empty-list check, so a guide player gets a normal
        // attack even with no special skills.
        string skillId = ConfigDataHelper.GetInstance().GetValue("guideBattle", AIid.ToString(), "默认技能");
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("SkillLvTemplate", "技能id", skillId);

        normalAttackDetail = SkillFactory.CreateSkillDetail(rd);

        string skillstr = ConfigDataHelper.GetInstance().GetValue("guideBattle", AIid.ToString(), "技能列表");
        if (string.IsNullOrEmpty(skillstr))
            return;
        // Empty entries are kept here: "101,1#" splits into "101,1" and "", and the empty entry
        // splits into a single element, so ss[1] throws. Every entry must be "id,x".
        string[] strings = skillstr.Split('#');

        foreach (string s in strings)
        {
            string[] ss = s.Split(',');

            string str1 = ss[0];
            string str2 = ss[1];
            RowData rdData = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("SkillLvTemplate", "技能id", str1);
            // Skills are appended in list order, the order FindUseSkill scans them.
            skillDetails.Add(SkillFactory.CreateSkillDetail(rdData));
        }
    }

    public static IAIBase CreateInstance(string id)
    {
        string modelId = ConfigDataHelper.GetInstance().GetValue("guideBattle", id, "模型id");
        // The player's role model, chosen by gender and occupation, replaces the "-1" model id.
        if (modelId == "-1")
        {
            modelId = GlobalDataManager.roleData.GetModelId(GlobalDataManager.roleData.gender, GlobalDataManager.roleData.occupation);
        }
        GameObject monster = UnityEngine.Object.Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;

        //添加材质球
        EffectPlayer.instance.InitMaterial(monster);
        // Init(id) must still be called on the returned component before it is used.
        return monster.AddComponent<GuidePlayerAI>();
    }
}
