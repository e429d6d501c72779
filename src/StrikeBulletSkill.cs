/*
 * Sets up a strike bullet launched from the sender's tip raised by HighestOffset. InitRes spawns
 * the effect looked up by skillId rather than effectId and faces it toward the first of targets,
 * storing the travel direction as +1 or -1. attack sets isShoot after setup, and Hit sends one
 * damage message to the given target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//记忆中受影响的目标 影响的人数   按照SKillBase的动态轨迹模式
public class StrikeBulletSkill : SkillBase
{
	public bool isShoot = false;
	public float offestX = 0.2f;
	public int direction = 1;
	public List<int> hitObjs = new List<int>();
	void FixedUpdate()
	{
	}

	//子弹类的，不需要轨迹，只需要找到目标和子弹直接加tip的点
	public override IEnumerator attack()
	{
		InitRes(skillHit.sender.GetTip() + FightConst.BulletOffset);
		isShoot = true;
		yield return 0;
	}

	//创建子弹及特效
	public override void InitRes(Vector3 attachingPoint)
	{
		GameObject go = SkillFactory.instance.CreateSkillEffect(skillHit.skilldetail.skillId);
		GameObject effectInstance = ResouceHelper.AddInstance(gameObject,go);
		transform.position = attachingPoint + FightConst.HighestOffset;
		renderer = go.GetComponent<Renderer>();
		// Only targets[0] decides the direction, so targets needs at least one entry here.
		if(transform.position.x < skillHit.targets[0].transform.position.x)
		{
			direction = 1;
			effectInstance.transform.eulerAngles = FightConst.flip_false;
		}
		else
		{
			direction = -1;
			effectInstance.transform.eulerAngles = FightConst.flip_true;
		}
	}

	//子弹击中后爆炸特效，不持续
	public override IEnumerator Hit(IAIBase target)
	{
		Hashtable param = skillHit.sender.calculateDamage(target);
		FSMMessageCenter.instance.DispatchMessage(skillHit.sender.seatId,target.seatId,param,skillHit.delay);
		yield return 0;
	}

	void OnDestroy()
	{
		
	}

	public override void Create()
	{
		
	}
}
