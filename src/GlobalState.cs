/*
 * Each Excute counts the attack interval and every skill cooldown down by one fixed time step,
 * paused while refreshing. OnMessage turns hit, crit, miss and buff messages into damage, a
 * floating label or added buffs.
 */
using UnityEngine;
using System.Collections;

public class GlobalState : IFSMState {
	public GlobalState() {
		
	}

	public void Enter(IAIBase c) {

	}

	public void Excute(IAIBase c) {
		if (c.refreshing == true) {
			return;
		}
		// A counter is only reduced while above zero, so it may end slightly negative but then
		// stops; AttackState treats zero or less as ready.
		if (c.attackInterval > 0) {
			c.attackInterval -= Time.fixedDeltaTime;
		}
		if (c.skillDetails != null && c.skillDetails.Count > 0) {
			for (int i = 0; i < c.skillDetails.Count; i++) {
				if (c.skillDetails[i].cd > 0) {
					c.skillDetails[i].cd -= Time.fixedDeltaTime;
				}
			}
		}
	}

	public void Exit(IAIBase c) {

	}

	public bool OnMessage(IAIBase c, Hashtable param) {
		// Dead units take no messages, and false reports the message as unhandled.
		if (c.isDead())
			return false;
		string msgId = param["msgId"].ToString();
		switch (msgId) {
			//如果是伤害消息
			case "HIT":
			case "CRIT":
				int damage = int.Parse(param["damage"].ToString());
				Color color = (Color)param["color"];
				string hitEffectId = param["hitEffectId"].ToString();
				c.damage(damage, msgId, hitEffectId);
				return true;
			case "MISS":
				c.blood.piao(string.Empty, msgId, Color.white);
				return true;
			case "BUFF":
				string[] buffId = (string[])param["buffId"];
				float physicalAttack = float.Parse(param["physicalAttack"].ToString());
				float spellAttack = float.Parse(param["spellAttack"].ToString());
				c.addBuff(buffId, physicalAttack, spellAttack);
				return true;
		}
		return false;
	}

	public FSMTYPE GetType() {
		return FSMTYPE.GLOBAL;
	}
}
