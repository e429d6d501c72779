/*
 * Does nothing beyond loading its settings; BuffMonitor records it as BuffType.Nohealth, and
 * checkBuffExist reports that type while it lasts.
 */
using UnityEngine;

public class NohealthBuff : BaseBuff
{
    public NohealthBuff()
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
