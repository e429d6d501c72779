/*
 * Fixed-point skills play their effect at a spot and deal damage there with no projectile.
 * FixedPointSkill places the effect near one target and runs one Hit. FixedPointRangeSkill places
 * it at rangePosition and runs one Hit per target at the same time. Each Hit sends damageCount
 * damage messages spaced by damageInterval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FixedPointRangeSkill : FixedPointSkill
{
	public override IEnumerator attack()
	{
		InitRes(skillHit.rangePosition);
		for(int i = 0;i < skillHit.targets.Length;i++)
		{
			StartCoroutine(Hit(skillHit.targets[i]));
		}
		yield return 0;
	}
}

//用于技能伤害判断以及特效处理
public class FixedPointSkill : SkillBase
{
	public override void Create()
	{

	}

	public override IEnumerator attack()
	{
		InitRes(skillHit.target.transform.localPosition + FightConst.fixedEffectOffset);
		StartCoroutine(Hit(skillHit.target));
		yield return 0;
	}

	public override IEnumerator Hit(IAIBase target)
	{
		for(int i = 0;i < skillHit.skilldetail.damageCount;i++)
		{
			Hashtable param = skillHit.sender.calculateDamage(target);
			FSMMessageCenter.instance.DispatchMessage(skillHit.sender.seatId,target.seatId,param,skillHit.delay);
			yield return new WaitForSeconds(skillHit.skilldetail.damageInterval);
		}
		// With effectId "0", InitRes spawned nothing and set no destroy, so the object is removed
		// here 0.3 s after the last hit. Otherwise the animation-length timer in InitRes removes
		// it.
		if(skillHit.skilldetail.effectId == "0")//无特效ID的销毁-0为BUFF，基础攻击
		{
			Destroy(gameObject,0.3f);
		}
	}

	public override void InitRes(Vector3 attachingPoint)
	{
		if(skillHit.skilldetail.effectId == "0")
		{
			return;
		}
		GameObject go = SkillFactory.instance.CreateSkillEffect(skillHit.skilldetail.effectId);
		GameObject effectInstance = ResouceHelper.AddInstance(gameObject,go);
		//transform本身不能做坐标，因为世界坐标有scence偏移量,local自身坐标
		transform.localPosition = attachingPoint;
		// Facing follows skillHit.target's tag, including in the range variant that places the
		// effect at rangePosition.
		if(skillHit.target.gameObject.tag == "enemy")
		{
			effectInstance.transform.eulerAngles = FightConst.flip_false;
		}
		else
		{
			effectInstance.transform.eulerAngles = FightConst.flip_true;
		}
		float duration = go.GetComponent<SkeletonAnimation>().state.GetCurrent(0).Animation.Duration;
		Destroy(gameObject,duration);
	}
}
