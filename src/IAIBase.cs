/*
 * Serves as the base battle-unit component. It holds the stats (data), the normal attack, the
 * special skills, an FSM state table and the blood bar, and it handles damage, healing and skill
 * choice. Awake makes sure SpineAnimPlay, FSMMachine and BuffMonitor exist, and Init must then be
 * called to wire them and let the subclass load data, skills and states. Attack picks a skill with
 * FindUseSkill, then either enters CHANT or runs AttackSync, which selects targets, fires the
 * effect through SkillFactory and dispatches buffs. A hit that takes hp to zero or below switches
 * to DIE and calls deadEvent once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public abstract class IAIBase : MonoBehaviour
{
    public AIData data { get; set; }

    public int poolId { get; set; }

    public string AIid { get; set; }

    public int seatId { get; set; }

    public AIType aiType;

    protected FSMMachine machine;

    protected SpineAnimPlay anim;

    protected BuffMonitor buffMonitor;

    /// <summary>
    /// Maps each state type to its instance. Only types added through registerFSM can be entered
    /// with changeState, and getState throws for any other type.
    /// </summary>
    protected Dictionary<FSMTYPE, IFSMState> fsmDic;

    public float attackInterval { get; set; }

    public float moveTargetX;

    public int attackType;

    private Dictionary<string, string> DistanceEffect = new Dictionary<string, string>();

    public List<SkillDetail> skillDetails = new List<SkillDetail>();  //绝技释放的战技

    public SkillDetail normalAttackDetail;   // 普通攻击

    public BloodFollow blood;

    public SkillDetail currentSKillDetail;  //当前普攻释放技能或绝技释放的战技

    public int normalAttackInterval;  //普通攻技能技能的CD, 当施放绝技后，计数减1， 直到下次使用绝技

    public bool refreshing = false;

    private void OnDestroy()
    {
        machine = null;
        anim = null;
        fsmDic = null;
    }

    /// <summary>
    /// Each component is added only if missing, so an object that already carries one reuses it.
    /// Init reads all three with GetComponent, so they must exist by then.
    /// </summary>
    private void Awake()
    {
        if (GetComponent<SpineAnimPlay>() == null)
        {
            gameObject.AddComponent<SpineAnimPlay>();
        }
        if (GetComponent<FSMMachine>() == null)
        {
            gameObject.AddComponent<FSMMachine>();
        }
        if (GetComponent<BuffMonitor>() == null)
        {
            gameObject.AddComponent<BuffMonitor>();
        }
    }

    /// <summary>
    /// Order matters here. The machine and buffMonitor are bound to this unit before InitData and
    /// InitSkill fill data and skills. OnStart runs last, so subclass setup such as state
    /// registration and the blood bar can rely on them. fsmDic is replaced on every call, so
    /// registrations start fresh.
    /// </summary>
    public void Init(string id = "")
    {
        AIid = id;

        moveTargetX = transform.position.x;

        fsmDic = new Dictionary<FSMTYPE, IFSMState>();

        machine = GetComponent<FSMMachine>();
        anim = GetComponent<SpineAnimPlay>();
        buffMonitor = GetComponent<BuffMonitor>();

        machine.Init(this);
        buffMonitor.Init(this);

        InitData();
        InitSkill();

        OnStart();

        anim.addPoint("tip");
    }

    protected abstract void OnStart();

    protected abstract void InitData();

    protected abstract void InitSkill();

    public abstract void deadEvent();

    /// <summary>
    /// Returns a Hashtable whose msgId is NONE, MISS, HIT or CRIT. A hit also carries damage, color
    /// and hitEffectId; a MISS carries damage 0 and no hitEffectId; NONE carries nothing else.
    /// </summary>
    public virtual Hashtable calculateDamage(IAIBase target)
    {
        Hashtable result = new Hashtable();
        if (currentSKillDetail.damage == 0)
        {
            result["msgId"] = "NONE";
            return result;
        }
        // Hit rate grows with hit over the target's dodge and never drops below 0.3. With hit 100
        // and dodge 100 it is 1 + 0/600 = 1, a sure hit. With hit 0 and dodge 200 it is 1 -
        // 200/600 ≈ 0.67.
        float hitRate = Mathf.Max(0.3f, 1 + (data.hit - target.data.dodge) / (400 + data.hit + target.data.dodge));
        float hitValue = UnityEngine.Random.value;

        if (hitValue <= hitRate)    //命中
        {
            float damageValue = 0;
            // Damage is 1 plus the attack-defense gap times the skill's damage factor, never below
            // 1. For example, attack 50, defense 30 and factor 1.5 give 1 + 30 = 31. A damageType
            // other than 0 or 1 leaves damageValue at 0.
            switch (currentSKillDetail.damageType)
            {
                case 0: //物理
                    damageValue = 1 + Mathf.Max(0, (data.physicalAttack - target.data.physicalDefense) * currentSKillDetail.damage);
                    break;
                case 1: //法术
                    damageValue = 1 + Mathf.Max(0, (data.spellAttack - target.data.spellDefense) * currentSKillDetail.damage);
                    break;
            }
            // Crit chance is the crit-antiknock gap over 400 plus both, clamped to [0, 0.7] and
            // then multiplied by max(1, 1/hitRate), which raises it only when hitRate is below 1.
            // For example, crit 200, antiknock 0 and hitRate 0.5 give 0.333 × 2 ≈ 0.67, so the
            // result can pass 0.7.
            float critRate = Mathf.Min(0.7f, (Mathf.Max(0, (data.crit - target.data.antiknock) / (400 + data.crit + target.data.antiknock)))) * Mathf.Max(1, 1.0f / hitRate);

            float critValue = UnityEngine.Random.value;
            if (critValue <= critRate)
            {
                result["msgId"] = "CRIT";
                damageValue = damageValue * 2;  //暴击2倍伤害
            }
            else
            {
                result["msgId"] = "HIT";
            }

            // Both formulas give at least 1, so this is reached only when damageValue stayed 0;
            // the int overload of Random.Range returns 1, 2 or 3.
            if (damageValue <= 0)
            {
                damageValue = UnityEngine.Random.Range(1, 4);
            }
            result["damage"] = Mathf.RoundToInt(damageValue);
            result["color"] = Color.red;
            result["hitEffectId"] = currentSKillDetail.hitEffectId;
        }
        else
        {
            result["msgId"] = "MISS";
            result["damage"] = 0;
            result["color"] = Color.red;
        }
        return result;
    }


    public SpineAnimPlay Anim
    {
        get
        {
            return anim;
        }
    }


    /// <summary>
    /// An unregistered type only logs an error and leaves the current state unchanged.
    /// </summary>
    public void changeState(FSMTYPE fsmType)
    {
        if (fsmDic.ContainsKey(fsmType))
        {
            machine.changeCurrentState(fsmDic[fsmType]);
        }
        else
        {
            Debug.logger.LogError("error", "AI:" + AIid + " 未注册该状态！" + fsmType);
        }
    }

    public IFSMState getCurrentState()
    {
        return machine.getCurrentState();
    }

    protected void setGlobalState(IFSMState state)
    {
        machine.setGlobalState(state);
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so each state type can be registered once per
    /// Init.
    /// </summary>
    protected void registerFSM(FSMTYPE fsmType)
    {
        fsmDic.Add(fsmType, FSMFactory.GetInstance().Create(fsmType));
    }

    public IFSMState getState(FSMTYPE fsmType)
    {
        return fsmDic[fsmType];
    }

    /// <summary>
    /// Shows the popup, lowers hp, redraws the bar as the hp/originHp fraction and calls
    /// damageEvent before checking for death. Hp is not clamped and may go below zero. A
    /// hitEffectId of "0" skips the hit effect.
    /// </summary>
    public void damage(int value, string msgId, string hitEffectId)
    {
        blood.piao("-" + value, msgId, Color.white);

        data.hp -= value;

        blood.updateBloodValue(data.hp * 1.0f / data.originHp);

        damageEvent();

        if (hitEffectId != "0")
        {
            EffectPlayer.instance.addHitEffect(gameObject, hitEffectId);

        }

        if (data.hp <= 0)   //==0 死亡
        {
            // The DIE check stops deadEvent from firing again when a unit that is already dead is
            // hit.
            if (getCurrentState().GetType() != FSMTYPE.DIE)
            {
                changeState(FSMTYPE.DIE);
                deadEvent();
            }
        }
        else
        {
            if (Anim.isIdle())
            {
                Anim.playAnimation("gethit", false, "idle", true, 1, 0, 0);
                EffectPlayer.instance.Flash(gameObject);
            }
            // Only a unit in CHANT with a breakable skill can be interrupted, and the gethit
            // animation above plays only from idle.
            if (getCurrentState().GetType() == FSMTYPE.CHANT)  //吟唱
            {
                if (currentSKillDetail.breakEnable)
                {
                    // The interrupt chance is twice the hit's share of max hp. 2 * value is an
                    // int, and dividing it by the float originHp gives float division, so a hit of
                    // 50 on 1000 max hp gives 0.1.
                    float breakRate = 2 * value / data.originHp;
                    float breakValue = UnityEngine.Random.value;

                    if (breakValue <= breakRate)
                    {
                        (getCurrentState() as ChantState).breakSkill(this);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A positive value heals unless a Nohealth buff is present, in which case nothing changes. A
    /// negative value always applies. Hp is capped at originHp but not floored at zero, and no
    /// death check happens here.
    /// </summary>
    public void changeHp(float dValue)
    {
        if (dValue >= 0)    //回血
        {
            if (buffMonitor.checkBuffExist(BuffType.Nohealth))  //不能被治疗
                return;
            blood.piao("+" + dValue, "BUFF", Color.green);

        }
        else    //be dot
        {
            blood.piao(dValue.ToString(), "BUFF", Color.red);

        }
        data.hp += dValue;
        if (data.hp > data.originHp)
        {
            data.hp = data.originHp;
        }

        blood.updateBloodValue(data.hp * 1.0f / data.originHp);
    }

    /// <summary>
    /// Adds dValue to ap with no cap at originAp.
    /// </summary>
    public void changeAp(float dValue)
    {
        blood.piao("+" + dValue, "BUFF", Color.blue);

        data.ap += dValue;
    }


    public virtual void damageEvent()
    {

    }

    public virtual void dispearEvent()
    {

    }

    public virtual void dispearOverEvent()
    {

    }

    /// <summary>
    /// FindUseSkill must run first because the branch reads currentSKillDetail. A non-prompt skill
    /// with intone time goes through CHANT, and every other skill fires at once through AttackSync.
    /// </summary>
    public void Attack()
    {
        FindUseSkill();

        if (!currentSKillDetail.isPrompt && currentSKillDetail.intoneTime > 0)// 非提示技能， 需要吟唱
        {
            changeState(FSMTYPE.CHANT);
        }
        else
        {
            StartCoroutine(AttackSync());
        }
    }

    public IEnumerator AttackSync()
    {
        // The first attack waits firstAttackInterval once and then zeroes it; reset restores it
        // from originFirstAttackInterval.
        if (data.firstAttackInterval > 0)
        {
            yield return new WaitForSeconds(data.firstAttackInterval);
            data.firstAttackInterval = 0;
        }

        IAIBase[] targets = null;
        // actionTarget 3 targets the caster itself. Otherwise selectType picks the selector: -2
        // lowest blood, -1 random, 0 single target.
        if (currentSKillDetail.actionTarget == 3)
        {
            targets = new IAIBase[] { this };
        }
        else
        {
            switch (currentSKillDetail.selectType)
            {
                case -2:
                    targets = TargetSelect.MultipleTargetsLessBlood(this);
                    break;
                case -1:
                    targets = TargetSelect.MultipleTargetsRandom(this);
                    break;
                case 0:
                    targets = TargetSelect.SelectTarget(this);
                    break;
            }
        }

        // With no target the unit goes back to idle, and no effect or buff is dispatched.
        if (targets.Length == 0)
        {
            Anim.playAnimation("idle", true, string.Empty, false, 1, 0, 0);
            yield break;
        }
        //技能效果出手
        //effectBeginPoint 当前技能释放来源  0:挂点;1:施法者; 2:技能打击点
        switch (currentSKillDetail.effectBeginPoint)
        {
            case 0:
                SkillFactory.instance.MultipleBullet(currentSKillDetail, targets, this);
                break;
            case 1:
                SkillFactory.instance.MultipleFixedSkill(currentSKillDetail, targets, this);
                break;
            case 2:
                SkillFactory.instance.RangeFixedSkill(currentSKillDetail, targets, this);
                break;
        }

        // Buffs go to the same targets as the effect, and only when the skill lists buff ids.
        if ((currentSKillDetail.buffId != null) && (currentSKillDetail.buffId.Length > 0))
        {
            StartCoroutine(buffMonitor.DispatchBuff(targets));
        }
    }

    /// <summary>
    /// Logs and returns Vector3.zero when no child named tip exists.
    /// </summary>
    public Vector3 GetTip()
    {
        if (transform.FindChild("tip") == null)
        {
            Debug.logger.Log("不存在挂点：" + AIid);
            return Vector3.zero;
        }

        return transform.FindChild("tip").position;

    }

    /// <summary>
    /// Death is read from the FSM state, not from hp, so a unit whose hp fell to zero through
    /// changeHp is not dead until something switches it to DIE.
    /// </summary>
    public bool isDead()
    {
        return getCurrentState().GetType() == FSMTYPE.DIE;
    }

    public bool isIdle()
    {
        return getCurrentState().GetType() == FSMTYPE.IDLE;
    }

    public void addBuff(string[] buffIds, float physicalAttack, float spellAttack)
    {
        buffMonitor.pushBuffId(buffIds, physicalAttack, spellAttack);
    }

    /// <summary>
    /// The normal attack is used while there are no special skills, while normalAttackInterval is
    /// above zero, or under Silence. Each such pick counts normalAttackInterval down by one.
    /// Otherwise the first special skill that is off cooldown and affordable with ap is used: its
    /// cost is paid, its cooldown is reset, and normalAttackInterval is set to its attackInterval.
    /// With attackInterval 2, two normal attacks follow before special skills are tried again. If
    /// none qualifies, the normal attack is used without changing the counter.
    /// </summary>
    public void FindUseSkill()
    {
        if ((skillDetails == null) || (skillDetails.Count == 0) || normalAttackInterval > 0 || buffMonitor.checkBuffExist(BuffType.Silence))
        {
            currentSKillDetail = normalAttackDetail;
            normalAttackInterval--;
            return;
        }

        if (normalAttackInterval <= 0)
        {
            for (int j = 0; j < skillDetails.Count; j++)
            {
                if (skillDetails[j].cd <= 0f && data.ap >= skillDetails[j].consume)
                {
                    data.ap -= skillDetails[j].consume;
                    currentSKillDetail = skillDetails[j];
                    // resetCd receives getCurrentSkillTime, which reads currentSKillDetail, so the
                    // assignment above must come first.
                    skillDetails[j].resetCd(getCurrentSkillTime());

                    normalAttackInterval = currentSKillDetail.attackInterval;
                    return;
                }
            }
        }

        currentSKillDetail = normalAttackDetail;
        return;

    }

    /// <summary>
    /// Restores hp, ap, the first-attack delay and the normal-attack counter to their starting
    /// values, hides the chant slider and clears buffs. It changes neither the FSM state nor the
    /// skill cooldowns.
    /// </summary>
    public void reset()
    {
        data.hp = data.originHp;
        blood.updateBloodValue(data.hp * 1.0f / data.originHp);
        data.ap = data.originAp;
        blood.ChantSliderVisible(false);
        data.firstAttackInterval = data.originFirstAttackInterval;
        normalAttackInterval = FightConst.firstAttackCount;

        buffMonitor.clear();

    }

    /// <summary>
    /// Returns the animation length plus the intone time for non-prompt skills; a 1.2 s animation
    /// with 0.8 s of intone gives 2.0.
    /// </summary>
    public float getCurrentSkillTime()
    {
        float value = Anim.getAnimTime(currentSKillDetail.anim);
        if (!currentSKillDetail.isPrompt)
        {
            value += currentSKillDetail.intoneTime;
        }
        return value;
    }

    /// <summary>
    /// After a 1.3 s wait, every child is hidden and the fade runs before materials are restored.
    /// The object is then deactivated rather than destroyed, and dispearOverEvent runs only after
    /// that.
    /// </summary>
    protected IEnumerator disappear()  //消失
    {
        yield return new WaitForSeconds(1.3f);
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        yield return EffectPlayer.instance.DispearSync(gameObject);
        EffectPlayer.instance.resetMaterial(gameObject);

        gameObject.SetActive(false);

        dispearOverEvent();
    }
}
