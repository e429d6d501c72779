/*
 * Builds finite-state-machine states from an FSMTYPE value through a lazily created singleton.
 * Each call returns a new state object, except GLOBAL, which returns one GlobalState cached for
 * the factory's lifetime. Every machine that asks for GLOBAL therefore shares the same instance
 * and any data it holds.
 */
using UnityEngine;

public class FSMFactory  
{
    private static FSMFactory _instance;
    /// <summary>
    /// 全局状态
    /// </summary>
    private GlobalState globalState;
    public static FSMFactory GetInstance()
    {
        if (_instance == null)
        {
            _instance = new FSMFactory();
        }
        return _instance;
    }

    public IFSMState Create(FSMTYPE type)
    {
        IFSMState newState = null;
        switch (type)
        {
            case FSMTYPE.MOVE:
                newState = new MoveState();
                break;
            case FSMTYPE.CHASE:
                newState = new ChaseState();
                break;
            case FSMTYPE.IDLE:
                newState = new IdleState();
                break;
            case FSMTYPE.ATTACK:
                newState = new AttackState();
                break;
            case FSMTYPE.GLOBAL:
                // Cached on first request, so later GLOBAL requests return this same object.
                if (globalState == null)
                {
                    globalState = new GlobalState();
                }
                newState = globalState;
                break;
            case FSMTYPE.DIE:
                newState = new DieState();
                break;
            case FSMTYPE.CHANT:
                newState = new ChantState();
                break;
            default:
                // An FSMTYPE with no case here throws, so a new state type needs a case.
                throw new UnityException("未注册的状态机");
        }
        return newState;
    }
}
