/*
 * Manages the buffs and their visual effects on one fighter. pushBuffId queues ids, and each
 * FixedUpdate drains the queue through addBuff. addBuff rejects some ids, merges others into a
 * matching active buff through BuffChange, or builds a new buff, runs its enter and keeps it if it
 * has a duration. About every 0.3 s, active buffs tick, expired ones are undone through removeBuff
 * and purged, and effect timers count down. existBuffType must stay in step with the non-attribute
 * buffs in buffList.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// buff监控
/// </summary>
public class BuffMonitor : MonoBehaviour
{
    /// <summary>
    /// Active buffs. Removing one only sets shouldBeDelete; flagged entries are purged at the end
    /// of a tick, so loops over the list keep valid indices.
    /// </summary>
    private List<BaseBuff> buffList;
     /// <summary>
     /// Holds one entry per non-attribute buff type that is active; checkBuffExist reads it to
     /// block debuffs under Immune and to route repeats of types 2 to 5 into a merge.
     /// </summary>
     private List<BuffType> existBuffType;
    /// <summary>
    /// Queue.Synchronized locks each enqueue and dequeue; the entries are BuffStruct values boxed
    /// as object.
    /// </summary>
    private Queue addBuffIds;
    /// <summary>
    /// Time gathered since the last tick; it resets to 0 after each tick, so any overshoot past 0.3
    /// is dropped.
    /// </summary>
    private float checkInterval = 0;
    /// <summary>
    /// 目标
    /// </summary>
    private IAIBase c;
    /// <summary>
    /// Spawned effect objects with countdowns of their own, kept apart from buffList so an effect
    /// is refreshed or ended by its own timer.
    /// </summary>
    private List<BuffEffect> buffEffects;
    /// <summary>
    /// Must run before the first FixedUpdate, which reads all of these collections.
    /// </summary>
    public void Init(IAIBase c)
    {
        
        buffList = new List<BaseBuff>();
        
        existBuffType = new List<BuffType>();

        buffEffects = new List<BuffEffect>();

        addBuffIds = Queue.Synchronized(new Queue());

        this.c = c;
    }

    void FixedUpdate()
    {
        // Pending ids are applied before ticking, so a buff added in this step is not charged time
        // until the next tick.
        if (addBuffIds.Count>0)
        {
            while (addBuffIds.Count>0)
            {
                addBuff((BuffStruct)addBuffIds.Dequeue());
            }
        }
        // When nothing is active the accumulator does not advance, so the first tick comes a full
        // interval after a buff arrives.
        if (buffList.Count <= 0 && buffEffects.Count <= 0)
        {
            return;
        }
        // With a 0.02 fixed step this takes about 15 steps to reach 0.3; each tick then charges
        // the fixed 0.3, not the time that actually passed.
        checkInterval += Time.fixedDeltaTime;
        if (checkInterval>=maxCheckInterval)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                // Skips buffs already removed, for example by a dispel inside addBuff, so their
                // exist does not run twice.
                if (buffList[i].shouldBeDelete)
                {
                    continue;
                }
                buffList[i].executeTime(c, maxCheckInterval);
                // The buff is undone on the tick that brings totalTime to 0 or below, after
                // execute may already have fired on that same tick.
                if (buffList[i].totalTime <= 0)
                {
                    removeBuff(buffList[i]);
                }
            }

            buffList.RemoveAll(
                delegate(BaseBuff b)
                {
                    return b.shouldBeDelete;
                }
                );

            // Effect timers start from the duration read in addBuff, not from the buff's
            // totalTime; a merge in addBuff resets the matching effect's time.
            for (int i = 0; i < buffEffects.Count; i++)
            {
                buffEffects[i].time -= maxCheckInterval;
                if (buffEffects[i].time <= 0)
                {
                    // Destroys the GameObject; the entry itself is dropped by the RemoveAll below.
                    Destroy(buffEffects[i].effect);
                    buffEffects[i].shouldBeDelete = true;
                }
            }
            buffEffects.RemoveAll(delegate(BuffEffect b) {
                return b.shouldBeDelete;
            });
            checkInterval = 0;
        }
    }
    /// <summary>
    /// Tick length in seconds; it is both the trigger threshold and the time charged to each buff
    /// per tick.
    /// </summary>
    private float maxCheckInterval= 0.3f;
     /// <summary>
     /// Queues one entry per id, all carrying the same caster attack values; nothing applies until
     /// the next FixedUpdate.
     /// </summary>
     public void pushBuffId(string[] buffIds,float physicalAttack,float spellAttack)
    {
        for (int i = 0; i < buffIds.Length; i++)
        {
            BuffStruct buffStruct;
            buffStruct.buffId = buffIds[i];
            buffStruct.physicalAttack = physicalAttack;
            buffStruct.spellAttack = spellAttack;
            addBuffIds.Enqueue(buffStruct);
        }
    }

    /// <summary>
    /// The caster's attack values travel with the id because attribute value types 3 and 4 scale
    /// from the caster, not the target.
    /// </summary>
    struct BuffStruct{
        public string buffId;
        public float physicalAttack;
        public float spellAttack;
    };

    private void addBuff(BuffStruct buffStruct)
    {
        // Buffs that arrive while the fighter is in DIE or MOVE are discarded, not delayed.
        if (c.getCurrentState().GetType() == FSMTYPE.DIE || c.getCurrentState().GetType()==FSMTYPE.MOVE)
        {
            return;
        }
        int buffType = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffStruct.buffId, "buff类型"));
        // While an Immune buff is active, every debuff (buffType 2) is dropped along with its
        // effect.
        if (checkBuffExist(BuffType.Immune))
        {
            if (buffType==BuffConst.Type_DeBuff)
            {
                return;
            }
        }
        int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffStruct.buffId, "类型"));
        // BuffChange may already have updated a matching active buff; only AddBuff_None (0) leads
        // to building a new one.
        int isBuffVary = BuffChange(type, buffStruct.buffId);
        //是否完全更换scripts
        if (isBuffVary == 0)
        {
            BaseBuff buff = null;
            switch (type)
            {
                // Config types map to classes and BuffType values: 1 attribute, 2 freeze, 3
                // silence, 4 nohealth, 5 immune.
                case 1:
                    buff = new AttributeBuff();
                    buff.type = BuffType.Attribute;
                    break;
                case 2:
                    buff = new FreezeBuff();
                    buff.type = BuffType.Freeze;
                    break;
                case 3:
                    buff = new SilenceBuff();
                    buff.type = BuffType.Silence;
                    break;
                case 4:
                    buff = new NohealthBuff();
                    buff.type = BuffType.Nohealth;
                    break;
                case 5:
                    buff = new ImmuneBuff();
                    buff.type = BuffType.Immune;
                    break;
                case 6://驱散Buff
                    // Type 6 removes buffs instead of adding one, and returns before the effect
                    // step, so it shows no effect.
                    removeBuffs(buffStruct.buffId);
                    return;
                default:
                    Debug.logger.LogError("error", "找不到buff类型：" + buffStruct.buffId);
                    return;
            }
            if (buff != null)
            {
                buff.enter(c, buffStruct.buffId, buffStruct.physicalAttack, buffStruct.spellAttack);
                // An instant buff did its work in enter and is not kept, so exist never runs for
                // it and any attribute modifier it added stays.
                if (buff.totalTime > 0)
                {
                    buffList.Add(buff);
                    //添加同时可存在的buff标识
                    addSpecielBuff(buff.type);
                }
                else
                {
                    buff = null;
                }
            }
        }
        // Effects show for new buffs and for merges that changed a buff, but not when a weaker or
        // shorter incoming buff was ignored.
        if (isBuffVary != BuffConst.AddBuff_NoChange)
        {
            string effectId = ConfigDataHelper.GetInstance().GetValue("buff", buffStruct.buffId, "特效id");
            // "0" in the effect column means the buff has no visual effect.
            if (effectId == "0")
            {
                return;
            }
            float effectTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffStruct.buffId, "持续时间"));
            BuffEffect findEffect = findBuffEffect(effectId);
            // An effect with the same id is reused and its timer reset, so copies never stack. For
            // an instant buff the time is 0 or less, and the effect is destroyed on the next tick.
            if (findEffect != null)
            {
                findEffect.time = effectTime;
                 
            }
            else
            {
                var effectObj = EffectPlayer.instance.addBuffEffect(c.transform, effectId);
                BuffEffect effect = new BuffEffect();
                effect.effectId = effectId;
                effect.time = effectTime;
                effect.effect = effectObj;
                buffEffects.Add(effect);
            }
        }
    }

    /// <summary>
    /// 此buff可以叠加
    /// </summary>
    /// <param name="type"></param>
    private void addSpecielBuff(BuffType type)
    {
        // Attribute buffs are not tracked by type, since several of them can be active at once.
        if (type == BuffType.Attribute)
        {
            return;
        }
        if (!existBuffType.Contains(type))
        {
            existBuffType.Add(type);
        }
    }
    /// <summary>
    /// 此buff类型不存在
    /// </summary>
    /// <param name="type"></param>
    private void removeSpecielBuff(BuffType type)
    {
        // Removes the type at once. While a type from 2 to 5 is tracked, BuffChange merges repeats
        // into the existing buff, so no second buff of that type is added beside it.
        if (existBuffType.Contains(type))
        {
            existBuffType.Remove(type);
        }
    }
    /// <summary>
    /// 判断此buffType是否存在
    /// </summary>
    /// <param name="buffType"></param>
    /// <returns></returns>
    public bool checkBuffExist(BuffType buffType)
    {
        return existBuffType.Contains(buffType);
    }
    
   
    
    #region buff操作
    /// <summary>
    /// 根据脚本类型返回
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private BaseBuff FindBuff(int type)
    {
        for (int i=0; i < buffList.Count; i++)
        {
            if ((int) buffList[i].type == type)
            {
                return buffList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches only unflagged buffs with the same type, direction, value kind and script, so a flat
    /// attack buff and a percentage attack buff count as different buffs.
    /// </summary>
    private BaseBuff FindBuff(int type, int buffType, int valueType, int script)
    {
        for (int i =0; i < buffList.Count; i++)
        {
            if (!buffList[i].shouldBeDelete && (int)buffList[i].type == type && buffList[i].buffType == buffType && buffList[i].valueType == valueType && buffList[i].script == script)
            {
                return buffList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 该buff是否完全更换
    /// 0为没变化，2为不更改值，1为更改值
    /// </summary>
    public int BuffChange(int type, string buffId)
    {
        float effectTime =
            float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "持续时间"));
        // Instant buffs never merge and are always built anew.
        if (effectTime <= 0)
        {
            return BuffConst.AddBuff_None;
        }
        switch (type)
        {
            case 1:
                int buffType = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "buff类型"));
                int valueType = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用值类型"));
                int script = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用脚本"));
                BaseBuff findBuff = FindBuff(type, buffType, valueType, script);

                if (findBuff!=null)
                {
                    float value = 0;
                    // Scaled the same way as BaseBuff.enter (percent divided by 100) so it can be
                    // compared with findBuff.value.
                    if (valueType == 1)
                    {
                        value = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用值"))/100;
                    }
                    else
                    {
                        value = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用值"));
                    }

                    if (value > findBuff.value || (value == findBuff.value && effectTime > findBuff.totalTime))
                    {
                        findBuff.value = value;
                        findBuff.totalTime = effectTime;
                        return BuffConst.AddBuff_Change;
                    }
                    else
                    {
                        return BuffConst.AddBuff_NoChange;
                    }
                }
                break;
            case 2: //冰冻
                // The type is checked in existBuffType first, then the buff itself is looked up in
                // buffList.
                if (checkBuffExist(BuffType.Freeze))
                {
                    BaseBuff findBuff1 = FindBuff(type);
                    if (findBuff1 != null)
                    {
                        if (findBuff1.totalTime < effectTime)
                        {
                            findBuff1.totalTime = effectTime;
                            return BuffConst.AddBuff_Change;
                        }
                        else
                        {
                            return BuffConst.AddBuff_NoChange;
                        }
                    }
                }
                break;
            case 3: //沉默
                if (checkBuffExist(BuffType.Silence))
                {
                    BaseBuff findBuff1 = FindBuff(type);
                    if (findBuff1 != null)
                    {
                        if (findBuff1.totalTime < effectTime)
                        {
                            findBuff1.totalTime = effectTime;
                            return BuffConst.AddBuff_Change;
                        }
                        else
                        {
                            return BuffConst.AddBuff_NoChange;
                        }
                    }
                }
                break;
            case 4: //重伤
                if (checkBuffExist(BuffType.Nohealth))
                {
                    BaseBuff findBuff1 = FindBuff(type);
                    if (findBuff1 != null)
                    {
                        if (findBuff1.totalTime < effectTime)
                        {
                            findBuff1.totalTime = effectTime;
                            return BuffConst.AddBuff_Change;
                        }
                        else
                        {
                            return BuffConst.AddBuff_NoChange;
                        }
                    }
                }
                break;
            case 5: //免疫
                if (checkBuffExist(BuffType.Immune))
                {
                    BaseBuff findBuff1 = FindBuff(type);
                    if (findBuff1 != null)
                    {
                        if (findBuff1.totalTime < effectTime)
                        {
                            findBuff1.totalTime = effectTime;
                            return BuffConst.AddBuff_Change;
                        }
                        else
                        {
                            return BuffConst.AddBuff_NoChange;
                        }
                    }
                }
                break;
        }
        return BuffConst.AddBuff_None;
    }
    /// <summary>
    /// 驱散buff
    /// </summary>
    /// <param name="buffId"></param>
    public void removeBuffs(string buffId)
    {
        // The dispel row's script column is compared with buffType, so 1 removes every active buff
        // and 2 every active debuff, of any type.
        int buffType = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用脚本"));
        for (int i = 0; i < buffList.Count; i++)
        {
            if (buffList[i].buffType== buffType && !buffList[i].shouldBeDelete)
            {
                removeBuff(buffList[i]);
            }
        }
    }
    /// <summary>
    /// 删除Buff
    /// </summary>
    public void removeBuff(BaseBuff buff)
    {
        // exist runs first, while the buff still holds its values, then the type is untracked; the
        // list entry is purged on the next tick.
        buff.exist(c);
        removeSpecielBuff(buff.type);
        buff.shouldBeDelete = true;
    }
    #endregion

    /// <summary>
    /// Undoes and drops every buff and effect at once; ids still waiting in addBuffIds stay queued
    /// and apply on the next FixedUpdate.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < buffList.Count; i++)
        {
            buffList[i].exist(c);
        }
        existBuffType.Clear();
        buffList.Clear();
        for (int i = 0; i < buffEffects.Count; i++)
        {
            Destroy(buffEffects[i].effect);
        }
        buffEffects.Clear();
    }

    /// <summary>
    /// One spawned effect, with a time that counts down in tick steps.
    /// </summary>
    internal class BuffEffect
    {
        public string effectId { get; set; }
        public float time { get; set; }
        public GameObject effect { get; set; }
        public bool shouldBeDelete { get; set; }
    }

    private BuffEffect findBuffEffect(string effectId)
    {
        for (int i = 0; i < buffEffects.Count; i++)
        {
            if (buffEffects[i].effectId == effectId)
            {
                return buffEffects[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Waits for the current skill's eventTime. If the caster has not died and is still active, it
    /// sends each target a BUFF message. The buffId and attack values are read after the wait, not
    /// when the coroutine starts.
    /// </summary>
    public IEnumerator DispatchBuff(IAIBase[] targets)
    {
        yield return new WaitForSeconds(c.currentSKillDetail.eventTime);
        if (c.getCurrentState().GetType() == FSMTYPE.DIE || !gameObject.activeSelf)
        {
            yield break;
        }
           
        for (int i = 0; i < targets.Length; i++)
        {
            Hashtable param = new Hashtable();
            param["msgId"] = "BUFF";
            param["buffId"] = c.currentSKillDetail.buffId;
            param["physicalAttack"] = c.data.physicalAttack;
            param["spellAttack"] = c.data.spellAttack;

            // Sent with a delay of 0, addressed from the caster's seatId to the target's seatId.
            FSMMessageCenter.instance.DispatchMessage(c.seatId,targets[i].seatId, param, 0f);
        }
    }
}
