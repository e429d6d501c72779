/*
 * Runs one character's state machine inside Unity. Init stores the character, enters the shared
 * global state and registers HandleMessage with FSMMessageCenter under the character's seatId.
 * Each FixedUpdate executes the current state and then the global state. A message goes to the
 * current state first and reaches the global state only if the current state does not handle it.
 */
using UnityEngine;
using System.Collections;

#region 状态机类
public class FSMMachine : MonoBehaviour
{
    private IFSMState currentState;
    private IFSMState globalState;
    private IAIBase character;
    public bool isLog = false;

    void OnDestroy()
    {
        currentState = null;
        globalState = null;
        character = null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="c"></param>
    public void Init(IAIBase c)
    {
        character = c;
        // The global state is entered before the message listener exists, so it can't receive
        // messages during Enter.
        setGlobalState(FSMFactory.GetInstance().Create(FSMTYPE.GLOBAL));
        addMyListener();
    }

    public void addMyListener()
    {
        // RegisterMessage uses Dictionary.Add, so a second registration with the same seatId
        // throws ArgumentException.
        FSMMessageCenter.instance.RegisterMessage(character.seatId, new HandleCallback(HandleMessage));
    }
    /// <summary>
    /// 设置当前状态
    /// </summary>
    /// <param name="state"></param>
    public void setCurrentState(IFSMState state)
    {
        // Calls no Exit on the previous state; changeCurrentState does that before delegating
        // here.
        currentState = state;
        currentState.Enter(character);
    }

    /// <summary>
    /// 获取当前状态
    /// </summary>
    /// <returns></returns>
    public IFSMState getCurrentState()
    {
        return currentState;
    }
    /// <summary>
    /// 全局状态
    /// </summary>
    /// <param name="state"></param>
    public void setGlobalState(IFSMState state)
    {
        globalState = state;
        globalState.Enter(character);
    }

    public void changeCurrentState(IFSMState state)
    {
        if (currentState != null)
        {
            currentState.Exit(character);
            currentState = null;
        }
        setCurrentState(state);
    }

    void FixedUpdate()
    {
        // Before Init, character is null and neither state runs.
        if (character == null)
        {
            return;
        }
        if (currentState != null)
            currentState.Excute(character);
        if (globalState != null)
            globalState.Excute(character);
        if (isLog)
        {
            Debug.logger.Log(currentState.GetType());
        }
    }

    void HandleMessage(Hashtable param)
    {
        bool handle = false;   
        if (currentState != null)
        {
            handle = currentState.OnMessage(character, param);
        }

        // A true result from the current state keeps the message from reaching the global state.
        if (handle)
            return;

        if (globalState != null)
        {
            handle = globalState.OnMessage(character, param);
        }
    }
}
#endregion
