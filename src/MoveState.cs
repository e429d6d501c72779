/*
 * Clears the tracks, loops the run clip and moves the unit by the run speed each fixed step. With
 * no target x it goes straight ahead; otherwise it steps in its team's direction and switches to
 * idle once within 0.1 units of moveTargetX.
 */
using UnityEngine;
using System.Collections;

public class MoveState : IFSMState {
	public MoveState() {

	}

	public void Enter(IAIBase c) {
		c.Anim.SetUpPose();
		c.Anim.playOneAnimation(AnimationConst.run, true);
	}

	public void Excute(IAIBase c) {
		if (c.moveTargetX != 0) {
			//靠近目标
			CloseTo(c);
		}
		else {
			//默认前进
			MoveForward(c);
		}
	}

	public void MoveForward(IAIBase c) {
		c.transform.Translate(c.transform.right * Time.fixedDeltaTime * FightConst.runSpeed);
	}

	public void CloseTo(IAIBase c) {
		if (Mathf.Abs(c.transform.position.x - c.moveTargetX) <= 0.1f) {
			c.changeState(FSMTYPE.IDLE);
		}
		// Player-tagged units move along their right axis, all others along the opposite one.
		if (c.gameObject.tag == FightConst.player) {
			c.transform.Translate(c.transform.right * Time.fixedDeltaTime * FightConst.runSpeed);
		}
		else {
			c.transform.Translate(-c.transform.right * Time.fixedDeltaTime * FightConst.runSpeed);
		}
	}

	public void Exit(IAIBase c) {
		
	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.MOVE;
	}
}
