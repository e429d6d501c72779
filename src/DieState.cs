/*
 * Plays the die clip once, without looping, on entry; the state then does nothing more and
 * declines every message.
 */
using UnityEngine;
using System.Collections;

public class DieState : IFSMState {

	public DieState() {
		
	}

	public void Enter(IAIBase c) {
		c.Anim.playOneAnimation(AnimationConst.die, false);
	}

	public void Excute(IAIBase c) {
		
	}

	public void Exit(IAIBase c) {

	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.DIE;
	}
}
