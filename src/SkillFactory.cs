/*
 * Builds skills by instantiating the SkillFather prefab under this singleton, packing detail,
 * target and sender into a SkillHit and attaching a bullet, fixed-point or range component. The
 * Multiple and Range methods then start the sender's event clip so the skill's attack runs after
 * the configured wind-up. Also spawns effect objects and parses SkillLvTemplate rows into
 * SkillDetail values.
 */
using LitJson;
using System;
using UnityEngine;

public class SkillFactory : MonoBehaviour {
	/// <summary>
	/// 单例
	/// </summary>
	public static SkillFactory instance;

	void Awake() {
		// The most recent Awake sets instance, and callers need it set before any skill is
		// created.
		instance = this;
	}

	/// <summary>
	/// 创建子弹技能
	/// </summary>
	public BulletSkill CreateBullet(SkillDetail skillDetail, IAIBase target, IAIBase sender) {
		GameObject skillBase = Instantiate(Resources.Load("Fight/SkillFather") as GameObject);
		skillBase.transform.parent = this.transform;

		// 构建技能信息
		SkillHit skillHit = new SkillHit();
		skillHit.skilldetail = skillDetail;
		skillHit.target = target;
		skillHit.sender = sender;
		skillHit.delay = 0;

		// 构建技能信息
		BulletSkill skill = skillBase.AddComponent<BulletSkill>();
		skill.skillHit = skillHit;
		return skill;
	}
	/// <summary>
	/// 创建不定点技能
	/// </summary>
	public FixedPointSkill CreatePointSkill(SkillDetail skillDetail, IAIBase target, IAIBase sender) {
		GameObject skillBase = Instantiate(Resources.Load("Fight/SkillFather") as GameObject);
		skillBase.transform.parent = this.transform;
		SkillHit skillHit = new SkillHit();
		skillHit.skilldetail = skillDetail;
		skillHit.target = target;
		skillHit.sender = sender;
		skillHit.delay = 0;
		FixedPointSkill skill = skillBase.AddComponent<FixedPointSkill>();
		skill.skillHit = skillHit;
		return skill;
	}
	/// <summary>
	/// 多重子弹
	/// </summary>
	public void MultipleBullet(SkillDetail skillDetail, IAIBase[] targets, IAIBase sender) {
		// Each non-null target gets its own bullet and its own event-clip coroutine, so three
		// targets give three bullets; null entries are skipped.
		for (int i = 0; i < targets.Length; i++) {
			if (targets[i] != null) {
				BulletSkill skill = CreateBullet(skillDetail, targets[i], sender);
				// skill.attack runs after eventTime, and the skill object is passed so it is
				// destroyed instead if the sender died meanwhile.
				StartCoroutine(sender.Anim.playEventAnimation(skillDetail.anim, false, skillDetail.eventTime, skill.attack, skill.gameObject));
			}
		}
	}
	/// <summary>
	/// 多重定点技能
	/// </summary>
	public void MultipleFixedSkill(SkillDetail skillDetail, IAIBase[] targets, IAIBase sender) {
		for (int i = 0; i < targets.Length; i++) {
			if (targets[i] != null) {
				FixedPointSkill skill = CreatePointSkill(skillDetail, targets[i], sender);
				StartCoroutine(sender.Anim.playEventAnimation(skillDetail.anim, false, skillDetail.eventTime, skill.attack, skill.gameObject));
			}
		}
	}
	/// <summary>
	/// 范围定点技能
	/// </summary>
	public void RangeFixedSkill(SkillDetail skillDetail, IAIBase[] targets, IAIBase sender) {
		GameObject skillBase = Instantiate(Resources.Load("Fight/SkillFather") as GameObject);
		skillBase.transform.parent = this.transform;
		SkillHit skillHit = new SkillHit();
		skillHit.skilldetail = skillDetail;
		// targets needs at least one entry: the first target's tag chooses whose troop centre the
		// area hits, and the whole array travels with the hit.
		skillHit.target = targets[0];
		skillHit.targets = targets;
		skillHit.sender = sender;
		skillHit.rangePosition = FightManager.instance.getTroopCenter(targets[0].gameObject.tag);
		skillHit.delay = 0;
		FixedPointRangeSkill skill = skillBase.AddComponent<FixedPointRangeSkill>();
		skill.skillHit = skillHit;
		StartCoroutine(sender.Anim.playEventAnimation(skillDetail.anim, false, skillDetail.eventTime, skill.attack, skill.gameObject));
	}
	/// <summary>
	/// 创建技能特效
	/// </summary>
	public GameObject CreateSkillEffect(String effectId) {
		GameObject gameObject = Instantiate(ModelManager.instance.getEffectObject(effectId)) as GameObject;
		gameObject.transform.parent = this.transform;
		// Spine effects loop the clip named in the effect config and switch every material to the
		// Spine skeleton shader; other effects are returned as spawned.
		SkeletonAnimation skeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
		if (skeletonAnimation != null) {
			String param = ConfigDataHelper.GetInstance().GetValue("effectRes", effectId, "参数");
			skeletonAnimation.state.SetAnimation(0, param, true);
			Material[] materials = gameObject.GetComponent<Renderer>().sharedMaterials;
			for (int i = 0; i < materials.Length; i++) {
				if (materials[i] != null) {
					materials[i].shader = Shader.Find("Spine/Skeleton");
				}
			}
		}
		return gameObject;
	}
	/// <summary>
	/// 创建技能数据（按id）
	/// </summary>
	public static SkillDetail CreateSkillDetail(String id) {
		return CreateSkillDetail(ConfigDataHelper.GetInstance().GetRow("SkillLvTemplate", id));
	}
	/// <summary>
	/// 创建技能数据（按配置）
	/// </summary>
	public static SkillDetail CreateSkillDetail(RowData row) {
		// 构建技能数据
		SkillDetail skill = new SkillDetail();
		skill.skillId = row.id;
		// Numeric columns go through float.Parse or int.Parse, so a blank or non-numeric cell
		// throws and no skill is built.
		skill.consume = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "魔法消耗"));
		skill.damageType = int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "伤害类型"));
		// The percentage becomes a fraction, so 150 gives 1.5.
		skill.damage = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "伤害百分比")) * 0.01f;
		skill.setDamageScripts(ConfigDataHelper.GetInstance().GetValue(row, "伤害脚本"));
		skill.attackInterval = int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "攻击过渡"));
		// Cooldown starts at zero so the skill is usable at once; originCd keeps the configured
		// length.
		skill.cd = 0;
		skill.originCd = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "冷却时间"));
		skill.anim = ConfigDataHelper.GetInstance().GetValue(row, "技能动作");
		skill.eventTime = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "前摇"));
		skill.setSelectTargets(ConfigDataHelper.GetInstance().GetValue(row, "索敌脚本"));
		skill.actionTarget = int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "作用目标"));
		skill.effectId = ConfigDataHelper.GetInstance().GetValue(row, "特效id");
		skill.effectBeginPoint = int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "特效起始点"));
		skill.hitEffectId = ConfigDataHelper.GetInstance().GetValue(row, "受击特效id");
		// Flags are stored as integers: 0 means false, and any other value means true.
		skill.isPrompt = (int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "是否瞬发")) == 0) ? false : true;
		skill.intoneTime = float.Parse(ConfigDataHelper.GetInstance().GetValue(row, "吟唱时间"));
		skill.breakEnable = (int.Parse(ConfigDataHelper.GetInstance().GetValue(row, "能否打断")) == 0) ? false : true;
		skill.IntoneAnim = ConfigDataHelper.GetInstance().GetValue(row, "吟唱动作");
		string buffId = ConfigDataHelper.GetInstance().GetValue(row, "BuffId");
		// A BuffId of "0" leaves buffId untouched; otherwise the comma list is split, so "3,7"
		// gives two ids.
		if (buffId != "0") {
			skill.buffId = ConfigDataHelper.GetInstance().GetValue(row, "BuffId").Split(',');
		}
		return skill;
	}

	/// <summary>
	/// 获得这个特效的时间
	/// </summary>
	private static float ParticleSystemLength(Transform transform) {
		var particles = transform.GetComponentsInChildren<ParticleSystem>();

		// Returns the longest length among enabled child systems, or -1 as soon as an enabled one
		// loops.
		var length = 0f;
		foreach (var particle in particles) {
			if (particle.emission.enabled == false) {
				continue;
			}

			if (particle.loop) {
				return -1;
			}

			var particleLength = 0f;
			// With no emission rate, only delay plus lifetime counts; otherwise the longer of
			// duration and lifetime is used, so delay 0.2, duration 1 and lifetime 1.5 give 1.7.
			if (particle.emission.rate.constantMax <= 0) {
				particleLength = particle.startDelay + particle.startLifetime;
			}
			else {
				particleLength = particle.startDelay + Mathf.Max(particle.duration, particle.startLifetime);
			}

			if (particleLength > length) {
				length = particleLength;
			}
		}
		return length;
	}
}
