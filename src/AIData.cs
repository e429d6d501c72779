/*
 * Holds one combat unit's stats. Most stat properties, from physical attack through speed, return
 * a stored base value plus a separate add-on value, so a bonus can change without touching the
 * base. Their setters write only the base part, and their getters always include the current
 * add-on. The hp and ap values are plain and have origin copies kept beside them, and
 * setFirstAttackInterval derives an attack interval from a speed number.
 */
using UnityEngine;

/// <summary>
/// 具体单个对象AI属性
/// </summary>
public class AIData
{
    /// <summary>
    /// hp and ap have no add-on part; BaseEnemyAI.InitData fills each of them and its origin copy
    /// from the same config column.
    /// </summary>
    public float hp { get; set; }
    public float originHp { get; set; }
    public float ap { get; set; }
    public float originAp { get; set; }
    private float _physicalAttack;
    /// <summary>
    /// Setter and getter are asymmetric: assigning 50 while addPhysicalAttack is 10 makes the
    /// getter return 60, and reading the value then writing it back would fold the bonus into the
    /// base. Every stat property below follows the same pattern.
    /// </summary>
    public float physicalAttack
    {
        set { _physicalAttack = value; }

        get
        {
            return _physicalAttack + addPhysicalAttack;
        }
    }

    private float _physicalDefense;
    public float physicalDefense
    {
        set { _physicalDefense = value; }

        get
        {
            return _physicalDefense + addPhysicalDefense;
        }
    }
    private float _spellAttack;
    public float spellAttack
    {
        set { _spellAttack = value; }

        get
        {
            return _spellAttack + addSpellAttack;
        }
    }

    private float _spellDefense;
    public float spellDefense
    {
        set { _spellDefense = value; }

        get
        {
            return _spellDefense + addSpellDefense;
        }
    }
    private float _hit;
    public float hit
    {
        set { _hit = value; }

        get
        {
            return _hit + addHit;
        }

    }
    private float _dodge;
    public float dodge
    {
        set { _dodge = value; }

        get
        {
            return _dodge + addDodge;
        }

    }
    private float _crit;
    public float crit
    {
        set { _crit = value; }

        get
        {
            return _crit + addCrit;
        }

    }
    private float _antiknock;
    public float antiknock
    {
        set { _antiknock = value; }

        get
        {
            return _antiknock + addAntiknock;
        }
    }

    /// <summary>
    /// Speed and its add-on are ints, so the sum stays a whole number, unlike the float stats.
    /// </summary>
    private int _speed;
    /// <summary>
    /// 速度
    /// </summary>
    public int speed
    {
        set { _speed = value; }

        get
        {
            return _speed + addSpeed;
        }
    }
    public float firstAttackInterval { get; set; }
    public float originFirstAttackInterval { get; set; }

    /// <summary>
    /// The parameter is independent of the speed property. For speed 4 the interval is 0.2 / (4 +
    /// 1) = 0.04; a higher speed gives a shorter interval, and speed -1 makes the float division
    /// yield infinity.
    /// </summary>
    public void setFirstAttackInterval(float speed)
    {
        firstAttackInterval =  0.2f / (speed + 1);
        // The origin copy keeps the first computed value beside the working one, which other code
        // may change.
        originFirstAttackInterval = firstAttackInterval;
    }

    /// <summary>
    /// 物攻加算值
    /// </summary>
    public float addPhysicalAttack { get; set; }
    /// <summary>
    /// 物防加算值
    /// </summary>
    public float addPhysicalDefense { get; set; }
    /// <summary>
    /// 法攻加算值
    /// </summary>
    public float addSpellAttack { get; set; }
    /// <summary>
    /// 法防加算值
    /// </summary>
    public float addSpellDefense { get; set; }
    ///<summary>
    ///速度加算值
    ///</summary>
    public int addSpeed { get; set; }
    /// <summary>
    /// 命中加算值
    /// </summary>
    public float addHit { get; set; }
    /// <summary>
    /// 闪避加算值
    /// </summary>
    public float addDodge { get; set; }
    /// <summary>
    /// 暴击加算值
    /// </summary>
    public float addCrit { get; set; }
    /// <summary>
    /// 抗暴加算值
    /// </summary>
    public float addAntiknock { get; set; }
}
