/*
 * Declares the skill contract and its data. Each SkillBase component gets a SkillHit holding the
 * sender, target or targets, delay and skill position, and implements attack, InitRes and Hit
 * around it. SkillDetail holds one skill's configured values and parses its config strings for
 * target selection and hit count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//控制某技能的开始tick和update来表现样式
public abstract class SkillBase:MonoBehaviour
{
	public Renderer renderer;
	public SkillHit skillHit;

	//虽然静态定点技能不需要攻击，但仍然让他继承自SkillBase，保留attack接口以防万一，并且和其他技能接口一致
	//攻击接口
	public abstract IEnumerator attack();

	//创建特效-如果有状态则创建状态 - 分绑定骨骼和绑定自身点 - 是否需要驱动 - 定点技能与召唤技能坐标不同
	public abstract void InitRes(Vector3 attachingPoint);

	//判断身上有没有buff，有就执行buff效果--写在handler发包出去，Hit用于执行动作
	public abstract IEnumerator Hit(IAIBase target);

	public abstract void Create();
}

public class SkillHit {
	//攻击技能用的技能
	public SkillDetail skilldetail{get;set;}
	//攻击目标
	public IAIBase target{get;set;}
	/// <summary>
	/// Used by the skills that act on several units: FixedPointRangeSkill hits each one, and
	/// StrikeBulletSkill faces toward the first.
	/// </summary>
	public IAIBase[] targets{get;set;}
	//攻击原点
	public IAIBase sender{get;set;}

	//给出在范围技能用的参数
	public Hashtable param{get;set;}
	//战场时间
	public float delay{get;set;}
	//给出在定位技能用的参数
	public Vector3 rangePosition{get;set;}
}

public class SkillDetail
{
	//技能ID
	public string skillId{get;set;}
	//消耗的怒气
	public float consume{get;set;}
	//伤害类型，如：物理，魔法
	public int damageType{get;set;}
	//伤害值，如：100
	public float damage{get;set;}

	//技能hit次数相关
	public int	damageCount{get;set;}
	public float damageInterval{get;set;}

	//技能攻击间隔
	public int attackInterval{get;set;}
	//当前冷却
	public float cd{get;set;}
	//原本冷却
	public float originCd{get;set;}
	//动作名，走配置
	public string anim{get;set;}
	//动作事件点，走策划配置
	public float eventTime{get;set;}//放置于动作结束后
	//选中目标集合
	public List<int[]> selectTargets{get;set;}

	//新的选中目标 选中几个目标 
	public int selectType{get;set;}
	//selectcount
	public int selectCount{get;set;}
	//选中目标的指向(自己还是敌人)
	public int 	actionTarget{get;set;}	//很有用的参数 比如群奶

	//特效id
	public string effectId{get;set;}		//特效id			 
	//特效播放点
	public int effectBeginPoint{get;set;}	//特效播放的起始位置
	//被击中时候播放的特效
	public string hitEffectId{get;set;}
	//buff表现。。新添加了
	public bool isPrompt{get;set;}	//显示prompt

	//吟唱时间
	public float intoneTime{get;set;}
	//是否可以打断
	public bool breakEnable{get;set;}
	//吟唱动画
	public string IntoneAnim{get;set;}
	//buffId
	public string[] buffId{get;set;}
	
	public void resetCd(float animTime)
	{
		// For example, originCd 2 with animTime 0.8 gives a cd of 2.8.
		cd =  originCd + animTime;//动作播放时间 + 偏移量  
	}

	public void setSelectTargets(string script)
	{
		// A string containing "-1" or "-2" is read as a count form: "-1,3" sets selectType -1 and
		// selectCount 3. Anything else is split into groups by '#' and numbers by ',', so "1,2#3"
		// gives [[1,2],[3]] with selectType 0.
		if(script.Contains("-1"))
		{
			selectType = -1;
			selectCount = int.Parse(script.Split(',')[1]);
		}
		else if(script.Contains("-2"))
		{
			selectType = -2;
			selectCount = int.Parse(script.Split(',')[1]);
		}
		else
		{
			selectType = 0;
			selectTargets = new List<int[]>();
			string[] targets = script.Split('#');
			for(int i = 0;i < targets.Length;i++)
			{
				string[] o = targets[i].Split(',');
				int[] int_target = new int[o.Length];
				for(int j = 0;j < o.Length;j++)
				{
					int_target[j] = int.Parse(o[j]);
				}
				selectTargets.Add(int_target);
			}
		} 
	}

	public void setDamageScripts(string script)
	{
		// The format is "count#interval", so "3#0.5" gives damageCount 3 and damageInterval 0.5.
		// Input that does not parse makes int.Parse or float.Parse throw.
		string[] scripts = script.Split('#');
		damageCount = int.Parse(scripts[0]);
		damageInterval = float.Parse(scripts[1]);
	}
}
