/*
 * Abstract base for states of a finite-state machine, where each state keeps its own table from
 * Transition to the StateID it leads to. Subclasses supply the entry, exit, per-frame action and
 * transition-check hooks. A state is built with its FSMSystem and optionally the enemy or player
 * it drives, and reaches managers and data through protected properties that read
 * GameFacade.Instance on every access.
 */
using System.Collections.Generic;

public abstract class FSMState {

    /// <summary>
    /// Holds one target per transition; AddTransition refuses a second entry for the same key and
    /// keeps the first.
    /// </summary>
    private Dictionary<Transition, StateID> map = new Dictionary<Transition, StateID>();//转换条件以及转换的状态
    public StateID lastID;  //记录上次状态
    /// <summary>
    /// Nothing in this class assigns it, so ID returns the enum's default value until a subclass
    /// sets it.
    /// </summary>
    protected StateID stateID; //标记当前状态
    protected FSMSystem fsm;  //记录FSM系统对象，用于转换状态
    protected IEnemy mEnemy;
    protected Player mPlayer;

    //构造方法初始化
    public FSMState(FSMSystem fsm) {
        this.fsm = fsm;
    }

    //构造方法初始化
    public FSMState(FSMSystem fsm, IEnemy enemy) {
        // Enemy-driven states use this overload; mPlayer stays null here, as mEnemy does in the
        // player overload.
        this.fsm = fsm;
        mEnemy = enemy;
    }

    //构造方法初始化
    public FSMState(FSMSystem fsm, Player player) {
        this.fsm = fsm;
        mPlayer = player;
    }

    public StateID ID {
        get { return stateID; }
    }

    protected UIManager uiMng {
        get {
            return GameFacade.Instance.uiMng;
        }
    }

    protected AudioManager audioMng {
        get {
            return GameFacade.Instance.audioMng;
        }
    }

    protected TweenManager tweenMng {
        get {
            return GameFacade.Instance.tweenMng;
        }
    }


    protected GunData gunData {
        get {
            return GameFacade.Instance.dataMng.gunData;
        }
    }

    protected StageData stageData {
        get {
            return GameFacade.Instance.dataMng.stageData;
        }
    }

    protected BattleSystem battleSystem {
        get {
            return GameFacade.Instance.sysMng.battleSystem;
        }
    }

    protected UserData userData {
        get {
            return GameFacade.Instance.dataMng.userData;
        }
    }
    //增加状态转换条件和状态
    public void AddTransition(Transition trans, StateID id) {
        if (trans == Transition.NullTransition) {
            UnityEngine.Debug.LogError("不允许NullTransition");
            return;
        }

        if (id == StateID.NullStateID) {
            UnityEngine.Debug.LogError("不允许NullStateID");
            return;
        }

        if (map.ContainsKey(trans)) {
            UnityEngine.Debug.LogError("添加转换条件和对应的转换状态已经存在");
            return;
        }
        map.Add(trans, id);
    }

    //删除状态转换条件和状态
    public void RemoveTransition(Transition trans) {
        if (trans == Transition.NullTransition) {
            UnityEngine.Debug.LogError("不允许NullTransition");
            return;
        }
        if (!map.ContainsKey(trans)) {
            UnityEngine.Debug.LogError("删除转换条件根本不在于字典中");
        }
        // Still runs after the missing-key log; Dictionary.Remove just returns false when the key
        // is absent.
        map.Remove(trans);
    }

    //返回输出的状态，如果没有就返回nullstateID
    public StateID GetOutputState(Transition trans) {
        // For a state whose only entry maps transition A to state B, passing A yields B and any
        // other transition yields NullStateID.
        if (map.ContainsKey(trans)) {
            return map[trans];
        }
        return StateID.NullStateID;
    }

    //进入做什么
    public abstract void DoBeforeEntering();

    //离开做什么
    public abstract void DoAfterLeaving();

    //处于这个状态干什么
    public abstract void Act();

    //处于该状态的时候如何判断向什么状态进行转换
    public abstract void Reason();
}
