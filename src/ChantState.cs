/*
 * Runs a skill's chant by showing a chant bar, looping the chant clip and counting the chant time
 * down each fixed step; when the time runs out, it starts the attack coroutine and switches to the
 * attack state.
 */
using UnityEngine;
using System.Collections;

public class ChantState : IFSMState {
	private float intoneTime = 0;
	public ChantState() {
		
	}

	public void Enter(IAIBase c) {
		c.blood.ChantSliderVisible(true);
		SkillDetail skill = c.currentSKillDetail;
		c.Anim.playOneAnimation(skill.IntoneAnim, true);
		intoneTime = skill.intoneTime;
	}

	public void Excute(IAIBase c) {
		intoneTime -= Time.fixedDeltaTime;

		// Progress is elapsed over total time, so a 2-second chant with 0.5 left gives 0.75.
		c.blood.updateChantValue((c.currentSKillDetail.intoneTime - intoneTime) / c.currentSKillDetail.intoneTime);
		if (intoneTime <= 0) {
			c.blood.ChantSliderVisible(false);
			c.StartCoroutine(c.AttackSync());
			AttackState attackState = (AttackState)c.getState(FSMTYPE.ATTACK);
			// Setting the flag makes AttackState's Enter skip its own attack, since the attack
			// coroutine was just started.
			attackState.flag = true;
			c.changeState(FSMTYPE.ATTACK);
		}
	}

	public void breakSkill(IAIBase c) {
		c.blood.ChantSliderVisible(false);
		// An interrupted chant waits the fixed break time before attacking again.
		c.attackInterval = FightConst.breakWaitTime;
		c.changeState(FSMTYPE.ATTACK);
	}

	public void Exit(IAIBase c) {
		intoneTime = 0;
		c.blood.ChantSliderVisible(false);
	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.CHANT;
	}
}
