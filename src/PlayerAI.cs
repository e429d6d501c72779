/*
 * Builds the player's own fighter from the global role data. CreateInstance spawns the model for
 * the role's gender and occupation and adds this component, and OnStart registers six states and a
 * health bar. InitData fills the stats, and InitSkill loads the default attack and equipped
 * skills. RefreshData and RefreshSkill repeat that loading from the current role data.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerAI : IAIBase
{
    public int occupation { get; set; }

    protected override void OnStart()
    {
        gameObject.tag = "player";
        aiType = AIType.Player;
        registerFSM(FSMTYPE.MOVE);
        registerFSM(FSMTYPE.IDLE);
        registerFSM(FSMTYPE.ATTACK);
        registerFSM(FSMTYPE.CHASE);
        registerFSM(FSMTYPE.DIE);
        registerFSM(FSMTYPE.CHANT);
        
        blood = gameObject.AddComponent<BloodFollow>();
        blood.init(0.03f);

        transform.localScale = Vector3.one*0.3f;
    }
    protected override void InitData()
    {

        BaseAttribute baseAttribute = (BaseAttribute)GlobalDataManager.roleData.GetRoleAttribute();
        AIData dataTemp = new AIData();
        dataTemp.hp = baseAttribute.HP;
        dataTemp.originHp = baseAttribute.HP;
        dataTemp.ap = baseAttribute.MP;
        dataTemp.originAp = baseAttribute.MP;
        dataTemp.physicalAttack = baseAttribute.physicalAttack;
        dataTemp.physicalDefense = baseAttribute.physicalDefense;
        dataTemp.spellAttack = baseAttribute.spellAttack;
        dataTemp.spellDefense = baseAttribute.spellDefense;
        dataTemp.hit = baseAttribute.hit;
        dataTemp.dodge = baseAttribute.dodge;
        dataTemp.crit = baseAttribute.crit;
        dataTemp.antiknock = baseAttribute.antiknock;
        // Speed is not stored directly; it goes through setFirstAttackInterval.
        dataTemp.setFirstAttackInterval(baseAttribute.speed);
        // Replacing data also resets the add* modifiers that active AttributeBuffs added, while
        // their exist still subtracts them later.
        data = dataTemp;

        // The attack type comes from the occupation row; int.Parse throws if the cell is not a
        // number.
        attackType = int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTemplate", GlobalDataManager.roleData.occupation.ToString(), "攻击类型"));
        occupation = GlobalDataManager.roleData.occupation;
    }

    protected override void InitSkill()
    {
        //加载普通技能
        
        int currOccupation = GlobalDataManager.roleData.occupation;
        string normalAttackID = ConfigDataHelper.GetInstance().GetValue("occupationTemplate",
            currOccupation.ToString(), "职业默认技能");

        // Takes the first SkillLvTemplate row with this skill id.
        RowData masterrow = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id",
            normalAttackID)[0];
        normalAttackDetail = SkillFactory.CreateSkillDetail(masterrow);


        List<int> tricks = GlobalDataManager.roleSkillData.GetUseingSkillId();

        for (int i = 0; i < tricks.Count; i++)
        {
            // A zero id marks an empty skill slot.
            if (tricks[i] == 0)
            {
                continue;
            }
            skillDetails.Add(SkillFactory.CreateSkillDetail(tricks[i].ToString()));
        }
    }

    public void RefreshData()
    {
        InitData();
    }

    public void RefreshSkill()
    {
        // InitSkill only appends to skillDetails, so the list is cleared first to avoid
        // duplicates.
        normalAttackDetail = null;
        skillDetails.Clear();
        InitSkill();
    }

    public override void deadEvent()
    {
        // Reports the death to FightManager before starting the disappear coroutine.
        FightManager.instance.playerPetDead();
        StartCoroutine(disappear());
    }


    public static IAIBase CreateInstance()
    {
        string modelId = GlobalDataManager.roleData.GetModelId(GlobalDataManager.roleData.gender,
            GlobalDataManager.roleData.occupation);

        GameObject aiObj = Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;
        EffectPlayer.instance.InitMaterial(aiObj);
        return aiObj.AddComponent<PlayerAI>();
    }
}
