/*
 * Attacks whenever the shared attack interval has run out and then restarts that interval; while
 * waiting, the unit loops its idle clip.
 */
using UnityEngine;
using System.Collections;

public class AttackState : IFSMState {
	/// <summary>
	/// 重启攻击标志
	/// </summary>
	public bool flag { get; set; }

	public void Enter(IAIBase c) {
		// A set flag makes this entry skip both the attack and the idle clip; it is cleared either
		// way.
		if (!flag) {
			if (c.attackInterval <= 0) {
				ReadyToFight(c);
			}
			else {
				c.Anim.playOneAnimation("idle", true);
			}
		}
		flag = false;
	}

	public void Excute(IAIBase c) {
		if (c.attackInterval <= 0) {
			ReadyToFight(c);
		}
	}

	void ReadyToFight(IAIBase c) {
		//进入攻击状态
		c.Attack();
		c.attackInterval = c.normalAttackDetail.originCd + c.getCurrentSkillTime();
	}

	public void Exit(IAIBase c) {
		
	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.ATTACK;
	}
}
