/*
 * Spawns a one-shot area effect raised by HighestOffset above the attach point and faces it by the
 * sender's tag. The whole object is destroyed when the effect's Spine animation on track 0 ends.
 * attack does nothing itself, and Hit dispatches a single damage message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//天降的话 先创建特效 特效内部创建子弹 轨迹直线~ 伤害时间已知，因为已写死了坐骑的高度，然后有一个消失的时间，根据这些可以获取技能的持续时间
public class RangeFarSkill : SkillBase
{
	float endTime;
	public override IEnumerator attack()
	{
		yield return 0;
	}

	//范围技能
	public override void InitRes(Vector3 attachingPoint)
	{
		transform.position = attachingPoint + FightConst.HighestOffset;//坐骑的敌方技能点在坐骑point前一点- 视觉需求
		GameObject go = SkillFactory.instance.CreateSkillEffect(skillHit.skilldetail.effectId);
		GameObject effectInstance = ResouceHelper.AddInstance(gameObject,go);
		if(skillHit.sender.tag == "player")
		{
			effectInstance.transform.eulerAngles = FightConst.flip_false;
		}
		else
		{
			effectInstance.transform.eulerAngles = FightConst.flip_true;
		}
		// Reads the animation playing on track 0 right after the effect is created, so the
		// object's lifetime matches one play of that animation.
		float duration = go.GetComponent<SkeletonAnimation>().state.GetCurrent(0).Animation.Duration;//最后置空
		Destroy(gameObject,duration);
	}

	public override IEnumerator Hit(IAIBase target)
	{
		Hashtable param = skillHit.sender.calculateDamage(target);
		FSMMessageCenter.instance.DispatchMessage(skillHit.sender.seatId,target.seatId,param,skillHit.delay);
		yield return 0;
	}
	public override void Create()
	{

	}
}
