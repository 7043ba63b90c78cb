using System.Collections.Generic;

/// <summary>
/// State machine for the player and the enemies. The first state added becomes current and is
/// entered at once.
/// </summary>
public class FSMSystem
{
    private Dictionary<StateID, FSMState> states = new Dictionary<StateID, FSMState>();
    private StateID currentStateID;
    private FSMState currentState;

    public void Update()
    {
        currentState.Act();
        currentState.Reason();
    }

    public void AddStates(params FSMState[] fsmStates)
    {
        foreach (FSMState state in fsmStates)
        {
            AddState(state);
        }
    }

    public void AddState(FSMState state)
    {
        if (state == null)
        {
            UnityEngine.Debug.LogError("FSMState不能为空");
            return;
        }
        if (states.ContainsKey(state.ID))
        {
            UnityEngine.Debug.LogError("状态" + state.ID + "已经存在了，无法重复添加");
            return;
        }
        if (currentState == null)
        {
            currentState = state;
            currentStateID = state.ID;
            currentState.DoBeforeEntering();
        }
        states.Add(state.ID, state);
    }

    /// <summary>
    /// Goes to the state the current one maps trans to; the target records the state it came from.
    /// </summary>
    public void PerformTransition(Transition trans)
    {
        StateID id = currentState.GetOutputState(trans);
        if (id == StateID.NullStateID)
        {
            UnityEngine.Debug.LogError("在状态" + currentStateID + "中不存在转换条件" + trans);
            return;
        }
        if (!states.ContainsKey(id))
        {
            UnityEngine.Debug.LogError("在状态机里面不存在状态" + id + ",无法进行状态转换");
            return;
        }
        FSMState state = states[id];
        currentState.DoAfterLeaving();
        state.lastID = currentStateID;
        currentState = state;
        currentStateID = id;
        currentState.DoBeforeEntering();
    }
}
