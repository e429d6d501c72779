/*
 * Has no behaviour of its own; BuffMonitor records it as BuffType.Immune, and while that type is
 * active addBuff drops every incoming debuff.
 */
using UnityEngine;

public class ImmuneBuff : BaseBuff
{
    public ImmuneBuff()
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
