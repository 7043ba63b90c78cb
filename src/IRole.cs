/*
 * A MonoBehaviour base that gives subclasses shortcuts to the data caches, UI, tween and battle
 * managers held by the GameFacade singleton. Each property goes through GameFacade.Instance on
 * every read and caches nothing, so it always reflects the facade's current objects.
 */
using UnityEngine;
public class IRole : MonoBehaviour
{
    /// <summary>
    /// 获取data层数据源
    /// </summary>
    protected NodeData nodeData
    {
        get
        {
            // Every accessor needs GameFacade.Instance and its managers to exist by the first
            // read; calling one earlier, such as in a field initializer, fails at that point.
            return GameFacade.Instance.dataMng.nodeData;
        }
    }

    /// <summary>
    /// 获取关卡列表缓存数据
    /// </summary>
    protected StageData stageData
    {
        get
        {
            return GameFacade.Instance.dataMng.stageData;
        }
    }

    /// <summary>
    /// 玩家缓存数据
    /// </summary>
    protected UserData userData
    {
        get
        {
            return GameFacade.Instance.dataMng.userData;
        }
    }

    /// <summary>
    /// 零件缓存数据
    /// </summary>
    protected PartData partData
    {
        get
        {
            return GameFacade.Instance.dataMng.partData;
        }
    }

    /// <summary>
    /// ui管理器
    /// </summary>
    protected UIManager uiMng
    {
        get
        {
            return GameFacade.Instance.uiMng;
        }
    }

    /// <summary>
    /// 战斗模式层
    /// </summary>
    protected BattleSystem battleSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.battleSystem;
        }
    }


    /// <summary>
    /// 动画管理器
    /// </summary>
    protected TweenManager tweenMng
    {
        get
        {
            return GameFacade.Instance.tweenMng;
        }
    }

    /// <summary>
    /// 角色数据
    /// </summary>
    protected RoleData roleData
    {
        get
        {
            return GameFacade.Instance.dataMng.roleData;
        }
    }

    /// <summary>
    /// 枪数据
    /// </summary>
    protected GunData gunData
    {
        get
        {
            return GameFacade.Instance.dataMng.gunData;
        }
    }


}
