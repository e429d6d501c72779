/*
 * On entry, resets the pose and queues a looping idle clip on track 0 behind whatever is playing;
 * nothing else happens while idle.
 */
using UnityEngine;
using System.Collections;

public class IdleState : IFSMState {
	public IdleState() {
	}

	public void Enter(IAIBase c) {
		c.Anim.resetPose();
		c.Anim.addAnimation(AnimationConst.idle, true);
	}

	public void Excute(IAIBase c) {
	}

	public void Exit(IAIBase c) {
	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.IDLE;
	}
}
