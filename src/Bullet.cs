/*
 * Drives a fired bullet. On Awake it adds a "MoviePos" camera anchor placed from user config 1001,
 * attaches a wind effect, and schedules removal after 6 seconds; Update spins its Model child.
 * Only the first trigger contact counts. It scores from MediaTool.Instance.HitData, sets the panel
 * feedback, then takes the environment path through DestroyBullet, the target path through Hide,
 * or the miss path. Each path resets or tweens MoiveCamera. When the clip is empty it ends the
 * round through BattleSystem.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DebugTool;

public class Bullet : MonoBehaviour
{
    [SerializeField] private float speed = 50f;
    [SerializeField] private Vector3 trailerPos = new Vector3(0, 0, 0.12f);
    //死亡时间
    private const float bulletDestroyTimer = 6f;
    //碰撞次数
    private int triggerIndex = 0;
    //模型贴图
    private Transform model;
    /// <summary>
    /// Example: at 60 fps and 2000 degrees per second, the model turns about 33 degrees per frame.
    /// </summary>
    private float angle = 0;
    [SerializeField] private float roteSpeed = 2000f;

    //是否命中
    private bool isOnLoop;
    //环数位置
    private int index = 0;

    //粒子类型
    private EffectType effectType;

    AudioManager audioMng { get { return GameFacade.Instance.audioMng; } }
    protected BattleSystem battleSystem { get { return GameFacade.Instance.sysMng.battleSystem; } }
    protected UserData userData { get { return GameFacade.Instance.dataMng.userData; } }
    protected BattlePanel battlePanel { get{
        return GameFacade.Instance.uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel);
        } }

    private void Awake()
    {
        Init();
    }
    private void Update()
    {
        angle += Time.deltaTime * roteSpeed;
        model.localRotation = Quaternion.Euler(0, 0, angle);
    }

    private void Init()
    {
        // Always loads BulletAnim1.
        GameObject animObj = Resources.Load<GameObject>("Prefabs/BulletAnim/BulletAnim" + 1);
        model = transform.Find("Model");
        GameObject anim = GameObject.Instantiate(animObj, transform);
        // MoiveCamera.FollowBulletMovie looks this child up by name.
        anim.name = "MoviePos";
        // Position and rotation come from strings in user config 1001, parsed by VectorTool.
        anim.transform.localPosition = VectorTool.ParseVector(userData.GetUserConfig(1001).MoiveCameraPos);
        anim.transform.localRotation = Quaternion.Euler(VectorTool.ParseVector(userData.GetUserConfig(1001).MoiveCameraRot));

        GameObject part = Resources.Load<GameObject>("Effect/BulletEffect/Wind");
        GameObject par = GameObject.Instantiate(part);
        par.transform.SetParent(this.transform);
        par.transform.localPosition = new Vector3(0, 0, -0.052f);
        par.transform.localRotation = Quaternion.Euler(90, 0, -180);

        //6秒后自动销毁
        StartCoroutine(DestroyBullet(bulletDestroyTimer));
    }
    //销毁子弹
    private IEnumerator DestroyBullet(float timer)
    {
        yield return new WaitForSeconds(timer);
        // A bullet that is still alive after 6 seconds is treated as a miss.
        DestroyBullet();
    }

    /// <summary>
    /// Miss path that also closes the round when out of ammo. CheckScore wins if the score reaches
    /// the target, since the clip is already empty; BattleOver then returns at its guard. Otherwise
    /// CheckScore only refreshes the text and BattleOver records a loss.
    /// </summary>
    private void DestroyBullet()
    {
        MoiveCamera.Instance.isFollow = false;
        MoiveCamera.Instance.HideMovie();
        Debuger.LogError("脱靶");
        battlePanel.SetShowType(ShowType.Lose);
        if (Player.Instance.curAttr.clip <= 0)
        {
            Debuger.LogError("没子弹了！");
            // The warning appears only when the score is below configAttr.configScore.
            if (Player.Instance.curAttr.curScore < Player.Instance.configAttr.configScore)
            {
                MessageTool.ShowMessage("子弹耗尽!", ColorType.Red, 1f, 2.2f);
            }

            battleSystem.CheckScore();
            battleSystem.BattleOver();

        }
        Destroy(gameObject);
    }

    /// <summary>
    /// The impact sound plays on every contact, before the repeat check.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        audioMng.PlayEffect(MusicType.Concrete_Impact_01);
        //如果碰到不同环数目标，包括扇区+-半环和非环目标
        if (triggerIndex > 0)
        {
            Debuger.LogError("我执行第" + (triggerIndex+1) + "次碰撞了~");
            return;
        }

        triggerIndex++;
        // Whether and where the target was hit comes from HitData. The collider is used only to
        // find the enemy and to pick the effect.
        if (MediaTool.Instance.HitData.isTarget)
        {
            int LoopCount = MediaTool.Instance.HitData.Target;
            // A ring of 10 shows Perfect; any other ring shows Good.
            if (LoopCount == 10)
            {
                battlePanel.SetShowType(ShowType.Perfect);
            }
            else { battlePanel.SetShowType(ShowType.Good); }
            //ShowWord
            MessageTool.ShowMessage(LoopCount + "环", ColorType.Green,1.5f,2f);
            Debuger.LogWarning(other.name + "环");
            other.GetComponentInParent<IEnemy>().SetBeHit(LoopCount);

            //判断
            Animal ani = other.GetComponentInParent<Animal>();
            Zombie zom = other.GetComponentInParent<Zombie>();
            // An Animal or Zombie parent gives a blood hole and anything else gives a wood hole.
            // Hide reads this value.
            if (ani == null && zom == null)
            {effectType = EffectType.Wood; }
            else { effectType = EffectType.Blood; }

            //目标锁定
            int OneLoopScore = battleSystem.ParseLoopScore(LoopCount);
            // Example: ring 8 adds the Score configured for ring 8.
            Player.Instance.AddScore(OneLoopScore);
            isOnLoop = true;
        }

        // Checked after scoring. DestroyBullet runs its own out-of-ammo check, so the return skips
        // the one below.
        if (other.CompareTag("Environment"))
        {
            DestroyBullet();
            return;
        }
        else if (isOnLoop)
        {
            //实现并且转动相机
            Hide(other.transform);
            
        }
        else
        {
            //子弹脱靶，让追踪恢复
            MoiveCamera.Instance.isFollow = false;
            MoiveCamera.Instance.HideMovie();
            battlePanel.SetShowType(ShowType.Lose);
            Debuger.LogError("脱靶");
        }
        // Cleared so that the flag does not carry into any later branch.
        isOnLoop = false;
        // Unlike DestroyBullet, this calls only BattleOver, which wins when the score reaches the
        // target and fails otherwise.
        if (Player.Instance.curAttr.clip <= 0)
        {
            Debuger.LogError("没子弹了！");
            if(Player.Instance.curAttr.curScore< Player.Instance.configAttr.configScore)
            {
                MessageTool.ShowMessage("子弹耗尽!", ColorType.Red, 1f,2.2f);
            }
            
            battleSystem.BattleOver();
        }

        Destroy(gameObject);
    }
    /// <summary>
    /// Moves the movie camera 0.2 to its left and 1 forward over 0.5s, then turns it over 1.2s
    /// toward where the bullet was, then restores normal view. It also leaves a shell hole at the
    /// hit point.
    /// </summary>
    private void Hide(Transform hitTran)
    {
        MoiveCamera.Instance.isFollow = false;
        // Captured now because the bullet is destroyed before the tweens finish.
        Vector3 mVec = this.transform.position;
        Camera camera = Player.Instance.playerMovieCamera;
        Vector3 dirPos = camera.transform.position - camera.transform.right.normalized * 0.2f + camera.transform.forward.normalized * 1f;

        Player.Instance.playerMovieCamera.transform.DOMove(dirPos, 0.5f).OnComplete(() =>
        {
            //入洞后的 
            camera.transform.DOLookAt(mVec, 1.2f).OnComplete(() =>
            {
                //还原场景
                MoiveCamera.Instance.HideMovie();
            });
        });
                //通过克隆生成弹孔贴图
                Transform cloneHole = GameObject.Instantiate(Resources.Load<Transform>("Effect/BulletEffect/ShellHole"));
        // The hole is placed at the hit point and parented to the hit collider's grandparent.
        // LookAt toward point minus normal faces it into the surface.
        cloneHole.position=MediaTool.Instance.HitData.RaycastHit.point;
        cloneHole.SetParent(MediaTool.Instance.HitData.RaycastHit.collider.transform.parent.parent);
        cloneHole.LookAt(MediaTool.Instance.HitData.RaycastHit.point - MediaTool.Instance.HitData.RaycastHit.normal);

        cloneHole.GetComponent<ShellHole>().SetEffect(effectType);

        cloneHole.GetComponentInChildren<ParticleSystem>().Play();

        Debuger.LogError("我克隆特效了！");

        // Clears the hit data once the hole has used it.
        MediaTool.Instance.HitData.Refresh();
        // Run on the hole, since the bullet's own coroutines end with it below.
        cloneHole.GetComponent<ShellHole>().StartCoroutine(DestroyEffect(5f, cloneHole.gameObject));
        Destroy(gameObject);
    }
    private IEnumerator DestroyEffect(float timer, GameObject go)
    {
        yield return new WaitForSeconds(timer);
        // The Unity null check skips a hole that was already destroyed with its parent.
        if (go != null) { Destroy(go); }
    }
}
