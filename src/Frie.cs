/*
 * Fires one shot when entered, then moves to Reload. Entering plays the Begin clip and switches to
 * real slow time through TweenManager at 1.32. FireBullet checks the battle and clip, spends a
 * round and casts a ray from the screen centre shifted by stage wind. On a hit, it launches a
 * bullet from the fire point toward the hit, records any Target ring in MediaTool.HitData and
 * starts the bullet-follow camera. Reason holds its timer at zero until the tween time scale is
 * back at exactly 1, then waits a tenth of the Begin clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DebugTool;

/// <summary>
/// 射击状态
/// </summary>
public class Frie : FSMState
{
    float animTime;                 //动画时间
    float hAnimTime;                //累计动画时间

    private float canvasScale;      //UIcanvases
    private Image fireImg;          //射击点
    private Transform fireTran;     //射击位置

    /// <summary>
    /// Upper bound of the push; the speed stat scales it down in FireBullet.
    /// </summary>
    const float Force = 2600;       //攻击力（该数值需要根据之前添加的那些具备的物理属性，进行综合调整）

    /// <summary>
    /// speed and clip are copied from the current attributes on each shot.
    /// </summary>
    public float speed;
    public float stability;
    public float sight;
    public float clip;

    public Frie(FSMSystem fsm, Player player) : base(fsm, player)
    {
        stateID = StateID.Frie;
    }

    public override void DoBeforeEntering()
    {
        hAnimTime = 0;
        animTime = mPlayer.GetAnimLength(AnimType.Begin);
        mPlayer.PlayAnim(AnimType.Begin, false, 1f);
        fireImg = mPlayer.curAttr.fireImg;
        fireTran = mPlayer.curAttr.firePos;
        canvasScale = GameObject.Find("Canvas").GetComponent<Canvas>().transform.localScale.x;
        // A scale other than 1 also pauses every tween registered with TweenManager.
        tweenMng.SetTimeScale(1.32f, true);
        FireBullet();
    }


    /// <summary>
    /// 开火，显示子弹
    /// </summary>
    void FireBullet()
    {
        // No shot once the battle has ended, and no round is spent.
        if (battleSystem.IsBattleOver)
        {
            return;
        }

        // An empty clip ends the battle instead of firing.
        if (mPlayer.curAttr.clip <= 0)
        {
            Debuger.LogWarning("子弹不足！");
            battleSystem.BattleOver();
            return;
        }
        mPlayer.curAttr.clip--;
        uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).SetClipTxt();

        speed = mPlayer.curAttr.speed;
        clip = mPlayer.curAttr.clip;

        // f = speed/(speed+100): speed 100 gives 0.5 and a force of 1300; higher speed approaches
        // 2600.
        float f = mPlayer.curAttr.speed / (mPlayer.curAttr.speed + 100);
        float bulletForce = Force * f;

        GameObject go = GameObject.Instantiate(mPlayer.curAttr.BulletObj);

        Rigidbody rigidbody = go.GetComponent<Rigidbody>();

        float windSpeed = stageData.GetStageConfig(MediaTool.Instance.StageID).WindSpeed;
        // Wind shifts the aim point sideways by windSpeed × 0.05 pixels, e.g. wind 10 gives 0.5 px
        // to the right; the point also sits 1 px below centre.
        float m = windSpeed * 0.05f;
        Ray ray = mPlayer.playerMainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f + m, Screen.height / 2f - 1, 0));

        RaycastHit hit;

        Vector3 dir = Vector3.one;

        // The bullet is only placed, pushed and followed by the camera when the ray hits a
        // collider; a shot that hits nothing takes its unused bullet away again.
        if (Physics.Raycast(ray, out hit))
        {
            dir = (hit.point - fireTran.position).normalized;
            go.transform.position = fireTran.position;
            go.transform.forward = dir;
            mPlayer.curAttr.curBullet = go.AddComponent<Bullet>();
            rigidbody.AddForce(dir * bulletForce);

            if (hit.collider.CompareTag("Target"))
            {
                // The target collider's name must be integer text such as "9"; any other name
                // makes int.Parse throw.
                int loopCount = int.Parse(hit.collider.name);

                MediaTool.Instance.HitData.isTarget = true;
                MediaTool.Instance.HitData.Target = loopCount;
                MediaTool.Instance.HitData.hitCollider = hit.collider;
                MediaTool.Instance.HitData.RaycastHit = hit;

                Debuger.LogError("我击中" + loopCount + "环了~");
            }

            audioMng.PlayEffect(MusicType.ACR_fire);

            MoiveCamera.Instance.FollowBulletMovie();
        }
        else
        {
            GameObject.Destroy(go);
        }
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {

    }

    public override void Reason()
    {

        // Slow motion freezes the countdown; it only runs once something sets TweenManager's scale
        // back to 1.
        if (tweenMng.TimeScale != 1f)
        {
            hAnimTime = 0;
        }
        else
        {
            hAnimTime += Time.deltaTime;
        }

        // E.g. a 2 s Begin clip moves to Reload 0.2 s after normal speed returns.
        if (hAnimTime >= 0.1f * animTime)
        {
            fsm.PerformTransition(Transition.Reload);
        }
    }

}
