using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 装弹状态
/// </summary>
public class Reload : FSMState
{
    private float animTime;
    private float hAnimTime;

    public Reload(FSMSystem fsm, Player player) : base(fsm, player)
    {
        stateID = StateID.Reload;
    }

    public override void DoBeforeEntering()
    {
        // Puts layer 9 back on the model camera, as Idle does.
        mPlayer.playerModelCamera.cullingMask |= 1 << 9;

        hAnimTime = 0;
        animTime = mPlayer.GetAnimLength(AnimType.Reload);
        mPlayer.PlayAnim(AnimType.Reload, false, 1f);
        audioMng.PlayEffect(MusicType.ACR_completeReload);
    }

    public override void DoAfterLeaving()
    {
        audioMng.PlayEffect(MusicType.Cloth);
    }

    public override void Act()
    {
    }

    public override void Reason()
    {
        // Goes to Idle once the Reload clip has played; leaving plays the cloth sound.
        hAnimTime += Time.deltaTime;
        if (hAnimTime >= animTime)
        {
            fsm.PerformTransition(Transition.Idle);
        }
    }
}
