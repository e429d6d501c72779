/*
 * Builds a guide-battle enemy whose stats and skills come from the guideBattle config row keyed by
 * its AIid. CreateInstance instantiates the model, adds a shadow child when needed and attaches
 * this component without initialising it. When the row's model id is "-1", the player's own role
 * model is used instead. The IAIBase Init sequence later calls InitData and InitSkill to fill
 * stats and skills, and the SetAI override sets the AI type and adds a blood bar.
 */
using UnityEngine;
using System;


public class GuideEnemyAI : BaseEnemyAI
{
    /// <summary>
    /// Every stat is parsed with float.Parse from its own column of the row, so a blank or
    /// non-numeric cell throws. The hp and ap columns are each read twice, so current and original
    /// values start equal.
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

        // Speed is not kept as a field; it is only passed to setFirstAttackInterval.
        float speed = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "速度"));

        aiData.setFirstAttackInterval(speed);

        // data is assigned only after every parse has succeeded, so a parse failure leaves the
        // earlier data in place.
        data = aiData;
    }

    protected override void SetAI()
    {

        aiType = AIType.guideEnemy;

        // AddComponent adds a fresh BloodFollow each time this runs.
        blood = gameObject.AddComponent<BloodFollow>();
        blood.init(0.01f);
    }



    protected override void InitSkill()
    {
        // The default skill becomes normalAttackDetail; getRowDataByKeyValueFirst takes the first
        // SkillLvTemplate row whose skill id column matches.
        string skillId = ConfigDataHelper.GetInstance().GetValue("guideBattle", AIid.ToString(), "默认技能");
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("SkillLvTemplate", "技能id", skillId);

        normalAttackDetail = SkillFactory.CreateSkillDetail(rd);

        string skillstr = ConfigDataHelper.GetInstance().GetValue("guideBattle", AIid.ToString(), "技能列表");

        // The skill list is "id,x#id,x". Each entry needs a comma, or ss[1] throws. Empty
        // entries, including an empty string, are skipped and give no skills.
        string[] strings = skillstr.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (string s in strings)
        {
            string[] ss = s.Split(',');

            string str1 = ss[0];
            string str2 = ss[1];

            // Each listed id is appended to skillDetails in list order, which is the order
            // FindUseSkill scans when it picks a special skill.
            RowData rdData = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("SkillLvTemplate", "技能id", str1);
            skillDetails.Add(SkillFactory.CreateSkillDetail(rdData));
        }
    }

    public static IAIBase CreateInstance(string id)
    {
        string modelId = ConfigDataHelper.GetInstance().GetValue("guideBattle", id, "模型id");
        // A model id of "-1" falls back to the model chosen for the player's current gender and
        // occupation.
        if (modelId == "-1")
        {
            modelId = GlobalDataManager.roleData.GetModelId(GlobalDataManager.roleData.gender, GlobalDataManager.roleData.occupation);
        }

        GameObject monster = UnityEngine.Object.Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;

        // The modelRes shadow column must hold an integer. A value of 1 adds the Fight/ty prefab
        // as a child, but only when the fresh instance has no children yet.
        int floor = int.Parse(ConfigDataHelper.GetInstance().GetValue("modelRes", modelId, "阴影"));
        if (floor == 1 && monster.transform.childCount == 0)
        {
            ResouceHelper.AddChild(monster, Resources.Load("Fight/ty") as GameObject);
        }
        //添加材质球
        EffectPlayer.instance.InitMaterial(monster);
        // The component is added but not initialised; the caller must still call Init with the id,
        // since InitData and InitSkill read AIid.
        return monster.AddComponent<GuideEnemyAI>();
    }

}
