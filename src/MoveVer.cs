using UnityEngine;
using DG.Tweening;

//上下移动敌方人员组件
public class MoveVer : IEnemy
{
    private Transform model;
    AnimationCurve animCurve = new AnimationCurve();
    private float horStep = 5;//方向速度
    private float timer = 6;//移动周期
    private void Awake()
    {
        mEnemyType = EnemyType.MoveVer;
    }

    public override void OnInit()
    {
        base.OnInit();
        model = transform.Find("Model");
        RoleModel roleConfig = roleData.GetRoleConfig(mEnemyType);
        horStep = roleConfig.HorStep;
        // Each enemy draws its own period between HorTimeMin and HorTimeMax, so identical enemies
        // bob out of step.
        timer = Random.Range(roleConfig.HorTimeMin, roleConfig.HorTimeMax);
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

    //动画
    private void DOAnim()
    {
        // Loops forever as a yoyo: the model goes horStep above its place and back, taking timer
        // seconds for each leg.
        Tween scaleTween = model.DOLocalMoveY(model.localPosition.y + horStep, timer).OnComplete(() =>
        {
        }).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        // Handed to tweenMng, not kept in a field here.
        tweenMng.AddTween(scaleTween);
    }
}
