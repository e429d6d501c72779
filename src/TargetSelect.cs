/*
 * Extension methods that choose skill targets by configured seat priority, at random or by lowest
 * health share. Each uses the enemy list when a player's skill has action target 1 or an enemy's
 * has 2, otherwise the player list. All skip units in the die state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TargetSelect {
	/// <summary>
	/// 固定索敌
	/// </summary>
	public static IAIBase[] SelectTarget(this IAIBase self) {
		List<IAIBase> targets = new List<IAIBase>();
		List<IAIBase> enemys;

		// && binds tighter than ||, so this reads as (player and target 1) or (enemy and target
		// 2).
		if (self.gameObject.tag == FightConst.player && self.currentSKillDetail.actionTarget == 1
			|| self.gameObject.tag == FightConst.enemy && self.currentSKillDetail.actionTarget == 2) {
			enemys = FightManager.instance.enemys;
		}
		else {
			enemys = FightManager.instance.players;
		}
		// Each int[] is a seat group in priority order; the first group whose leading seat holds a
		// living unit wins, and its living seats are returned.
		List<int[]> selectTargets = self.currentSKillDetail.selectTargets;
		bool find = false;
		for (int i = 0; i < selectTargets.Count; i++) {
			if (find) {
				break;
			}
			int[] seats = selectTargets[i];
			//存在一个以上符合条件的目标
			for (int j = 0; j < seats.Length; j++) {
				IAIBase target = null;
				if (self.gameObject.tag == FightConst.player) {
					// Seat numbers are offset by side: seat 1 becomes id 4 for a player and id 0
					// for an enemy.
					target = FightManager.instance.getPlayerAIBySeatId(seats[j] + 3, enemys);
				}
				else {
					target = FightManager.instance.getPlayerAIBySeatId(seats[j] - 1, enemys);
				}
				//如果存在判定范围中存在第一个目标但是不存在后面的目标，
				//那么退出防止匹配优先级低的目标方案
				if (j == 0 && (target == null || target.getCurrentState().GetType() == FSMTYPE.DIE)) {
					break;
				}
				if (target != null && target.getCurrentState().GetType() != FSMTYPE.DIE) {
					targets.Add(target);
					if (!find) {
						find = true;
					}
				}
			}
		}
		return targets.ToArray();
	}

	/// <summary>
	/// 乱序寻找
	/// </summary>
	public static IAIBase[] MultipleTargetsRandom(this IAIBase self) {
		List<IAIBase> selectTargets = new List<IAIBase>();
		List<IAIBase> enemys = new List<IAIBase>();
		if (self.gameObject.tag == FightConst.player && self.currentSKillDetail.actionTarget == 1
			|| self.gameObject.tag == FightConst.enemy && self.currentSKillDetail.actionTarget == 2) {
			List<IAIBase> players = FightManager.instance.enemys;
			for (int i = 0; i < players.Count; i++) {
				if (players[i].getCurrentState().GetType() != FSMTYPE.DIE) {
					enemys.Add(players[i]);
				}
			}
		}
		else {
			List<IAIBase> players = FightManager.instance.players;
			for (int i = 0; i < players.Count; i++) {
				if (players[i].getCurrentState().GetType() != FSMTYPE.DIE) {
					enemys.Add(players[i]);
				}
			}
		}
		int selectCount = self.currentSKillDetail.selectCount;
		// When the count covers every living candidate, all of them are returned unshuffled.
		if (selectCount >= enemys.Count) {
			return enemys.ToArray();
		}
		for (int i = 0; i < selectCount; i++) {
			// The pick is drawn from the first Count-i slots and its slot is overwritten by the
			// last unused one, so no unit is picked twice; five candidates and two picks draw from
			// 5, then 4 slots.
			int ran = UnityEngine.Random.Range(0, enemys.Count - i);
			selectTargets.Add(enemys[ran]);
			enemys[ran] = enemys[enemys.Count - i - 1];
		}
		return selectTargets.ToArray();
	}

	/// <summary>
	/// 血量最低
	/// </summary>
	public static IAIBase[] MultipleTargetsLessBlood(this IAIBase self) {
		List<IAIBase> selectTargets = new List<IAIBase>();
		List<IAIBase> enemys = new List<IAIBase>();
		if (self.gameObject.tag == FightConst.player && self.currentSKillDetail.actionTarget == 1
			|| self.gameObject.tag == FightConst.enemy && self.currentSKillDetail.actionTarget == 2) {
			List<IAIBase> players = FightManager.instance.enemys;
			for (int i = 0; i < players.Count; i++) {
				if (players[i].getCurrentState().GetType() != FSMTYPE.DIE) {
					enemys.Add(players[i]);
				}
			}
		}
		else {
			List<IAIBase> players = FightManager.instance.players;
			for (int i = 0; i < players.Count; i++) {
				if (players[i].getCurrentState().GetType() != FSMTYPE.DIE) {
					enemys.Add(players[i]);
				}
			}
		}
		int selectCount = self.currentSKillDetail.selectCount;
		if (selectCount >= enemys.Count) {
			return enemys.ToArray();
		}
		// Candidates are ordered by hp divided by originHp, ascending, and the first selectCount
		// are taken.
		enemys.Sort((IAIBase a, IAIBase b) => { return (a.data.hp / a.data.originHp).CompareTo(b.data.hp / b.data.originHp); });
		for (int i = 0; i < selectCount; i++) {
			selectTargets.Add(enemys[i]);
		}
		return selectTargets.ToArray();
	}

}
