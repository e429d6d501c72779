/*
 * Base for every buff. enter loads a buff's settings from the "buff" config table by id.
 * executeTime, which BuffMonitor drives, counts down the duration and calls the subclass's execute
 * whenever the interval runs out. Subclasses provide execute and exist, and BuffMonitor calls
 * exist when it removes the buff.
 */
using UnityEngine;

public abstract class BaseBuff
{
    /// <summary>
    /// BuffId
    /// </summary>
    public string buffId;
    /// <summary>
    /// Buff类型
    /// </summary>
    public BuffType type;
    /// <summary>
    /// Buff是1增益,还是2减益
    /// </summary>
    public int buffType;

    //buff执行间隔
    public float interval;
    //buff原始间隔
    public float originInterval;
    //buff总时间
    public float totalTime;
    //脚本类型
    public int script;
    /// <summary>
    /// 作用值类型
    /// </summary>
    public int valueType;
    /// <summary>
    /// 作用值
    /// </summary>
    public float value;
    /// <summary>
    /// 是否需要删除
    /// </summary>
    public bool shouldBeDelete;
    /// <summary>
    ///执行脚本
    /// </summary>
    public abstract void execute(IAIBase c);
    /// <summary>
    /// 离开脚本
    /// </summary>
    public abstract void exist(IAIBase c);
    /// <summary>
    /// 构造
    /// </summary>
    protected BaseBuff()
    {

    }
    /// <summary>
    /// 进入脚本
    /// </summary>
    /// <param name="c">作用buff目标</param>
    /// <param name="buffId">buffid</param>
    public virtual void enter(IAIBase c, string buffId, float physicalAttack, float spellAttack)
    {
        // Each int.Parse or float.Parse below throws if its config cell is not a number, which
        // leaves the buff only partly filled.
        this.buffId = buffId;
        buffType =int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "buff类型"));
        totalTime = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "持续时间"));
        // A duration of 0 or less marks an instant buff: the interval is not read and stays 0, and
        // BuffMonitor does not keep the buff.
        if (totalTime > 0)
        {
            originInterval = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "间隔"));
            interval = originInterval;
        }
        valueType = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用值类型"));
        // Percentage values are stored in the config as whole percents, so 20 becomes 0.2 here;
        // AttributeBuff.calculateValue relies on that.
        if (valueType == 1)
        {
            value = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用值"))/100;
        }
        else
        {
            value = float.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用值"));
        }
        script = int.Parse(ConfigDataHelper.GetInstance().GetValue("buff", buffId, "作用脚本"));
    }




    public void executeTime(IAIBase c,float globalInterval)
    {
        if (totalTime <= 0)
        {
            return;//表示为无时间
        }
        // totalTime may drop below zero; execute can still fire below on the same tick that ends
        // the buff.
        totalTime -= globalInterval;
        // With an interval of 0 the buff only times out and never calls execute. Example: interval
        // 1 and ticks of 0.3 leave 0.7, 0.4, 0.1, then -0.2, so execute first runs on the fourth
        // tick (1.2 s) and the -0.2 is dropped on reset.
        if (originInterval > 0)
        {
            interval -= globalInterval;
            if (interval <= 0)
            {
                execute(c);
                interval = originInterval;
            }
        }
    }
}
