/*
 * Reports the chase type to the state machine; entering, updating or leaving it does nothing, and
 * it handles no messages.
 */
using UnityEngine;
using System.Collections;

public class ChaseState : IFSMState {
	private float attackLength;

	public ChaseState() {

	}

	public void Enter(IAIBase c) {
		
	}

	public void Excute(IAIBase c) {

	}

	public void Exit(IAIBase c) {

	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.CHASE;
	}
}
