using DG.Tweening;
using UnityEngine;

/// <summary>
/// Slides horStep along its right axis and back, yoyo, without end.
/// </summary>
public class HorTarget : IEnemy
{
    AnimationCurve animCurve = new AnimationCurve();

    private float horStep = 5;
    private float timer = 6;

    private void Awake()
    {
        mEnemyType = EnemyType.HorTarget;
    }

    public override void OnInit()
    {
        base.OnInit();

        RoleModel roleModel = roleData.GetRoleConfig(mEnemyType);
        this.horStep = roleModel.HorStep;
        timer = Random.Range(roleModel.HorTimeMin, roleModel.HorTimeMax);

        DOAnim();

    }

    public override void OnUpdate()
    {
        base.OnUpdate();

    }

    public override void OnRelease()
    {
        base.OnRelease();
    }

    private void DOAnim()
    {
        // The target is computed once from the spawn position, in the parent's space as the tween
        // moves, so the loop always runs between these two points.
        var Pos = transform.localPosition + transform.localRotation * Vector3.right * horStep;
        var tween = transform.DOLocalMove(Pos, timer).OnComplete(() =>
        {

        });
        tween.SetEase(Ease.Linear);
        tween.SetLoops(-1, LoopType.Yoyo);
        tweenMng.AddTween(tween);
    }
}
