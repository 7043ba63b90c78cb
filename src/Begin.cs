/*
 * Opening player state. It plays the Begin clip once together with the cloth sound, then moves to
 * Idle once the clip's length has elapsed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DebugTool;

/// <summary>
/// 进入状态
/// </summary>
public class Begin : FSMState
{
    private float animTime;
    private float hAnimTime;

    public Begin(FSMSystem fsm, Player player) : base(fsm, player)
    {
        stateID = StateID.Begin;
    }

    public override void DoBeforeEntering()
    {
        hAnimTime = 0;
        animTime = mPlayer.GetAnimLength(AnimType.Begin);
        mPlayer.PlayAnim(AnimType.Begin, false, 1f);
        audioMng.PlayEffect(MusicType.Cloth);
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {
    }

    public override void Reason()
    {
        // Counts Unity-scaled time only, without TweenManager's TimeScale.
        hAnimTime += Time.deltaTime;
        if (hAnimTime >= animTime)
        {
            fsm.PerformTransition(Transition.Idle);
        }
    }
}
