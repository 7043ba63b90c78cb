///所有枚举类型记录
using UnityEngine;
using UnityStandardAssets.ImageEffects;
 

/// <summary>
/// 预支部件类型
/// </summary>
public enum PartType { Bullet, Clip, Stock, Sight}
/// <summary>
/// 枪类型
/// </summary>
public enum GunType { Pistol, Rifle, SRifle}
/// <summary>
/// 敌人类型
/// </summary>
public enum EnemyType { None, Static, HorTarget, Zombie, Hostage, Deer, Fox, Rabbit, Clown, Robber, Scarecrow, MoveVer, Rotate, Seesaw }
/// <summary>
/// 动画类型
/// </summary>
public enum AnimType { Begin, Idle, Frie, Aim, Reload }
/// <summary>
/// 奖励类型
/// </summary>
public enum AwardType { None, Gold, SNH }
/// <summary>
/// 玩法类型
/// </summary>
public enum BattleType { Board, Survie, Rescue }
/// <summary>
/// 枪属性类型
/// </summary>
public enum AttrType { Speed, Stability, Sight, Clip }
/// <summary>
/// 角色模型类型, the prefabs Prefabs/Role/&lt;BodyType&gt;
/// </summary>
public enum BodyType { None, Target01, Target02, Man01, Man02, Zombie01, Deer01, Fox01, Rabbit01, Clown01, Board01 }
/// <summary>
/// 场景类型
/// </summary>
public enum SceneType { Init, Loading, Main, Map001, Map002, Map003, Map004, Map005 }
/// <summary>
/// 面板类型
/// </summary>
public enum PanelType
{
    /// <summary>
    /// None sits at 0, so a default-initialised PanelType field means no panel rather than
    /// SaberPanel.
    /// </summary>
    None,
    SaberPanel,//服务器面板
    LoginPanel,//登录面板
    SelectPanel,//选择面板
    MainPanel,//主面板
    StagePanel,//关卡面板
    EquipPanel,//装备背包
    BagPanel,//背包面板
    RankingPanel,//排行榜
    SignPanel,//签到面板
    TaskPanel,//任务面板
    StorePanel,//商店面板
    BuyPanel,//购买面板
    SettingPanel,//设置面板
    BattlePanel,//战斗面板
    CastPanel,
    QuitPanel,//退出面板
    TipsPanel,//提示面板
    RewardPanel,//奖励面板
    RelivePanel,//复活面板
    InitPanel, //首页面板
    LoadingPanel,//加载面板
    PausePanel,//暂停面板
    DailyPanel,//每日面板
    AddPanel,//补充面板
    GuidePanel,//引导面板
    ShowPanel,//伤害展示面板
    TargetPanel,//靶场类型面板
}
/// <summary>
/// 游戏类型
/// </summary>
public enum GameType { Stage, Daily , Brush}

/// <summary>
/// 音效类型
/// </summary>
public enum EffectType { Wood, Blood }
/// <summary>
/// 音乐类型
/// </summary>
public enum MusicType 
{ 
    None, 
    Bgm01,//战斗音乐
    Bgm02, //商店界面音乐
    Bgm03, 
    Bgm04,
    UpGradeOK, 
    UpGradeNO, 
    Lose, 
    Win,
    Award,
    Feed01,
    Feed02,
    OpenWnd01,
    GetReward,
    ACR_completeReload,
    ACR_fire,
    Cloth,
    Concrete_Impact_01
}

/// <summary>
/// Init, Loading, Main and Map001 to Map005 appear in the same order as SceneType; reordering one
/// list alone makes their values diverge.
/// </summary>
public enum SceneID
{
    /// <summary>
    /// None is -1 so Init takes 0 and Main takes 2, keeping each scene's value the same as its
    /// SceneType member.
    /// </summary>
    None = -1,
    Init,           // 初始场景
    Loading,        // 过渡场景
    Main,           // 主场景
    Map001,         // 卡通 学校
    Map002,         // 写实 酒店
    Map003,         // 免费 蛋城
    Map004,         // 末世 a
    Map005,            // 废土
}

/// <summary>
/// Members mirror Transition name for name apart from the null entry; adding a state without its
/// matching transition breaks that pairing.
/// </summary>
public enum StateID
{
    NullStateID,
    Begin,
    Aim,
    Frie,
    Reload,
    Idle,
    Birth,
    Move,
    Die,
}

/// <summary>
/// Each entry shares its ordinal with the same-named StateID member, so the two lists must stay in
/// the same order.
/// </summary>
public enum Transition
{
    NullTransition,
    Begin,
    Aim,
    Frie,
    Reload,
    Idle,
    Birth,
    Move,
    Die,
}


/// <summary>
/// 数值显示类型
/// </summary>
public enum ShowType
{ 
    Perfect,
    Little,
    Good,
    Lose
}

/// <summary>
///目标方向
/// </summary>
public enum DirType { None, Left ,Right ,Middle}
/// <summary>
/// Unlike DirType there is no Middle, so only Left and Right are real directions here.
/// </summary>
public enum HorType { None, Left, Right }

/// <summary>
/// 敌人纹样类型
/// </summary>
public enum ColorType { Pink,Blue,Yellow, Red, Green,White, Purple ,Black}
/// <summary>
/// 语言类型
/// </summary>
public enum SpeakType { None, Btn }

/// <summary>
/// Guide类型
/// </summary>
public enum GuideType
{
    None,
    Main0_0,
    Stage1_1, 
    Stage1_9, 
    Stage2_1,
    Stage2_9, 
    Stage3_1,
    Stage3_9, 
    Stage4_1, 
    Stage4_9, 
    Stage5_1, 
    Stage5_9,
    Battle
}

/// <summary>
/// SDK类型
/// </summary>
public enum SDKType
{
    None, //空
    Advert, //广告
    Pay, // 支付
    LoadingOver, // 加载完成
    AwardOver, // 加载奖励完成
    Banner, //打开Banner
}

/// <summary>
/// SDK调用类型
/// </summary>
public enum SDKActionType
{
    Init,
    MaskSDK,
    Advert, //广告
    Banner,//Banner
    Video,//视频
    Pay,    // 支付
}

public enum FucIDType
{
    None,
    IsCanWatch,
    IsWatchOver,    // 奖励完成
    IsOpenBanner,   // 打开Banner
    IsCanPay,
    IsPayOver,  //支付完成
    LoadingOver, // 加载完成
    IsGiveOver,  //抽取奖励完成
    /// <summary>
    /// The explicit 10 leaves 8 and 9 unassigned; any member added after this one continues from
    /// 11, not from 8.
    /// </summary>
    IsMaskSDK = 10 , //掩码计费
}


namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
    public enum BloomScreenBlendMode { Screen, Add }

    public enum LensflareStyle34 { Ghosting, Anamorphic, Combined }

    public enum TweakMode34 { Basic, Complex }

    public enum AAMode { FXAA2, FXAA3Console, FXAA1PresetA, FXAA1PresetB, NFAA, SSAA, DLAA }
}
