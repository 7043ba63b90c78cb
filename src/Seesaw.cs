/*
 * Rocks an enemy's Model child about Z between -30 and +30 degrees, taking 5.2 seconds each way
 * with ease in and out. It loops forever as a yoyo, registered with the tween manager.
 */
using UnityEngine;
using DG.Tweening;

//跷跷板敌方人员组件
public class Seesaw : IEnemy
{
    private Transform model;
    AnimationCurve animCurve = new AnimationCurve();
    private float horStep = 5;//方向速度
    private float timer = 6;//移动周期
    private void Awake()
    {
        mEnemyType = EnemyType.Seesaw;
    }

    public override void OnInit()
    {
        base.OnInit();
        model = transform.Find("Model");
        RoleModel roleConfig = roleData.GetRoleConfig(mEnemyType);
        horStep = roleConfig.HorStep;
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
        // The snap to -30 comes first because the tween starts from the current rotation; without
        // it the first swing would start from wherever the model was posed.
        model.localRotation = Quaternion.Euler(new Vector3(0, 0, -30));
        Tween scaleTween = model.DOLocalRotate(new Vector3(0, 0, 30), 5.2f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        tweenMng.AddTween(scaleTween);
    }
}
