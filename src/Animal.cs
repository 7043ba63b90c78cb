/*
 * Walking enemy: after config sets stride and leg duration, Anim tweens it along its local right
 * axis, then turns it 180 degrees, and OnUpdate starts the next leg once that turn ends, so it
 * paces back and forth. A looping sway on the Model child runs alongside unless the type is Deer.
 * SetBeHit stops walking and tips it over before destroying it.
 */
using DebugTool;
using DG.Tweening;
using UnityEngine;

public class Animal : IEnemy
{
    private Tween walkTween;
    private Tween turnTween;
    AnimationCurve animCurve = new AnimationCurve();

    private float horStep = 5;
    private float timer = 6;
    /// <summary>
    /// Never changed here; its sign sets both the walk direction and the turn direction.
    /// </summary>
    private int dirIndex = -1;


    /// <summary>
    /// Set when a leg starts, so a time-scale change is answered only once per leg.
    /// </summary>
    private bool booUpdate = false;

    private bool isCanWalk = false;

    private bool isAnimOver = false;

    private Transform model;

    private Tween roteTween;

    protected virtual void Awake()
    {
        mEnemyType = EnemyType.None;
    }

    public override void OnInit()
    {
        base.OnInit();

        RoleModel roleModel = roleData.GetRoleConfig(mEnemyType);
        this.horStep = roleModel.HorStep;
        // Drawn once per spawn, so every leg lasts the same time.
        timer = Random.Range(roleModel.HorTimeMin, roleModel.HorTimeMax);

        DOAnim();
    }

    public override void OnUpdate()
    {
        if (!isCanWalk)
        {
            return;
        }
        // The next leg starts only after the turn completes and the time scale is 1.
        if (isAnimOver && tweenMng.TimeScale == 1)
        {
            Anim();
            isAnimOver = false;
            booUpdate = true;
        }
        else if (tweenMng.TimeScale != 1 && booUpdate)
        {
            // Forces the manager's time scale to 0 the first time it leaves 1 during a leg.
            tweenMng.SetTimeScale(0);
            booUpdate = false;
        }
    }

    public override void OnRelease()
    {
        base.OnRelease();
    }

    protected virtual void DOAnim()
    {
        Anim();
    }

    public override void SetBeHit(int loopCount)
    {
        isCanWalk = false;

        Debuger.LogError("我执行了---------》AAAAAAA");

        foreach (var tween in this.mTweenList)
        {
            tween.Pause();
        }
        tweenMng.RemoveTween(roteTween);
        tweenMng.RemoveTween(walkTween);


        // Pivot at the same pose; destroying it later also destroys this enemy as its child.
        GameObject pd = new GameObject();
        pd.transform.position = transform.position;
        pd.transform.rotation = transform.rotation;
        transform.SetParent(pd.transform);
        transform.DOLocalRotate(new Vector3(90, 0, 0), 0.5f).OnComplete(() =>
        {
            battleSystem.RoleCount--;
            TimerTool.Instance.Invoke(1f, () =>
           {
               Destroy(pd.gameObject);

           });
        });

        Debuger.LogError("我执行了---------》倒下");
    }

    protected virtual void Anim()
    {
        if (walkTween != null)
        {
            walkTween.Kill();
            tweenMng.RemoveTween(walkTween);
        }

        if (turnTween != null)
        {
            turnTween.Kill();
            tweenMng.RemoveTween(turnTween);
        }
        if (model == null)
        {
            model = transform.Find("Model");
        }

        // Created once and looped forever; later legs reuse it.
        if (roteTween == null && this.mEnemyType != EnemyType.Deer)
        {
            roteTween = model.DOLocalRotate(new Vector3(0, 0, 16), 0.5f);
            roteTween.SetEase(Ease.Linear);
            roteTween.SetLoops(-1, LoopType.Yoyo);
            tweenMng.AddTween(roteTween);
        }


        isCanWalk = false;
        // Example: horStep 5 and dirIndex -1 move 5 units along local left; after the 180-degree
        // turn the same formula leads back.
        var Pos = transform.localPosition + transform.localRotation * Vector3.right * horStep * dirIndex;
        walkTween = transform.DOLocalMove(Pos, timer);
        walkTween.SetEase(Ease.Linear);
        walkTween.OnComplete(() =>
        {
            Vector3 rote = new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y + dirIndex * 180, transform.localRotation.eulerAngles.z);
            turnTween = transform.DOLocalRotate(rote, 1f).OnComplete(() =>
            {
                // Both flags wait for the turn, so OnUpdate cannot start a leg mid-turn.
                isAnimOver = true;
                isCanWalk = true;
            });
            tweenMng.AddTween(turnTween);
        });
        tweenMng.AddTween(walkTween);
    }
}
