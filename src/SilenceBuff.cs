/*
 * Does nothing beyond loading its settings; BuffMonitor records it as BuffType.Silence, and
 * checkBuffExist reports that type while it lasts.
 */
using UnityEngine;

public class SilenceBuff : BaseBuff
{
    public SilenceBuff()
    {
    }

    public override void enter(IAIBase c, string buffId, float physicalAttack, float spellAttack)
    {
        base.enter(c, buffId, physicalAttack, spellAttack);
    }

    public override void execute(IAIBase c)
    {
    }

    public override void exist(IAIBase c)
    {
    }
}
