/*
 * Drives the stage-select home screen: five stage buttons on a horizontal strip, level progress,
 * the SNH energy count with its countdown, gold, and buttons that push other panels. Awake's Init
 * binds every listener once and sets lock state from stageData's pass count. Start then jumps the
 * strip to the highest unlocked stage, schedules the first-run guide and applies the SDK mask.
 * Update pushes the SNH countdown to this panel and to StagePanel and EquipPanel when uiMng has
 * them. pageIndex (1 to 5) is shared by swipes, arrows and page buttons, and every move runs
 * DOLocalMoveX followed by DGBtnScale.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainPanel : BasePanel, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    //五个大关按钮进入的小关
    public Button[] stageBtns;
    //滑动的页面按钮
    public Button[] pageBtns;
    //下方滑动按钮
    public Button LeftBtn;
    public Button RightBtn;

    //移动的UGUI
    public Transform contentTran;
    //排行榜
    public Button rankingBtn;
    //每日任务
    public Button dailyBtn;
    //装备
    public Button equipBtn;
    //人生等级
    public Text gradeTxt;
    //进度条
    public Image gradeFill;
    //SNH文本
    public Text snhTxt;
    //Self Health Time 恢复时间 递减
    public Text timeTxt;
    //金币文本
    public Text goldTxt;
    //手
    public GameObject handObj;

    //等级单位
    private const int unitExp = 100;
    //标识
    public bool IsCanUpdate = false;

    //SNH注入或金币注入
    public Button snhBtn;
    public Button goldBtn;

    /// <summary>
    /// Taken from ParserTool's first element in Init; it sets which stages are unlocked and the
    /// starting page. Refresh reads stageData again but does not update it.
    /// </summary>
    private int parserBig = 1;//解锁了几个大关卡

    /// <summary>
    /// OnGUI sets isDragOk and horType when two successive drag samples are at least dragValue
    /// pixels apart; OnEndDrag acts only if isDragOk is set.
    /// </summary>
    private bool isDragOk = false;

    private Vector2 touchFirst = Vector2.zero;

    private Vector2 touchSecond = Vector2.zero;

    private float dragValue = 20;

    private HorType horType;

    private Transform curBtn;

    /// <summary>
    /// Page p sits at local x = STEP * (3 - p), so page 3 is at 0, page 1 at 1132 and page 5 at
    /// -1132.
    /// </summary>
    private const int STEP = 566;

    private int pageIndex = 1;
    //对补间进行限制
    private List<Tween> tweens = new List<Tween>();

    /// <summary>
    /// Duration in seconds for both the strip slide and the stage scale tweens.
    /// </summary>
    private float AnimTime = 0.5f;

    private static System.Action cn;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    private void Init()
    {

        //音乐
        audioMng.PlayBGM(MusicType.Bgm01);

        //绑定页面切换按钮
        LeftBtn.onClick.AddListener(() =>
        {
            // The left arrow goes back a page, which is RightDrag (pageIndex - 1); the right arrow
            // likewise calls LeftDrag.
            RightDrag();
        });
        RightBtn.onClick.AddListener(() =>
        {
            LeftDrag();
        });

        //绑定商城
        equipBtn.onClick.AddListener(() =>
        {
            uiMng.PushPanel(PanelType.EquipPanel);
        });

        //绑定每日任务
        dailyBtn.onClick.AddListener(() =>
        {
            uiMng.PushPanel(PanelType.DailyPanel);
        });

        //绑定排行榜
        rankingBtn.onClick.AddListener(() =>
        {
            uiMng.PushPanel(PanelType.RankingPanel);
        });

        //绑定SNH按钮
        snhBtn.onClick.AddListener(SnhBtnClick);

        //绑定Gold按钮
        goldBtn.onClick.AddListener(GoldBtnClick);

        #region 通关逻辑处理

        //已经通过的关卡 从缓存里面取
        int passID = stageData.GetPassStageCount();
        // pn[0] and pn[1] are read as the big and small stage counts decoded from the stored pass
        // ID.
        int[] pn = ParserTool.ParserStageID(passID);
        parserBig = pn[0];
        int parserSmall = pn[1];//完成了大关卡的小关卡

        // Both loops, and the page-button loop below, index five entries, so stageBtns and
        // pageBtns must hold at least five.
        for (int i = 0; i < 5; i++)
        {
            var p = stageBtns[i];
            p.transform.Find("LockBack").gameObject.SetActive(true);
        }

        //设置点击监听事件
        for (int i = 0; i < 5; i++)
        {
            // temp and p are declared inside the loop, so each listener keeps its own stage number
            // (1 to 5) and button.
            int temp = (i + 1);
            var p = stageBtns[i];
            if (temp <= parserBig)//如果大于实际通过的关卡数 直接设置成未开启状态
            {
                p.transform.Find("LockBack").gameObject.SetActive(false);
            }
            else
            {
                p.transform.Find("LockBack").gameObject.SetActive(true);
            }
            p.onClick.AddListener(() =>
            { 
                // StageBtn.IsCanClick gates every click. An unlocked stage first pops GuidePanel
                // if it is on its isFrist step, then stores the stage number in
                // MediaTool.Instance.ID before pushing StagePanel.
                if (p.GetComponent<StageBtn>().IsCanClick)
                {
                    if (temp <= parserBig)
                    {
                        GuidePanel guidePanel = uiMng.GetPanel<GuidePanel>(PanelType.GuidePanel);
                        if (guidePanel != null)
                        {
                            if (guidePanel.isFrist)
                            {
                                uiMng.PopPanel();
                            }
                        }
                        MediaTool.Instance.ID = temp;
                        uiMng.PushPanel(PanelType.StagePanel);
                    }
                    else
                    {
                        // Names the stage to clear: clicking locked stage 3 mentions stage 2.
                        MessageTool.ShowMessage("通过第" + (temp - 1) + "大关后,解锁", ColorType.White, 0.2f, 1f);
                    }
                }
            });
        }
        #endregion

        #region 页面切换按钮监听
        // Page button i jumps to page i + 1.
        for (int i = 0; i < 5; i++)
        {
            int temp = (i + 1);
            pageBtns[i].onClick.AddListener(() =>
            {
                PageBtnClick(temp);
            });
        }
        #endregion

        Transform canvas = GameObject.Find("Canvas").transform;
        // The three side buttons take the Canvas's x scale, so a Canvas at 0.5 gives them scale
        // 0.5.
        float canScale = canvas.transform.localScale.x;

        rankingBtn.transform.localScale = Vector3.one * canScale;
        dailyBtn.transform.localScale = Vector3.one * canScale;
        equipBtn.transform.localScale = Vector3.one * canScale;

        #region 计算人生等级
        int userExp = userData.GetUserExp();
        int grade = GradeTool.CalculateGrade(userExp);
        // Level n spans n * 100 experience. Above level 1, the bar shows experience beyond
        // GetTotalGradeExp(grade - 1): if that returned 300 at level 3 with 350 experience, it
        // reads 50/300 and fills about 0.17.
        int gradeExp = grade * unitExp;
        if (grade != 1)
        {
            int lastLeftExp = GradeTool.GetTotalGradeExp(grade - 1);
            int lvExp = userExp - lastLeftExp;
            gradeFill.fillAmount = lvExp * 1.0f / gradeExp;
            gradeFill.transform.Find("Txt").GetComponent<Text>().text = lvExp + "/" + gradeExp;
        }
        else
        {
            gradeFill.fillAmount = userExp * 1.0f / gradeExp;
            gradeFill.transform.Find("Txt").GetComponent<Text>().text = userExp + "/" + gradeExp;
        }

        gradeTxt.text = grade.ToString();
        #endregion


        #region 计算SNH 并且开始SNH计时

        //先检测当前SNH是否需要刷新
        sNHSystem.CheckRefresh();

        int SNH = userData.GetUserSNH();
        

        // snhMax (20) is the energy cap; below it regeneration runs, and the timer is only started
        // if the system is not already counting.
        if (SNH < SNHSystem.snhMax)
        {
            IsCanUpdate = true;
            if (!sNHSystem.IsUpdating)
            {
                TimerTool.Instance.Invoke(1f, sNHSystem.UpdateSNHTime, true);
            }
        }
        else
        {
            // At or above the cap no timer is started, and the stored use times are cleared.
            sNHData.ClearUseTimeArr();
        }
        snhTxt.text = SNH.ToString() + "/" + SNHSystem.snhMax.ToString();
        // Hidden at start; UpdateSNHTime shows it once sNHSystem reports that it is counting.
        timeTxt.gameObject.SetActive(false);
        #endregion

        #region 如果记录到开启下一大关 触发引导
        // nextStageIndex is 1 only when no small stage of the current big stage is done; parserBig
        // 2 then gives "2_1". If StagePanel's flag for that ID is "OK", the newest stage's head
        // keeps its lock back, with LockImg hidden and LockObj shown instead.
        int nextStageIndex = parserSmall + 1;
        string stageID = parserBig + "_" + nextStageIndex;
        if (nextStageIndex == 1)
        {
            string startPanelFirst = guideData.GetPanelFirst(PanelType.StagePanel, stageID);
            if (startPanelFirst == "OK")
            {
                //头像上锁
                Transform headTran = stageBtns[parserBig - 1].transform.Find("LockBack");
                headTran.gameObject.SetActive(true);
                headTran.Find("LockImg").GetComponent<Image>().enabled = false;
                headTran.Find("LockImg/LockObj").gameObject.SetActive(true);
            }
        }
        #endregion

        //刷新金币数量
        RefreshGold();

        //3秒后提高帧率
        TimerTool.Instance.Invoke(3, delegate ()
        {
            // Runs once, three seconds after Init. It raises the frame rate cap to 100, sends an
            // Advert action with "true" unless IsSDKMask is set, then sends a Banner action with
            // "false".
            Application.targetFrameRate = 100;
            #region 显示交叉广告
            if (!MediaTool.Instance.IsSDKMask)
            {
                SDKTool.Instance.doAction.SDKAction(SDKActionType.Advert,AwardType.None,"true",PanelType.None,0,0);
            }
            #endregion

            #region 隐藏Banner广告
            SDKTool.Instance.doAction.SDKAction(SDKActionType.Banner, AwardType.None, "false", PanelType.None, 0, 0);
            #endregion
        }, false);
    }

    /// <summary>
    /// Start runs after Awake's Init, so parserBig is already decoded when the strip jumps to it.
    /// </summary>
    void Start()
    {
        //首先得到索引
        PageBtnClick(parserBig);
        StartCoroutine(CheckGuide());

        SDKMask();
    }

    /// <summary>
    /// With IsSDKMask set, both top-up buttons stop reacting to clicks and their Image and AddBtn
    /// children are hidden.
    /// </summary>
    private void SDKMask()
    {
        if (MediaTool.Instance.IsSDKMask)
        {
            snhBtn.enabled = false;
            goldBtn.enabled = false;
            snhBtn.transform.Find("Image").gameObject.SetActive(false);
            snhBtn.transform.Find("AddBtn").gameObject.SetActive(false);

            goldBtn.transform.Find("Image").gameObject.SetActive(false);
            goldBtn.transform.Find("AddBtn").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// After a 0.1 s wait, reads the MainPanel flag for "0_0". On "OK" it calls SetPanelFirst for
    /// the same key, then pushes GuidePanel before GetPanel so the panel exists when Main0_0 is
    /// started on it.
    /// </summary>
    private IEnumerator CheckGuide()
    {
        yield return new WaitForSeconds(0.1f);
        string isFirst=guideData.GetPanelFirst(PanelType.MainPanel, "0_0");
        if (isFirst == "OK")
        {
            guideData.SetPanelFirst(PanelType.MainPanel, "0_0");
            uiMng.PushPanel(PanelType.GuidePanel);
            uiMng.GetPanel<GuidePanel>(PanelType.GuidePanel).SetGuidePageMsg(GuideType.Main0_0);
        }
    }

    #region SNH定时处理
    /// <summary>
    /// Each panel is updated only if uiMng returns it, so a panel that is not open is skipped.
    /// </summary>
    private void UpdateOtherSNHTime(bool isActive, string snhText)
    {
        StagePanel stagePanel = uiMng.GetPanel<StagePanel>(PanelType.StagePanel);
        EquipPanel equipPanel = uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel);
        if (stagePanel != null)
        {
            stagePanel.UpdateSNHTime(isActive, snhText);
        }
        if (equipPanel != null)
        {
            equipPanel.UpdateSNHTime(isActive, snhText);
        }
    }
    #endregion

    #region 刷新受到影响的栈中面板
    /// <summary>
    /// Also writes the text and the sibling "Fill" image beside snhTxt, so a call updates this
    /// panel too.
    /// </summary>
    private void RefreshOtherPanel(string text, float fill)
    {
        StagePanel stagePanel = uiMng.GetPanel<StagePanel>(PanelType.StagePanel);
        EquipPanel equipPanel = uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel);
        if (stagePanel != null)
        {
            stagePanel.RefreshSNH(text, fill);
        }
        if (equipPanel != null)
        {
            equipPanel.RefreshSNH(text, fill);
        }

        snhTxt.text = text;
        snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount = fill;
    }

    private void Update()
    {
        UpdateSNHTime();
    }

    private void UpdateSNHTime()
    {
        // IsCanUpdate is set only in Init when SNH is below the cap and is never cleared here, so
        // a panel that started full never shows the countdown.
        if (!IsCanUpdate)
        {
            return;
        }
        bool isActive = true;
        string snhText = string.Empty;
        if (sNHSystem.IsUpdating)
        {
            if (!timeTxt.gameObject.activeSelf)
            {
                timeTxt.gameObject.SetActive(true);
            }
            // Elements 1 and 2 of ParseToTime are printed as two digits each, and the ":00" format
            // adds a literal colon: 4 and 7 give "04:07" before the suffix.
            int[] time = TimeTool.ParseToTime(sNHSystem.HUnitSecond);
            snhText = string.Format("{0:00}", time[1]) + string.Format("{0::00}", time[2]) + "后 +2";
            timeTxt.text = snhText;
            isActive = true;
        }
        else
        {
            if (timeTxt.gameObject.activeSelf)
            {
                timeTxt.gameObject.SetActive(false);
            }
            isActive = false;
        }
        UpdateOtherSNHTime(isActive, snhText);
    }

    #endregion

    /// <summary>
    /// Every big stage before passBig shows "9-9" and the current one shows passSmall + "-9":
    /// passBig 3 with passSmall 4 gives "9-9", "9-9", "4-9". Stages after passBig are left as they
    /// are.
    /// </summary>
    public void Refresh()
    {

        #region 通关逻辑处理
        //已经通过的关卡 从缓存里面取
        int passID = stageData.GetPassStageCount();
        int[] pn = ParserTool.ParserStageID(passID);
        int passBig = pn[0];
        int passSmall = pn[1];
        for (int i = 0; i < passBig; i++)
        {
            //处理刷新说话条 通关的话显示 9-9 没有通关的话显示当前的大关通关情况
            if (i + 1 == passBig)
            {
                stageBtns[i].transform.Find("Process").GetComponent<Text>().text = passSmall + "-9";
            }
            else
            {
                stageBtns[i].transform.Find("Process").GetComponent<Text>().text = "9-9";
            }
        }
        #endregion

        #region 刷新金币
        RefreshGold();
        #endregion

        #region 刷新SNH
        int curSNH = userData.GetUserSNH();
        string snhtxt = curSNH.ToString() + "/" + SNHSystem.snhMax.ToString();
        snhTxt.text = snhtxt;
        // The float cast keeps the fraction, so 10 of 20 gives 0.5 rather than integer 0.
        float snhFill = (float)curSNH / SNHSystem.snhMax;
        snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount = snhFill;

        //刷新其它界面
        RefreshOtherPanel(snhtxt, snhFill);
        #endregion
    }

    public void RefreshGold()
    {
        goldTxt.text = userData.GetUserGold().ToString();
    }

    private void SnhBtnClick()
    {
        // The flag is set before the push, so it is already in place when AddPanel is entered;
        // GoldBtnClick sets it false for the same panel.
        MediaTool.Instance.isSNHClick = true;
        uiMng.PushPanel(PanelType.AddPanel);
    }

    private void GoldBtnClick()
    {
        MediaTool.Instance.isSNHClick = false;
        uiMng.PushPanel(PanelType.AddPanel);
    }

    /// <summary>
    /// Empty override, so BasePanel's AlphaValue does nothing for this panel.
    /// </summary>
    protected override void AlphaValue(bool isAct) { }

    public override void OnEnter()
    {
        base.OnEnter();
        Refresh();
        ShowHand(true);
    }

    /// <summary>
    /// false always hides the hand. true shows it only while MainHandIndex is above zero and
    /// decrements the counter on every call: a count of 2 shows the hand on enter (now 1) and on
    /// the next resume (now 0), then never again. Otherwise handObj is left as it was.
    /// </summary>
    private void ShowHand(bool boo)
    {
        if (!boo)
        {
            handObj.SetActive(boo);

        }

        if (MediaTool.Instance.MainHandIndex > 0)
        {
            handObj.SetActive(boo);
        }

        if (boo)
        {
            MediaTool.Instance.MainHandIndex--;
        }
    }

    public override void OnPause()
    {
        base.OnPause();
        ShowHand(false);
    }

    public override void OnResume()
    {
        base.OnResume();
        Refresh();
        ShowHand(true);
    }

    public override void OnExit()
    {
        base.OnExit();
        ShowHand(false);
    }

    /// <summary>
    /// touchFirst moves to each new sample, so only a jump of at least dragValue between two
    /// consecutive drag events counts, not total travel. A single 30-pixel step sets a direction,
    /// but three 10-pixel steps do not; the last qualifying step wins.
    /// </summary>
    private void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            touchFirst = Event.current.mousePosition;
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            touchSecond = Event.current.mousePosition;
            if ((touchSecond.x < touchFirst.x) && (touchFirst.x - touchSecond.x >= dragValue))
            {
                horType = HorType.Left;
                isDragOk = true;
            }
            if ((touchSecond.x > touchFirst.x) && (touchSecond.x - touchFirst.x >= dragValue))
            {
                horType = HorType.Right;
                isDragOk = true;
            }
            touchFirst = touchSecond;
        }
    }

    /// <summary>
    /// A leftward swipe goes to the next page (LeftDrag). The flag is cleared afterwards so a later
    /// small drag does nothing.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!isDragOk)
            return;
        switch (horType)
        {
            case HorType.Left:
                LeftDrag();
                break;
            case HorType.Right:
                RightDrag();
                break;
        }
        isDragOk = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    /// <summary>
    /// Empty but needed: Unity's input module sends drag events, including OnEndDrag, only to an
    /// object that implements IDragHandler.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {

    }

    /// <summary>
    /// Moves the PageNow marker under the current page button, centred at scale 1. It kills every
    /// running scale tween so old ones cannot fight the new ones. The current stage then scales to
    /// 1, and the others shrink to (0.86, 0.6, 1) unless their y scale is already within 0.1 of
    /// 0.6.
    /// </summary>
    private void DGBtnScale()
    {
        PageNow.Instance.transform.parent = pageBtns[pageIndex - 1].transform;
        PageNow.Instance.transform.localPosition = Vector3.zero;
        PageNow.Instance.transform.localScale = Vector3.one;
        foreach (var p in tweens)
        {
            p.Kill();
        }
        tweens.Clear();
        for (int i = 0; i < 5; i++)
        {
            int temp = pageIndex - 1;
            if (temp == i)
            {
                Tween tween = stageBtns[temp].transform.DOScale(Vector3.one, AnimTime);
                tweens.Add(tween);
            }
            else
            {
                if (Mathf.Abs(stageBtns[i].transform.localScale.y - 0.6f) > 0.1f)
                {
                    Tween tween = stageBtns[i].transform.DOScale(new Vector3(0.86f, 0.6f, 1), AnimTime);
                    tweens.Add(tween);
                }
            }
        }
    }
    /// <summary>
    /// Steps back and clamps at 1; on page 1 it does nothing visible. LeftDrag mirrors this with
    /// the upper bound 5.
    /// </summary>
    public void RightDrag()
    {
        pageIndex--;
        if (pageIndex >= 1)
        {
            contentTran.DOLocalMoveX(STEP * (3 - pageIndex), AnimTime);
            DGBtnScale();
        }
        else
        {
            pageIndex = 1;
        }
    }

    public void LeftDrag()
    {
        pageIndex++;
        if (pageIndex <= 5)
        {
            contentTran.DOLocalMoveX(STEP * (3 - pageIndex), AnimTime);
            DGBtnScale();
        }
        else
        {
            pageIndex = 5;
        }
    }

    /// <summary>
    /// No clamp here: page must be 1 to 5, because DGBtnScale indexes pageBtns[page - 1] and
    /// stageBtns by it.
    /// </summary>
    private void PageBtnClick(int page)
    {
        pageIndex = page;
        contentTran.DOLocalMoveX(STEP * (3 - pageIndex), AnimTime);
        DGBtnScale();
    }


}
