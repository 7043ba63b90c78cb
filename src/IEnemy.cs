/*
 * Base enemy: Unity's Start runs OnInit and Update runs OnUpdate each frame, and subclasses
 * override both, calling base first. OnInit places the enemy at the node's spawn point, spreads
 * clones sideways and, for most types, along forward by GlobalID, then builds a state machine.
 * SetBeHit, OnUpdate and OnRelease do nothing here and are filled in by subclasses.
 */
using System.Collections.Generic;
using DebugTool;
using DG.Tweening;
using UnityEngine;

public class IEnemy : IRole
{
    /// <summary>
    /// Clone index; values of 5 or more reuse offsets 0 to 4 with the forward offset reversed.
    /// </summary>
    public int GlobalID;

    public EnemyType mEnemyType;
    public BodyType bodyType;
    FSMSystem mFsm;

    private int tempGlobalID;

    /// <summary>
    /// Defaults only; OnInit replaces both with user config 1001.
    /// </summary>
    private float CloneHorStep = 3;
    private float CloneVerStep = 1;

    /// <summary>
    /// Tweens subclasses add so SetBeHit can pause them.
    /// </summary>
    public List<Tween> mTweenList = new List<Tween>();

    public virtual void Start()
    {
        OnInit();
    }
    public virtual void OnInit()
    {
        tempGlobalID = GlobalID;
        int index = 1;
        // Example: GlobalID 7 gives tempGlobalID 2 and index -1; GlobalID 3 keeps 3 and index 1.
        if (tempGlobalID >= 5)
        {
            tempGlobalID -= 5;
            index = -1;
        }

        UserModel userModel = userData.GetUserConfig(1001);
        this.CloneHorStep = userModel.CloneHorStep;
        this.CloneVerStep = userModel.CloneVerStep;

        StageModel stageModel = stageData.GetStageConfig(MediaTool.Instance.StageID);

        NodeModel nodeModel = null;

        if (battleSystem.gameType == GameType.Stage)
        {
            nodeModel = nodeData.GetNodeConfig(stageModel.NodeID);
        }
        else
        {
            // Outside Stage mode the ID string has the form map-node and the part after the first
            // dash is parsed; a string without a dash, or a non-number there, throws.
            var mapAndNode = MediaTool.Instance.MapAndNodeID.Split('-');
            nodeModel = nodeData.GetNodeConfig(int.Parse(mapAndNode[1]));
        }

        var mapData = VectorTool.ParseNodeTran(nodeModel.EnemyTran);
        var hostageData = VectorTool.ParseNodeTran(nodeModel.HostageTran);

        // Element 0 of the parsed enemy data is used as the spawn position and element 1 as the
        // rotation.
        transform.localPosition = mapData[0];

        float HorStep = 0;
        float VerStep = 0;
        Vector3 Rotation = Vector3.zero;

        // Every listed type except Static and Hostage gets both offsets; Static and unlisted types
        // get only the sideways one; Hostage gets neither and takes the hostage rotation.
        switch (mEnemyType)
        {
            case EnemyType.Static:
                HorStep = CloneHorStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.HorTarget:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.Zombie:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.Hostage:
                Rotation = hostageData[1];
                break;
            case EnemyType.Deer:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.Fox:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.Rabbit:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.Clown:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;
            case EnemyType.Robber:
                HorStep = CloneHorStep * tempGlobalID;
                VerStep = CloneVerStep * tempGlobalID;
                Rotation = mapData[1];
                break;

            default:
                HorStep = CloneHorStep * tempGlobalID;
                Rotation = mapData[1];
                break;
        }

        // Rotation is applied before the offsets because they are taken along this facing.
        transform.localRotation = Quaternion.Euler(Rotation.x, Rotation.y, Rotation.z);

        // Example: steps 3 and 1, GlobalID 7: VerStep 2 with index -1 moves 2 back, then HorStep 6
        // moves 6 along right.
        transform.localPosition += transform.forward * VerStep * index;
        transform.localPosition += transform.right.normalized * HorStep;

        InitFSM();
    }

    public virtual void SetBeHit(int loopCount)
    {
    }

    protected void InitFSM()
    {
        // A new machine is built on every OnInit call.
        mFsm = new FSMSystem();

        Birth birth = new Birth(mFsm, this);
        AddAllTransition(birth);

        Move move = new Move(mFsm, this);
        AddAllTransition(move);

        Die die = new Die(mFsm, this);
        AddAllTransition(die);

        mFsm.AddStates(birth, move, die);
    }

    /// <summary>
    /// Each state gets transitions to the other two states, none to itself.
    /// </summary>
    void AddAllTransition(FSMState fSMState)
    {
        if (fSMState.ID != StateID.Birth)
        {
            fSMState.AddTransition(Transition.Birth, StateID.Birth);
        }
        if (fSMState.ID != StateID.Move)
        {
            fSMState.AddTransition(Transition.Move, StateID.Move);
        }
        if (fSMState.ID != StateID.Die)
        {
            fSMState.AddTransition(Transition.Die, StateID.Die);
        }

    }

    /// <summary>
    /// Only logs, with an extra line for Bullet-tagged colliders; hits are not routed to SetBeHit
    /// here.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bullet"))
        {
            Debuger.LogError("OnTriggerEnter碰到子弹了");
        }
        Debuger.LogError("不执行 哎OnTriggerEnter了");
    }

    /// <summary>
    /// 碰撞
    /// </summary>
    /// <param name="collision"></param>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Bullet"))
        {
            Debuger.LogError("不执行 哎OnCollisionEnter碰到子弹了");
        }
        Debuger.LogError("OnCollisionEnter了");
    }

    public virtual void Update()
    {
        OnUpdate();
    }
    public virtual void OnUpdate()
    {

    }

    public virtual void OnRelease()
    {

    }

}
