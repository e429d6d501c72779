/*
 * The opposing player in PvP, built from the competitive entry data the way PlayerAI is built from
 * local role data. It uses the same 0.3 scale and health bar and copies stats field by field. The
 * attack type and default skill come from the occupation template, plus the opponent's equipped
 * skills.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.CompetitiveMessage;
using UnityEngine;

public class PvpEnemyPlayerAI : BaseEnemyAI
{
    /// <summary>
    /// Set in InitData and read by InitSkill, so InitData must run first.
    /// </summary>
    private BattleCompetitiveEntryData entryData;

    protected override void SetAI()
    {
        transform.localScale = Vector3.one*0.3f;
        aiType = AIType.pvpEnemy;

        blood = gameObject.AddComponent<BloodFollow>();
        blood.init(0.03f);
    }

    protected override void InitData()
    {
        entryData = GlobalDataManager.competitiveData.battleCompetitiveEntryData;

        AIData dataTemp = new AIData();
        dataTemp.hp = entryData.hp;
        dataTemp.originHp = entryData.hp;
        dataTemp.ap = entryData.mp;
        dataTemp.originAp = entryData.mp;
        dataTemp.physicalAttack = entryData.physicalAttack;
        dataTemp.physicalDefense = entryData.physicalDefense;
        dataTemp.spellAttack = entryData.spellAttack;
        dataTemp.spellDefense = entryData.spellDefense;
        dataTemp.hit = entryData.hit;
        dataTemp.dodge = entryData.dodge;
        dataTemp.crit = entryData.crit;
        dataTemp.antiknock = entryData.antiknock;
        dataTemp.setFirstAttackInterval(entryData.speed);
        data = dataTemp;

        attackType = int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTemplate", entryData.occupation.ToString(), "攻击类型"));
    }

    protected override void InitSkill()
    {
        //加载普通技能
        string normalAttackID = ConfigDataHelper.GetInstance().GetValue("occupationTemplate",
            entryData.occupation.ToString(), "职业默认技能");

        // The first row whose skill id matches; the default attack ignores level.
        RowData masterrow = ConfigDataHelper.GetInstance().getRowDataByKeyValueFirst("SkillLvTemplate",
            "技能id",
            normalAttackID);
        normalAttackDetail = SkillFactory.CreateSkillDetail(masterrow);

        List<SkillInfo> tricks = entryData.skillInfo;

        for (int i = 0; i < tricks.Count; i++)
        {
            // A zero template id marks an empty slot.
            if (tricks[i].skillTemplateId == 0)
            {
                continue;
            }
            // Unlike the default skill, equipped skills match both the skill id and the slot
            // level, so the row for the opponent's level is used.
            RowData skillrow =
                ConfigDataHelper.GetInstance()
                    .getRowDataBykeyValueList("SkillLvTemplate",
                        new[]
                        {
                            "技能id", tricks[i].skillTemplateId.ToString(), "技能槽等级",
                            tricks[i].skillLv.ToString()
                        });
            skillDetails.Add(SkillFactory.CreateSkillDetail(skillrow));
        }
    }


    public static IAIBase CreateInstance(int gender, int occupation)
    {
        string modelId = GlobalDataManager.roleData.GetModelId(gender, occupation);
        GameObject aiObj = Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;
        EffectPlayer.instance.InitMaterial(aiObj);
        return aiObj.AddComponent<PvpEnemyPlayerAI>();
    }
}
