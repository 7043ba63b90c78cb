/*
 * Builds the player's weapon from the equipped gun and its part levels, then tunes the touch pad
 * from gun stability and spawns the gun model. It looks up the cameras and arm animation and
 * creates a five-state machine. Update drives that machine each frame while the battle runs. The
 * states receive this Player and can call PlayAnim, GetAnimLength, AddScore and the
 * state-recording methods. Init needs the BattlePanel, Hand and MovieCamera to exist already. It
 * publishes this object through the static Instance.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
//人物类
public class Player : IRole
{
    //配置属性
    public Attr configAttr;
    //当前属性
    public Attr curAttr;
    //虚拟摇杆
    public ETCTouchPad TouchPad;
    //状态机
    private FSMSystem mFsm;
    //当前状态
    protected StateID stateType;
    //是否开枪
    public bool IsPressDown;
    //当前动画
    AnimType mAnimType;
    //动画状态
    Animation anim;
    //射击计时器
    float pressTime = 0;
    /// <summary>
    /// Seconds the fire button has been held since the last count, advanced in Update only while
    /// IsPressDown is true.
    /// </summary>
    float hpressTime = 0;
    //开火计数 
    public int pressIndex = 0;
    public GameObject bullet;
    int animCount = 0;
    List<AnimationClip> animList;
    public Camera playerMainCamera;
    public Camera playerMovieCamera;
    public Camera playerEffectCamera;
    public Camera playerModelCamera;

    /// <summary>
    /// Assigned at the start of Init, so Instance stays null until this player's Start has run.
    /// </summary>
    private static Player instance;
    Tween moveTween;
    Tween roteTween;
    float aimLength = 0.2f;
    /// <summary>
    /// Speed passed to the last PlayAnim call; GetAnimLength divides clip length by it to give real
    /// play time.
    /// </summary>
    float animSpeed = 1;
    public static Player Instance => instance;
    private void Start()
    {
        Init();
    }

    private BattlePanel battlePanel
    {
        get
        {
            return uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel);
        }
    }

    //初始化摄像机
    private void Init()
    {
        instance = this;
        // The stage config is used only for its LockScore, which becomes configAttr.configScore.
        StageModel stageModel = stageData.GetStageConfig(MediaTool.Instance.StageID);
        // Both attribute sets get the same values below, so they start equal; the bullet prefab,
        // scope image and fire position are shared references between them.
        configAttr = new Attr();
        curAttr = new Attr();
        int gunID = userData.GetDressGunID();
        int bulletLevel = partData.GetPartLevel(PartType.Bullet, gunID);//获取该枪的子弹等级
        int clipLevel = partData.GetPartLevel(PartType.Clip, gunID);
        int stockLevel = partData.GetPartLevel(PartType.Stock, gunID);
        int sightLevel = partData.GetPartLevel(PartType.Sight, gunID);
        GameObject bulletObj
            = Resources.Load<GameObject>(
                "Prefabs/Parts/Part"
                + gunID
                + "/Bullet/Bullet" + bulletLevel
                );//加载该子弹
        // Found by full hierarchy path, so the BattlePanel must already be instantiated under
        // Canvas before Start runs.
        Image scopeImg
            = GameObject.Find("Canvas/BattlePanel(Clone)/ScopeImg").GetComponent<Image>(); ;//查找准心图片
        Transform firePos 
            = Hand.Instance.FirePos;
        float speed = gunData.GetGunAttrValue(gunID, AttrType.Speed);
        float stability = gunData.GetGunAttrValue(gunID, AttrType.Stability);
        float sight = gunData.GetGunAttrValue(gunID, AttrType.Sight);
        int clip = gunData.GetGunAttrValue(gunID, AttrType.Clip);
        //弹道属性
        curAttr.BulletObj = bulletObj;
        curAttr.fireImg = scopeImg;
        curAttr.firePos = firePos;
        curAttr.speed = speed;
        curAttr.stability = stability;
        curAttr.sight = sight;
        curAttr.clip = clip;
        //配置属性
        configAttr.BulletObj = bulletObj;
        configAttr.fireImg = scopeImg;
        configAttr.firePos = firePos;
        configAttr.speed = speed;
        configAttr.stability = stability;
        configAttr.sight = sight;
        configAttr.clip = clip;
        // Only configAttr gets the stage score target; curScore starts at 0 in both and grows
        // through AddScore.
        configAttr.configScore = stageModel.LockScore;
        uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).SetClipTxt();//设置显示弹夹个数
        uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).SetScopeSprite(Resources.Load<Sprite>("Icon/ScopeImg/" + userData.GetDressGunType()));//设置准心图片
        ETCTouchPad touchPad = uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).transform
                                    .Find("TouchPad").GetComponent<ETCTouchPad>();//查找摇杆组件
        TouchPad = touchPad;                            
        // Higher stability lowers pad speed and raises inertia. For example, stability 100 gives
        // sX = 300/400 = 0.75 and sY = 0.25. Axis speed is then 36 × 0.25 = 9 and inertia is 150 ×
        // 0.75 = 112.5.
        float sX = (configAttr.stability + 200) / (configAttr.stability + 200 + 100);//计算稳定系数
        float sY = 1 - sX;//计算稳定系数
        touchPad.axisX.speed = 36 * sY;//默认是36
        // The negative sign inverts vertical drag relative to horizontal.
        touchPad.axisY.speed = -36 * sY;
        touchPad.axisX.inertia = 150 * sX;
        touchPad.axisY.inertia = 150 * sX;
        // The gun model is built under the hand's gun slot with its clip, stock and sight levels;
        // the bullet level was used above only to pick the bullet prefab.
        GunFactoryTool.CreateGun(gunID
                                , Hand.Instance.GunPos
                                , clipLevel
                                , stockLevel
                                , sightLevel);
        // Child paths are fixed, so renaming any of these objects in the prefab makes Find return
        // null and GetComponent throw.
        playerMainCamera = transform.Find("Playerr/Model/Camera/Main Camera").GetComponent<Camera>();
        playerEffectCamera = transform.Find("Playerr/Model/Camera/EffectCamera").GetComponent<Camera>();
        playerModelCamera = transform.Find("Playerr/Model/Camera/ModelCamera").GetComponent<Camera>();
        playerMovieCamera = GameObject.Find("MovieCamera").GetComponent<Camera>();
        anim = transform.Find("Playerr/Model/Arm").GetComponent<Animation>();
        // InitFSM runs last, so the states are created only after attributes, cameras and the arm
        // Animation are in place.
        InitFSM();
    }

    //初始化状态机
    protected void InitFSM()
    {
        mFsm = new FSMSystem();
        Begin begin = new Begin(mFsm, this);
        AddAllTransition(begin);

        Aim aim = new Aim(mFsm, this);
        AddAllTransition(aim);

        Frie frie = new Frie(mFsm, this);
        AddAllTransition(frie);

        Idle idle = new Idle(mFsm, this);
        AddAllTransition(idle);

        Reload reload = new Reload(mFsm, this);
        AddAllTransition(reload);
        mFsm.AddStates(
        begin,
        aim,
        frie,
        idle,
        reload);
    }

    //添加所有的过渡条件
    private void AddAllTransition(FSMState fSMState)
    {
        // Each state gets a transition to each of the other four but none to itself. For example,
        // Aim can go to Begin, Frie, Reload and Idle.
        if (fSMState.ID != StateID.Begin)
        {
            fSMState.AddTransition(Transition.Begin, StateID.Begin);
        }
        if (fSMState.ID != StateID.Aim)
        {
            fSMState.AddTransition(Transition.Aim, StateID.Aim);
        }
        if (fSMState.ID != StateID.Frie)
        {
            fSMState.AddTransition(Transition.Frie, StateID.Frie);
        }
        if (fSMState.ID != StateID.Reload)
        {
            fSMState.AddTransition(Transition.Reload, StateID.Reload);
        }
        if (fSMState.ID != StateID.Idle)
        {
            fSMState.AddTransition(Transition.Idle, StateID.Idle);
        }

    }

    //状态机射击、瞄准、填弹
    private void Update()
    {
        if (battleSystem.IsBattleOver)
        {
            return;
        }
        // Once no enemies remain, BattleOver is called and this frame ends without updating the
        // state machine.
        if (battleSystem.RoleCount <= 0)
        {
            battleSystem.BattleOver();
            return;
        }
        if (mFsm != null)
        {
            // The state machine updates before the fire timer, so a state sees IsPressDown and
            // pressIndex as they were left by the previous frame.
            mFsm.Update();
        }
        if (!IsPressDown)
        {
            return;
        }
        hpressTime += Time.deltaTime;
        // pressIndex goes from 0 to 1 once held time reaches pressTime, and the timer restarts.
        // Nothing here sets pressIndex back to 0, so later frames only keep adding to hpressTime.
        if (hpressTime >= pressTime && pressIndex == 0)
        {
            pressIndex++;
            hpressTime = 0;
        }
    }

    public void PlayAnim(AnimType animType, bool isLoop = false,float speed = 1)
    {
        mAnimType = animType;
        // mAnimType is recorded even if the named clip is missing and nothing plays.
        PlayAnim(ParseAnimName(animType), isLoop,speed);
    }

    //获取动画时间
    public float GetAnimLength(AnimType animType)
    {
        // Returns real play time at the last PlayAnim speed. For example, a 2-second clip after
        // PlayAnim with speed 2 gives 1 second.
        return GetAnimLength(ParseAnimName(animType))/animSpeed;
    }
    /// <summary>
    ///播放动画
    /// </summary>
    /// <param name="animStr"></param>
    /// <param name="isloop"></param>
    private void PlayAnim(string animStr, bool isloop, float speed = 1)
    {
        animSpeed = speed;
        // moveTween and roteTween are killed together when moveTween is set, so roteTween must be
        // set whenever moveTween is.
        if (moveTween != null)
        {
            moveTween.Kill(false);
            roteTween.Kill(false);
        }
        // A missing clip makes this a no-op apart from animSpeed, which was already updated above.
        if (anim.GetClip(animStr))
        {
            // Speed is applied to every clip on the component, not just the one being played.
            foreach (AnimationState player in anim)
            {
                player.speed = speed;
            }
            // CrossFade blends from whatever is playing instead of cutting, so the previous clip
            // fades out over the default blend time.
            anim.CrossFade(animStr);
            if (isloop)
            {
                anim.wrapMode = WrapMode.Loop; // 设置动画循环播放
            }
            else
            {
                anim.wrapMode = WrapMode.Once; // 设置动画播放一次
            }
        }
    }
    /// <summary>
    /// Changes playback speed like PlayAnim but leaves animSpeed alone, so GetAnimLength still uses
    /// the speed of the last PlayAnim call.
    /// </summary>
    public void SetAllAnimSpeed(float speed = 1)
    {
        foreach (AnimationState player in anim)
        {
            player.speed = speed;
        }
    }
    /// <summary>
    /// 获取动画时间
    /// </summary>
    /// <param name="animStr"></param>
    /// <returns></returns>
    private float GetAnimLength(string animStr)
    {
        if (anim != null)
        {
            if (anim.GetClip(animStr))
            {
                return anim.GetClip(animStr).length;
            }
        }
        // Falls back to 1 second so callers still get a usable duration when the component or clip
        // is absent.
        Debug.LogWarning("没有" + animStr + "动画");
        return 1;
    }
    /// <summary>
    /// 动画名字
    /// </summary>
    /// <param name="animType"></param>
    /// <returns></returns>
    private string ParseAnimName(AnimType animType)
    {
        switch (animType)
        {
            case AnimType.Begin:
                // These strings must match clip names on the Arm Animation; the empty default
                // makes PlayAnim do nothing and GetAnimLength return 1.
                return "Looby";
            case AnimType.Idle:
                return "Idle";
            case AnimType.Frie:
                return "Fire HIP";
            case AnimType.Aim:
                return "Aim";
            case AnimType.Reload:
                return "Fill";
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// 加分
    /// </summary>
    public void AddScore
        (int score = 10)
    {
        // The score is added before CheckScore, so the battle system sees the new total on this
        // same call.
        curAttr.curScore += score;
        battleSystem.CheckScore();
    }

    //状态管理
    public void Begin()
    {
        // These only record stateType and do not switch the FSM.
        stateType = StateID.Begin;
    }
    public void Idle()
    {
        stateType = StateID.Idle;
    }
    public void Aim()
    {
        stateType = StateID.Aim;
    }
    public void Frie()
    {
        stateType = StateID.Frie;

    }
    public void Reload()
    {
        stateType = StateID.Reload;
    }

}
