/*
 * Shoots a bullet from the sender's tip toward a point near the target. attack calls InitRes to
 * spawn and face the effect, then sets isShoot so FixedUpdate moves the object toward targetPoint
 * on each physics tick. When the bullet's x gets close enough to the target's current x, Hit
 * starts once, deals damageCount hits spaced by damageInterval, and then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletSkill : SkillBase
{
	public bool isShoot = false;
	/// <summary>
	/// Added to a fixed 0.1 in FixedUpdate, so the default hit window is 0.3 units on x.
	/// </summary>
	public float offestX = 0.2f;
	public Vector3 targetPoint;
	void FixedUpdate()
	{
		if(isShoot == true)
		{
			IAIBase target = skillHit.target;
			//敌 敌未进入镜头/自 我方处于镜头左方
			if(target == null || FightManager.instance.scenceControl.ObjectLeftBehind(transform))
			{
				Destroy(gameObject);
			}
			transform.position = Vector3.MoveTowards(transform.position,targetPoint,FightConst.bulletSpeed * Time.fixedDeltaTime);
			if(target != null)
			{
				//x在误差范围内 爆炸，伤害计算，表明射中了，结束
				if(Mathf.Abs(transform.position.x - target.transform.position.x) <= 0.1f + offestX)
				{
					StartCoroutine(Hit(target));
					// Cleared right after starting Hit, so later ticks neither move the bullet nor
					// start a second Hit.
					isShoot = false;
				}
			}
		}
	}

	//子弹类的，不需要轨迹，只需要找到目标和子弹直接加tip的点
	//除了天降和自身技能以外的只需要特效+ 目标
	public override IEnumerator attack()
	{
		Debug.Log(skillHit.skilldetail.skillId);
		InitRes(skillHit.sender.GetTip() + FightConst.BulletOffset);
		// Taken once at launch, so the bullet flies to where the target stood then, while the hit
		// test uses the target's live x.
		targetPoint = skillHit.target.transform.position + FightConst.hitPointOffset;
		isShoot = true;
		yield return 0;
	}

	//创建子弹
	public override void InitRes(Vector3 attachingPoint)
	{
		//如果绑定在角色身上，需要将目标点设为目标胸口，并设置偏移量
		GameObject go = SkillFactory.instance.CreateSkillEffect(skillHit.skilldetail.effectId);
		renderer = go.GetComponent<Renderer>();
		GameObject effectInstance = ResouceHelper.AddInstance(gameObject,go);
		transform.position = attachingPoint;
		if(transform.position.x < skillHit.target.transform.position.x)
		{
			effectInstance.transform.eulerAngles = FightConst.flip_false;
		}
		else
		{
			effectInstance.transform.eulerAngles = FightConst.flip_true;
		}
	}

	//子弹击中后爆炸特效，持续伤害
	public override IEnumerator Hit(IAIBase target)
	{
		Destroy(transform.GetChild(0).gameObject);//销毁之前的，避免持续时间导致的特效一直存在
		// With damageCount 3 and damageInterval 0.5, damage goes out at 0, 0.5 and 1.0 seconds,
		// and the object is destroyed at 1.5 seconds.
		for(int i = 0;i < skillHit.skilldetail.damageCount;i++)
		{
			Hashtable param = skillHit.sender.calculateDamage(target);
			FSMMessageCenter.instance.DispatchMessage(skillHit.sender.seatId,target.seatId,param,skillHit.delay);
			yield return new WaitForSeconds(skillHit.skilldetail.damageInterval);
		}
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		
	}

	public override void Create()
	{

	}
}
