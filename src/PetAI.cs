/*
 * Runs a player's pet in battle: stats and skills come from the PetInfo found in
 * GlobalDataManager.petData by the numeric AIid, not from config rows. OnStart tags the object as
 * player, registers six states and adds the blood bar. RefreshData and RefreshSkill rerun loading
 * so changed pet data can be applied. On death it notifies FightManager and starts the disappear
 * coroutine.
 */
using UnityEngine;
using System;

/// <summary>
/// 宠物AI
/// </summary>
public class PetAI : IAIBase
{
    public int evolutionGrade { get; set; }

    protected override void OnStart()
    {
        gameObject.tag = "player";

        aiType = AIType.Pet;
        registerFSM(FSMTYPE.MOVE);
        registerFSM(FSMTYPE.IDLE);
        registerFSM(FSMTYPE.ATTACK);
        registerFSM(FSMTYPE.CHASE);
        registerFSM(FSMTYPE.DIE);
        registerFSM(FSMTYPE.CHANT);

        blood = gameObject.AddComponent<BloodFollow>();
        blood.init(0.01f);
    }

    /// <summary>
    /// AIid must parse as an int. Hp and mp fill both current and original values, so calling
    /// RefreshData also restores full hp and mp.
    /// </summary>
    protected override void InitData()
    {
        PetInfo petInfo = GlobalDataManager.petData.FindPetByID(int.Parse(AIid));

        AIData aiData = new AIData();

        aiData.hp = petInfo.hp;
        aiData.originHp = petInfo.hp;
        aiData.ap = petInfo.mp;

        aiData.originAp = petInfo.mp;
        aiData.physicalAttack = petInfo.attack;
        aiData.physicalDefense = petInfo.defense;
        aiData.spellAttack = petInfo.magicAttack;
        aiData.spellDefense = petInfo.magicDefense;
        aiData.hit = petInfo.shooting;
        aiData.dodge = petInfo.dodge;
        aiData.crit = petInfo.crit;
        aiData.antiknock = petInfo.antiknock;

        aiData.setFirstAttackInterval(petInfo.speed);

        data = aiData;

        attackType = petInfo.attackType;
        evolutionGrade = petInfo.evolutionGrade;
    }

    protected override void InitSkill()
    {
        PetInfo petInfo = GlobalDataManager.petData.FindPetByID(int.Parse(AIid));

        string normalAttackSkillId = petInfo.normalSkillID;
        // The first of all SkillLvTemplate rows matching the normal skill id is used.
        RowData rd = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", normalAttackSkillId)[0];
        normalAttackDetail = SkillFactory.CreateSkillDetail(rd);

        string trickAttackSkillId = petInfo.trickSkillID;
        //如果没有绝招， 则没有解数据
        if (string.IsNullOrEmpty(trickAttackSkillId) || trickAttackSkillId == "0")
        {
            return;
        }
        RowData rd2 = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", trickAttackSkillId)[0];
        // A pet gets at most one special skill.
        skillDetails.Add(SkillFactory.CreateSkillDetail(rd2));
    }

    public void RefreshData()
    {
        InitData();
    }

    /// <summary>
    /// Both skill fields are cleared first so InitSkill does not append a second copy of the
    /// special skill.
    /// </summary>
    public void RefreshSkill()
    {
        normalAttackDetail = null;
        skillDetails.Clear();
        InitSkill();
    }

    public override void deadEvent()
    {
        FightManager.instance.playerPetDead();
        StartCoroutine(disappear());
    }

    /// <summary>
    /// The model depends on the pet's evolution grade. Init must still be called with the pet id,
    /// since InitData and InitSkill look the pet up by AIid.
    /// </summary>
    public static IAIBase CreateInstance(PetInfo petInfo)
    {
        string modelId = GlobalDataManager.petData.getModelId(petInfo.id, petInfo.evolutionGrade);
        GameObject monster = UnityEngine.Object.Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;

        int floor = int.Parse(ConfigDataHelper.GetInstance().GetValue("modelRes", modelId, "阴影"));
        if (floor == 1 && monster.transform.childCount == 0)
        {
            ResouceHelper.AddChild(monster, Resources.Load("Fight/ty") as GameObject);
        }
        //添加材质球
        EffectPlayer.instance.InitMaterial(monster);
        return monster.AddComponent<PetAI>();
    }
}
