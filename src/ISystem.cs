/// <summary>
/// Base for the game systems. Every accessor reads GameFacade.Instance on each access.
/// </summary>
public class ISystem : IManager
{
    /// <summary>
    /// None of these properties caches its value, so each read sees whatever GameFacade and its
    /// data manager hold at that moment.
    /// </summary>
    protected UIManager uiMng
    {
        get
        {
            return GameFacade.Instance.uiMng;
        }
    }

    protected UserData userData
    {
        get
        {
            return GameFacade.Instance.dataMng.userData;
        }
    }

    protected GunData gunData
    {
        get
        {
            return GameFacade.Instance.dataMng.gunData;
        }
    }

    protected PartData partData
    {
        get
        {
            return GameFacade.Instance.dataMng.partData;
        }
    }

    protected StageData stageData
    {
        get
        {
            return GameFacade.Instance.dataMng.stageData;
        }
    }

    protected NodeData nodeData
    {
        get
        {
            return GameFacade.Instance.dataMng.nodeData;
        }
    }

    protected TargetData targetData
    {
        get
        {
            return GameFacade.Instance.dataMng.targetData;
        }
    }

    protected SNHData sNHData
    {
        get
        {
            return GameFacade.Instance.dataMng.sNHData;
        }
    }

    protected RankingData rankingData
    {
        get
        {
            return GameFacade.Instance.dataMng.rankingData;
        }
    }

    protected GuideData guideData
    {
        get
        {
            return GameFacade.Instance.dataMng.guideData;
        }
    }

    /// <summary>
    /// Null while the battle panel is not on UIManager's stack: before it is pushed, after it is
    /// popped, or after DestroyUI. Check for null before use.
    /// </summary>
    protected BattlePanel battlePanel
    {
        get
        {
            return uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel);
        }
    }

    /// <summary>
    /// Reached through the system manager, not the data manager.
    /// </summary>
    protected RankingSystem rankingSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.rankingSystem;
        }
    }

    /// <summary>
    /// Comes from Player.Instance, not from GameFacade.
    /// </summary>
    protected Player mPlayer
    {
        get
        {
            return Player.Instance;
        }
    }
}
