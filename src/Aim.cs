/*
 * Runs while the player holds the press. After a one-second lead-in it narrows the three player
 * cameras according to the sight stat, shows the scope and counts the aim bar down. It moves to
 * Frie when the aim time runs out or when the press is released after the scope opened. Releasing
 * earlier returns to Idle. DoAfterLeaving restores the cameras to a field of view of 60 and hides
 * the scope.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// 瞄准状态
/// </summary>
public class Aim : FSMState
{
    private float animTime;                 //动画时间

    private float aimTime = 1;              //瞄准所需时间
    private float hAnimTime;                //记录动画时间
    private bool isCanFire;                 //是否可以射击
    private Image fireImg;                  //瞄准星
    private Transform firePos;              //射击点  
    private float canvasScale;              //UIcanvases

    float hAimTime;                         //记录瞄准时间

    BattlePanel battlePanel;

    public Aim(FSMSystem fsm, Player player) : base(fsm, player)
    {
        stateID = StateID.Aim;
        // Read once, when the state is built, so changing config 1001 later has no effect on an
        // existing Aim.
        aimTime = userData.GetUserConfig(1001).AimTime;
    }

    public override void DoBeforeEntering()
    {
        isCanFire = false;
        hAimTime = 0;
        hAnimTime = 0;
        mPlayer.PlayAnim(AnimType.Aim, false, 2f);
        animTime = mPlayer.GetAnimLength(AnimType.Aim);
        // Replaces the measured clip length, so the scope always opens after 1 second of
        // accumulated time, whatever the Aim clip lasts.
        animTime = 1;
        fireImg = mPlayer.curAttr.fireImg;
        firePos = mPlayer.curAttr.firePos;
        canvasScale = GameObject.Find("Canvas").GetComponent<Canvas>().transform.localScale.x;
    }

    public override void DoAfterLeaving()
    {
        mPlayer.playerMainCamera.fieldOfView = 60;
        mPlayer.playerEffectCamera.fieldOfView = 60;
        mPlayer.playerModelCamera.fieldOfView = 60;
        uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).SetScopeImg(false);
    }

    public override void Act()
    {

    }

    public override void Reason()
    {
        // Scaled by TweenManager's logical TimeScale on top of Unity's own scaling, so a tween
        // scale of 0.5 doubles the lead-in.
        hAnimTime += Time.deltaTime * tweenMng.TimeScale;

        if (hAnimTime >= animTime && !isCanFire)
        {
            // Clears culling bit 9 on the model camera while scoped; Idle and Reload set it again.
            mPlayer.playerModelCamera.cullingMask &= ~(1 << 9);

            //倍镜瞄准
            isCanFire = true;
            // Zoom factor: sight 0 gives f = 1 (fov 36), sight 50 gives f = 0.5 (fov 18), and
            // larger sight keeps approaching 0.
            float f = (1 - mPlayer.curAttr.sight / (mPlayer.curAttr.sight + 50));
            mPlayer.playerMainCamera.fieldOfView = 36 * f;
            mPlayer.playerEffectCamera.fieldOfView = 36 * f;
            mPlayer.playerModelCamera.fieldOfView = 36 * f;

            if (battlePanel==null)
            {
                battlePanel= uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel);
            }
            battlePanel.SetScopeImg(true);
        }
        if (isCanFire)
        {
            // Unlike the lead-in, this timer ignores TweenManager's TimeScale.
            hAimTime += Time.deltaTime;
           
            if (battlePanel == null)
            {
                battlePanel = uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel);
            }
            // Bar runs from 1 down to 0, e.g. aimTime 2 and hAimTime 0.5 give 0.75.
            float f = 1 - hAimTime / aimTime;
            battlePanel.UpdateAimFill(f);

            if (hAimTime >= aimTime)
            {
                fsm.PerformTransition(Transition.Frie);
            }
        }

        // Released during the lead-in: no shot, back to Idle.
        if (!mPlayer.IsPressDown && !isCanFire)
        {
            fsm.PerformTransition(Transition.Idle);
        }
        if (!mPlayer.IsPressDown && isCanFire)
        {
            fsm.PerformTransition(Transition.Frie);
        }
    }
}
