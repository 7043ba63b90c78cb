/*
 * Daily-challenge entry panel. On enter or resume, it picks a per-day stage index from 1 to 4,
 * writes "0-index" into MediaTool.Instance.StageID and shows that stage's description. The button
 * charges 2 stamina through CheckSNH and also lowers the count shown on MainPanel. It then plays a
 * short icon animation and loads the map scene after the animation ends. The daily and brush
 * routes follow the same check, animate and load sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DebugTool;
public class DailyPanel : BasePanel
{
    public Button exitBtn;//退出
    public Button newBrushBtn;//常规按钮
    public Text showMsgTxt;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    void Init()
    {
        exitBtn.onClick.AddListener(() =>
        {
            uiMng.PopPanel();
        });
        newBrushBtn.onClick.AddListener(() =>
        {
            DailyOrBrushBtnClick();
        });
    }

    /// <summary>
    /// sNHSystem has already been charged in CheckSNH. This also edits MainPanel's "cur/max" label
    /// directly, so "10/30" becomes "8/30".
    /// </summary>
    void DailyOrBrushBtnClick()
    {
        bool isSnh = CheckSNH();
        if (!isSnh)
        {
            return;
        }
        MainPanel mainPanel = uiMng.GetPanel<MainPanel>(PanelType.MainPanel);

        string curSNHStr = mainPanel.snhTxt.text;
        string[] snhStrs = curSNHStr.Split('/');
        int curSNH = int.Parse(snhStrs[0]);
        int maxSNH = int.Parse(snhStrs[1]);
        mainPanel.snhTxt.text = (curSNH - 2) + "/" + maxSNH;

        // The scene load is delayed by the animation length, so the icon finishes moving first.
        float dt = SNHAnim(newBrushBtn);//var 动画时间
        TimerTool.Instance.Invoke(dt, () =>
        {
            int[] mapAndNode = brushSystem.GetMapAndNodeID();//从0开始获取
            SceneType nextScene = (SceneType)System.Enum.Parse(typeof(SceneType), "Map00" + mapAndNode[0]);
            MediaTool.Instance.loadingScene = nextScene;
            GameFacade.Instance.LoadingScene(nextScene, true);
        });
    }

    /// <summary>
    /// 动画
    /// </summary>
    float SNHAnim(Button btn)
    {
        // The icon drops from (0, 1180) to (108, 0) over 0.6 s with InOutBack easing, then hides
        // itself. The button is left disabled, which blocks a second click before the scene
        // changes.
        Transform dgIcon = btn.transform.Find("DGIcon");
        Vector3 startPos = new Vector3(0, 1180f, 0);
        Vector3 endPos = new Vector3(108f, 0f, 0);
        float dt = 0.6f;
        dgIcon.localPosition = startPos;
        btn.enabled = false;

        dgIcon.gameObject.SetActive(true);
        Tween tween = dgIcon.DOLocalMove(endPos, dt).OnComplete(() =>
        {
            dgIcon.gameObject.SetActive(false);
        });
        tween.SetEase(Ease.InOutBack);
        return dt;
    }
    /// <summary>
    /// The gate refuses below the 2 stamina that it spends.
    /// </summary>
    bool CheckSNH()
    {
        int curSNH = userData.GetUserSNH();
        if (curSNH < 2)
        {
            // Marks that the failure came from a stamina click. The purchase panel is pushed only
            // when IsSDKMask is off.
            MediaTool.Instance.isSNHClick = true;
            if (!MediaTool.Instance.IsSDKMask)
            {
                uiMng.PushPanel(PanelType.AddPanel);
            }
            MessageTool.ShowMessage("体力不足", ColorType.White, 0.2f);
            return false;
        }
        sNHSystem.UseSNHAction(2);
        return true;
    }
    #region 声明周期
    public override void OnEnter()
    {
        base.OnEnter();
        Refresh();
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnResume()
    {
        base.OnResume();
        Refresh();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
    #endregion
    public override void EnterAnim()
    {
        base.EnterAnim();
    }
    /// <summary>
    /// Routes to the matching entry path. Other game types do nothing.
    /// </summary>
    void GoBattleClick(GameType gameType)//进入游戏做入队列表
    {
        switch (gameType)
        {
            case GameType.Daily:
                GoDailyClick();
                break;
            case GameType.Brush:
                GoBrushClick();
                break;
        }
    }

    void Refresh()
    {
        //本日刷新随机数
        int brushIndex = GetBrushIndex();
        // Daily stages use map prefix "0", so index 3 gives StageID "0-3". Setting it here fixes
        // which stage the following scene load uses.
        string stageID = "0" + "-" + brushIndex;
        MediaTool.Instance.StageID = stageID;
        //显示文本文字
        showMsgTxt.text = stageData.GetStageConfig(stageID).Dec;
    }

    /// <summary>
    /// 获取刷新
    /// </summary>
    /// <returns></returns>
    int GetBrushIndex()
    {
        int index = 0;
        // A new index is rolled only when the stored one is not from today. The index and today's
        // date are saved, so re-entering the same day keeps the same stage.
        bool isToday = dailySystem.IsDailyIndexToDay();
        if (!isToday)//一定条件
        {
            // The integer overload excludes the upper bound, so this yields 1 to 4.
            index = Random.Range(1, 5);
            dailyData.SetDailyIndex(index);
            dailyData.SetDailyIndexTime(System.DateTime.Now.Date.ToString());
        }
        else
        {
            index = int.Parse(dailyData.GetDailyIndex());
        }
        switch (index)
        {
            case 1:
                return 1;
            case 2:
                return 2;
            case 3:
                return 3;
            case 4:
                return 4;
            // A stored value outside 1 to 4 falls back to 0 and is logged.
            default:
                Debuger.LogError("这里不可以走~");
                return 0;
        }
    }
    /// <summary>
    /// 每日挑战
    /// </summary>
    void GoDailyClick()
    {
        bool isSnh = CheckSNH();
        if (!isSnh)
        {
            return;
        }
        float dt = SNHAnim(newBrushBtn);//var 动画时间
        TimerTool.Instance.Invoke(dt, () =>
        {
            // Same flow as the brush route, but the map and node come from dailySystem.
            int[] mapAndNode = dailySystem.GetMapAndNodeID();//从0开始获取
            SceneType nextScene = (SceneType)System.Enum.Parse(typeof(SceneType), "Map00" + mapAndNode[0]);
            MediaTool.Instance.loadingScene = nextScene;
            GameFacade.Instance.LoadingScene(nextScene, true);
        });
    }
    /// <summary>
    /// 刷题
    /// </summary>
    void GoBrushClick()
    {
        bool isSnh = CheckSNH();
        if (!isSnh)
        {
            return;
        }
        float dt = SNHAnim(newBrushBtn);//var 动画时间
        TimerTool.Instance.Invoke(dt, () =>
        {
            int[] mapAndNode = brushSystem.GetMapAndNodeID();//从0开始获取
            SceneType nextScene = (SceneType)System.Enum.Parse(typeof(SceneType), "Map00" + mapAndNode[0]);
            MediaTool.Instance.loadingScene = nextScene;
            GameFacade.Instance.LoadingScene(nextScene, true);
        });
    }
}
