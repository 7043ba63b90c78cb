/*
 * Moves a zombie enemy with two layers. A new pivot object steps away from the zombie's facing
 * every physics tick, while tweens sway the zombie sideways and tilt its Model. On a hit, walking
 * stops and the tweens pause. The zombie moves onto a fresh pivot, tips over, lowers the battle's
 * role count and is destroyed a second later.
 */
using UnityEngine;
using DG.Tweening;

//僵尸组件
public class Zombie : IEnemy
{
    private GameObject go;
    private float timer = 0;
    private Transform model;
    private Tween roteTween;
    private Tween tween;
    private bool isCanWalk;
    private float horStep = 3;//方向速度
    private float speed;
    private void Awake()
    {
        mEnemyType = EnemyType.Zombie;
    }

    public override void OnInit()
    {
        base.OnInit();
         // The pivot carries the walk while the zombie's own local position carries the sideways
         // sway, so the two motions add together.
         go = new GameObject();
        go.transform.position = this.transform.position;
        go.transform.rotation = this.transform.rotation;
        transform.SetParent(go.transform);
        RoleModel roleConfig = roleData.GetRoleConfig(mEnemyType);
        horStep = roleConfig.HorStep;
        // Shifts left by half of the configured horStep, e.g. 1.5 with 3, so the sway is centred on
        // the spawn point.
        transform.localPosition -= transform.right * horStep * 0.5f;
        // Speed and sway period are each drawn once from the configured ranges, so zombies of one
        // type differ.
        speed = Random.Range(roleConfig.VerSpeedMin, roleConfig.VerSpeedMax);
        timer = Random.Range(roleConfig.HorTimeMin, roleConfig.HorTimeMax);
        DOAnim();
        isCanWalk = true;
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
        if (model == null)
        {
            model = transform.Find("Model");
        }
        // The Model tilts to 8 degrees on Z and back, one second each way, for a rocking gait
        // separate from the sway.
        roteTween = model.DOLocalRotate(new Vector3(0, 0, 8), 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        tweenMng.AddTween(roteTween);
        Vector3 moveVec = transform.localPosition + transform.right * horStep;
        tween = transform.DOLocalMove(moveVec, timer).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        tweenMng.AddTween(tween);
        mTweenList.Add(roteTween);
        mTweenList.Add(tween);
    }
    public override void SetBeHit(int loopCount)
    {
        // Clearing isCanWalk first keeps FixedUpdate from moving the walking pivot after it is
        // destroyed below.
        isCanWalk = false;

        foreach (var tween in mTweenList)
        {
            tween.Pause();
        }
        // Both tweens are taken out of the tween manager as well as paused.
        tweenMng.RemoveTween(roteTween);
        tweenMng.RemoveTween(tween);

        // This fall pivot is separate from the walking one; destroying it later also destroys the
        // enemy, now its child. The walking pivot, left empty, goes now.
        GameObject go = new GameObject();
        go.transform.position = this.transform.position;
        go.transform.rotation = this.transform.rotation;
        transform.SetParent(go.transform);
        Destroy(this.go);
        transform.DOLocalRotate(new Vector3(90, 0, 0), 0.5f).OnComplete(() =>
        {
            battleSystem.RoleCount--;
            TimerTool.Instance.Invoke(1, () =>
            {
                Destroy(go.gameObject);
            }, false);
        });
    }
    //僵尸移动
    private void FixedUpdate()
    {
        if (!isCanWalk)
        {
            return;
        }
        // Walking stops at any time scale other than 1, matching the rotating enemies.
        if (tweenMng.TimeScale != 1)
        {
            return;
        }

        ZombieWalk();


    }

    //僵尸行走
    private void ZombieWalk()
    {
        // Moves the pivot opposite the zombie's forward. For example, with speed 2 and a fixed
        // step of 0.02 seconds, it moves 0.04 units per step.
        go.transform.position -= transform.forward * speed * Time.fixedDeltaTime;
    }
}
