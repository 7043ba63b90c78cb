/*
 * Resting player state. It loops the Idle clip, restores culling bit 9 on the model camera that
 * Aim clears, and moves to Aim as soon as the press is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 待命状态
/// </summary>
public class Idle : FSMState
{
    private float animTime;
    private float hAnimTime;

    public Idle(FSMSystem fsm, Player player) : base(fsm, player)
    {
        stateID = StateID.Idle;
    }

    public override void DoBeforeEntering()
    {
        //开启特效
        mPlayer.playerModelCamera.cullingMask |= 1 << 9;

        hAnimTime = 0;
        animTime = mPlayer.GetAnimLength(AnimType.Idle);
        mPlayer.PlayAnim(AnimType.Idle, true, 1f);
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {
    }

    public override void Reason()
    {
        // Checked every frame, so holding the press on entry goes straight to Aim.
        if (mPlayer.IsPressDown)
        {
            fsm.PerformTransition(Transition.Aim);
        }
    }
}
