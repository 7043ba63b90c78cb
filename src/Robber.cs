using UnityEngine;
using DG.Tweening;

//面前移动敌方人员组件
public class Robber : IEnemy
{
    private Tween tween;
    AnimationCurve animCurve = new AnimationCurve();
    private float horStep = 5;//方向速度
    private float timer = 6;//移动周期
    private void Awake()
    {
        mEnemyType = EnemyType.Robber;
    }

    public override void OnInit()
    {
        base.OnInit();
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
        // Target is horStep along the enemy's right in its parent's space, e.g. at (0,0,10) facing
        // forward with horStep 5 it is (5,0,10).
        Vector3 moveVec = (transform.localPosition + transform.localRotation * Vector3.right * horStep);
        tween = transform.DOLocalMove(moveVec, timer).OnComplete(() =>
        {
        }).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        tweenMng.AddTween(tween);
        // Kept in mTweenList so SetBeHit can pause it.
        mTweenList.Add(tween);
    }


    /// <summary>
    /// Stops the slide, tips the enemy 90 degrees about X over half a second, then counts it down
    /// and destroys it with its pivot a second later.
    /// </summary>
    public override void SetBeHit(int loopCount)
    {
        foreach (var tween in mTweenList)
        {
            tween.Pause();
        }
        tweenMng.RemoveTween(tween);
        // A new pivot at the enemy's pose makes the local rotation tip it over where it stands.
        GameObject go = new GameObject();
        go.transform.position = this.transform.position;
        go.transform.rotation = this.transform.rotation;
        transform.SetParent(go.transform);
        transform.DOLocalRotate(new Vector3(90, 0, 0), 0.5f).OnComplete(() =>
        {
            // RoleCount drops only once the fall has finished; Player.Update ends the battle when
            // it reaches zero.
            battleSystem.RoleCount--;
            TimerTool.Instance.Invoke(1, () =>
            {
                Destroy(go);
            }, false);
        });
    }
}
