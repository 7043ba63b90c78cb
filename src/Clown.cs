/*
 * Clown enemy that bobs vertically by the configured step, looping up and down forever, and falls
 * over and is destroyed when hit.
 */
using DG.Tweening;
using UnityEngine;

public class Clown : IEnemy
{
    private Tween tween;
    AnimationCurve animCurve = new AnimationCurve();

    private float horStep = 5;
    private float timer = 6;

    private void Awake()
    {
        mEnemyType = EnemyType.Clown;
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
        // Example: y 0, horStep 5, timer 4 rises to 5 in 4 s, then the yoyo loop returns it to 0.
        tween = transform.DOLocalMoveY(transform.localPosition.y + horStep, timer).OnComplete(() =>
        {

        });
        tween.SetEase(Ease.Linear);
        tween.SetLoops(-1, LoopType.Yoyo);
        tweenMng.AddTween(tween);
        // Listed in mTweenList so SetBeHit can pause it.
        mTweenList.Add(tween);
    }
    public override void SetBeHit(int loopCount)
    {
        foreach (var item in this.mTweenList)
        {
            item.Pause();
        }
        tweenMng.RemoveTween(tween);
        // World rotation, unlike Animal's pivot; RoleCount drops when the fall ends, and
        // destruction follows 1 s later.
        transform.DORotate(new Vector3(90, 0, 0), 0.5f).OnComplete(() =>
        {
            battleSystem.RoleCount--;
            TimerTool.Instance.Invoke(1f, () =>
            {
                Destroy(gameObject);
            });
        });
    }
}
