/*
 * Sets up an enemy-controlled unit. On start it tags the object, registers the idle, chase,
 * attack, die and chant states, attaches a health bar and flips the animation on X. Stats, attack
 * type and the boss flag come from the MonsterTemplate config row keyed by AIid, and skills come
 * from that row's comma-separated skill list. On death it notifies FightManager, runs the
 * disappear path and spawns drops at the unit's position.
 */
using UnityEngine;
using System;

public class BaseEnemyAI : IAIBase
{
    public bool isBoss = false;
    protected override void OnStart()
    {
        gameObject.tag = "enemy";
        registerFSM(FSMTYPE.IDLE);
        registerFSM(FSMTYPE.CHASE);
        registerFSM(FSMTYPE.ATTACK);
        registerFSM(FSMTYPE.DIE);
        registerFSM(FSMTYPE.CHANT);
        SetAI();
        Anim.FlipX(true);
        normalAttackInterval = FightConst.firstAttackCount;
    }

    /// <summary>
    /// aiType must be assigned before blood.init, because BloodFollow.init reads it to choose how
    /// the bar is positioned. Subclasses can override this method to change that setup.
    /// </summary>
    protected virtual void SetAI()
    {
        aiType = AIType.Enemy;
        blood = gameObject.AddComponent<BloodFollow>();
        blood.init(0.01f);
    }

    protected override void InitData()
    {
        AIData ai = new AIData();
        RowData aiRow = ConfigDataHelper.GetInstance().GetRow("MonsterTemplate", AIid.ToString());
        // Each column is read with float.Parse, so an empty or non-numeric cell throws and stops
        // the load partway.
        ai.hp = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "生命值"));
        ai.originHp = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "生命值"));
        ai.ap = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "法力值"));
        ai.originAp = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "法力值"));
        ai.physicalAttack = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "物理攻击"));
        ai.physicalDefense = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "物理防御"));
        ai.spellAttack = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "法术攻击"));
        ai.spellDefense = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "法术防御"));
        ai.hit = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "命中"));
        ai.dodge = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "闪避"));
        ai.crit = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "暴击"));
        ai.antiknock = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "抗暴"));
        // Speed goes into a local and is used only to derive the first attack interval; speed 4
        // gives 0.04.
        float speed = float.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "速度"));
        ai.setFirstAttackInterval(speed);
        data = ai;
        attackType = int.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "攻击类型"));
        // Any nonzero value in the boss column marks a boss, and 0 marks a normal enemy.
        isBoss = int.Parse(ConfigDataHelper.GetInstance().GetValue(aiRow, "是否为BOSS")) != 0;
    }

    protected override void InitSkill()
    {
        string skillStr = ConfigDataHelper.GetInstance().GetValue("MonsterTemplate", AIid.ToString(), "技能");
        // The first list entry becomes the normal attack and later entries go to skillDetails. For
        // "101,0,205", 101 is the normal attack, 0 is skipped and 205 is added. A first entry of 0
        // or empty leaves normalAttackDetail unset.
        string[] skills = skillStr.Split(',');
        for (int i = 0; i < skills.Length; i++)
        {
            if (string.IsNullOrEmpty(skills[i]) || skills[i] == "0")
            {
                continue;
            }
            if (i == 0)
            {
                // Only the first SkillLvTemplate row matching the skill id is used; an id with no
                // rows throws on index 0.
                RowData skillRow = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", skills[i])[0];
                normalAttackDetail = SkillFactory.CreateSkillDetail(skillRow);
            }
            else
            {
                RowData skillRow = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillLvTemplate", "技能id", skills[i])[0];
                skillDetails.Add(SkillFactory.CreateSkillDetail(skillRow));
            }
        }
    }

    public override void damageEvent()
    {
        base.damageEvent();
    }

    public override void deadEvent()
    {
        // The kill is counted first, then messages are cleared and the fade starts, and then drops
        // appear at the unit's current position.
        FightManager.instance.deadEnemy();
        dispearEvent();
        FightManager.instance.fightDrop.dropItems(transform.position);
        
    }

    public override void dispearEvent()
    {
        base.dispearEvent();
        // Clears messages queued under this unit's seatId before the disappear coroutine starts.
        FSMMessageCenter.instance.RemoveMessage(seatId);
        StartCoroutine(disappear());
    }
}
