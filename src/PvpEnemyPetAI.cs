/*
 * An opponent's pet in PvP. CreateInstance spawns the model for the pet id and evolution level,
 * and SetAI sets the AI type and health bar. InitData finds the pet by AIid in the competitive
 * data and turns it into stats. InitSkill loads the normal skill and an optional trick skill from
 * that pet info.
 */
using System.Resources;
using com.talneria.game.logic.messages.CompetitiveMessage;
using UnityEngine;

public class PvpEnemyPetAI : BaseEnemyAI
{
    private PetInfo petInfo;
    protected override void SetAI()
    {
        aiType = AIType.pvpEnemy;

        blood = gameObject.AddComponent<BloodFollow>();
        blood.init(0.01f);
    }

    protected override void InitData()
    {
        // AIid must parse as an int, or int.Parse throws.
        com.talneria.game.logic.messages.CompetitiveMessage.PetInfo petInfo = GlobalDataManager.competitiveData.findPvpPetByID(int.Parse(AIid));
        if (petInfo == null)
        {
            Debug.logger.LogError("error","找不到pvp宠物数据");
            return;
        }
        // The new PetInfo gets only id, level, star and evolution grade; its hp, attack and other
        // stats are read from it right after.
        this.petInfo = new PetInfo();
        this.petInfo.id = petInfo.petId;
        this.petInfo.level = petInfo.lv;
        this.petInfo.starLevel = petInfo.star;
        this.petInfo.evolutionGrade = petInfo.evolutionLv;

        

        AIData dataTemp = new AIData();
        dataTemp.hp = this.petInfo.hp;
        dataTemp.originHp = this.petInfo.hp;
        dataTemp.ap = this.petInfo.mp;
        dataTemp.originAp = this.petInfo.mp;
        dataTemp.physicalAttack = this.petInfo.attack;
        dataTemp.physicalDefense = this.petInfo.defense;
        dataTemp.spellAttack = this.petInfo.magicAttack;
        dataTemp.spellDefense = this.petInfo.magicDefense;
        dataTemp.hit = this.petInfo.shooting;
        dataTemp.dodge = this.petInfo.dodge;
        dataTemp.crit = this.petInfo.crit;
        dataTemp.antiknock = this.petInfo.antiknock;
        dataTemp.setFirstAttackInterval(this.petInfo.speed);
        data = dataTemp;

        attackType = this.petInfo.attackType;
    }

    protected override void InitSkill()
    {
        //加载普通技能
        string normalSkill = this.petInfo.normalSkillID;
        RowData normalSkillrow = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id",
            normalSkill)[0];
        normalAttackDetail = SkillFactory.CreateSkillDetail(normalSkillrow);

        string trickskill = this.petInfo.trickSkillID;
        // An empty or "0" trick skill id means the pet has none, and only the normal skill is
        // loaded.
        if (string.IsNullOrEmpty(trickskill) || trickskill == "0")
        {
            return;
        }
        RowData trickSkillrow = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id",
            trickskill)[0];
        skillDetails.Add(SkillFactory.CreateSkillDetail( trickSkillrow));

        
    }


    public static IAIBase CreateInstance(int petId, int evolutionLv)
    {
        string modelId = GlobalDataManager.petData.getModelId(petId, evolutionLv);
        GameObject aiObj = Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;

        int isHavaYinying =
            int.Parse(ConfigDataHelper.GetInstance().GetValue("modelRes", modelId, "阴影"));

        // Adds the Fight/ty prefab as a child only when the modelRes 阴影 column reads 1 and the
        // model has no children yet.
        if (isHavaYinying == 1 && aiObj.transform.childCount == 0)
        {
            ResouceHelper.AddChild(aiObj, Resources.Load("Fight/ty") as GameObject);
        }
        EffectPlayer.instance.InitMaterial(aiObj);
        return aiObj.AddComponent<PvpEnemyPetAI>();
    }
}
