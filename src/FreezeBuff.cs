/*
 * Freezes a fighter by forcing it into IDLE when the buff starts. On removal it returns the
 * fighter to ATTACK only if it is still idle, so a fighter that died or changed state meanwhile is
 * left alone.
 */
using UnityEngine;

public class FreezeBuff : BaseBuff
{

    public FreezeBuff()
    {
    }

    public override void enter(IAIBase c, string buffId, float physicalAttack, float spellAttack)
    {
        base.enter(c, buffId, physicalAttack, spellAttack);
        c.changeState(FSMTYPE.IDLE);
    }
    public override void execute(IAIBase c)
    {
    }

    public override void exist(IAIBase c)
    {
        if (c.getCurrentState().GetType() == FSMTYPE.IDLE)
        {
            c.changeState(FSMTYPE.ATTACK);
        }
    }
}
