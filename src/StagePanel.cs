/*
 * Stage selection panel. Init runs once from Awake and turns the saved pass count into a map index
 * and a stage index. It unlocks the reached maps, gives each stage button its icon, click handler
 * and zero to three stars, and 0.1 seconds later selects the next unfinished stage and may open a
 * guide. Selecting a stage stores its ID in MediaTool and fills in the name, description and
 * reward texts. Playing needs 2 SNH; after the cost animation the SNH is deducted and the stage's
 * map scene is loaded through Loading.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using UnityEngine.Events;

/// <summary>
/// 场景面板
/// </summary>
public class StagePanel : BasePanel
{
    /// <summary>
    /// Moved between 1 and 5 by RightBtnClick and LeftBtnClick; the delayed step in Init advances
    /// it to the reached map index.
    /// </summary>
    private int bigStageIndex = 1;   //大关卡的下标计数

    #region UI控件
    public Button exitBtn;
    public Button playBtn;
    public Button rightBtn;
    public Button leftBtn;
    public Transform allMap;
    private const int BIGSTAGE = 1;   //大关卡个数
    private const int SMALLSTAGE = 9; //小关卡个数

    public Text stageName;
    public Text stageDec;
    public Text awardExpTxt;
    public Text awardGoldTxt;
    public Image stageIcon;

    public Text snhTxt;
    public Text timeTxt;
    public Text goldTxt;

    private Sprite stageOK;
    private Sprite stageLock;
    private Sprite stageOver;
    private Sprite stageBoss;
    public GameObject handObj;//引导手

    #endregion

    private const int STAGECOUNT = 9;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public Button snhBtn;
    public Button goldBtn;


    private void SDKMask()
    {
        // With the SDK mask on, the SNH and gold buttons stop reacting, and the SNH button's image
        // and add button are hidden.
        if (MediaTool.Instance.IsSDKMask)
        {
            snhBtn.enabled = false;
            goldBtn.enabled = false;
            snhBtn.transform.Find("Image").gameObject.SetActive(false);
            snhBtn.transform.Find("AddBtn").gameObject.SetActive(false);
        }
    }

    private void Init()
    {
        SDKMask();

        stageOK = Resources.Load<Sprite>("Icon/BtnIcon/StageOK");
        stageLock = Resources.Load<Sprite>("Icon/BtnIcon/StageLock");
        stageOver = Resources.Load<Sprite>("Icon/BtnIcon/StageOver");
        stageBoss = Resources.Load<Sprite>("Icon/BtnIcon/StageBoss");

        #region 左侧按钮添加事件
        exitBtn.onClick.AddListener(() =>
        {
            uiMng.PopPanel();
        });

        playBtn.onClick.AddListener(PlayBtnClick);

        snhBtn.onClick.AddListener(SnhBtnClick);
        goldBtn.onClick.AddListener(GoldBtnClick);

        #endregion

        #region rank星级显示
        ///获得星星资源
        Sprite spriteGray = Resources.Load<Sprite>("Icon/ShowIcon/Gray");  //灰色星星
        Sprite spriteYellow = Resources.Load<Sprite>("Icon/ShowIcon/Yellow");//黄色星星

        //已经存了的分数
        int score = stageData.GetPassStageCount();
        // Element 0 is used as the highest reached map and element 1 as the stage index within
        // that map.
        int[] stageArray = ParserTool.ParserStageID(score);

        int parserBig = stageArray[0];
        int parserSmall = stageArray[1];


        // Only maps 1 to parserBig are shown and wired here; later maps are left untouched.
        for (int i = 1; i <= parserBig; i++)//地图的显示
        {
            Transform allMap = transform.Find("AllMap/ScrollViewMap00" + i + "/Viewport");
            allMap.gameObject.SetActive(true);
            allMap.parent.Find("LockImg").gameObject.SetActive(false);

            for (int j = 1; j <= SMALLSTAGE; j++)
            {
                // stageID and stageTran are declared inside the loop, so each click lambda
                // captures its own button and ID rather than the last ones.
                string stageID = i + "-" + j;
                Transform stageTran = transform.Find("AllMap/ScrollViewMap00" + i + "/Viewport/Content/Stage0" + j);
                stageTran.GetComponent<Button>().onClick.AddListener(() => {
                    StageBtnClick(stageTran, stageID);
                });

               
                //图片显示
                if (i == parserBig)//是前面已经通过的地图
                {
                    // Within the reached map, with parserSmall 4, stages 1–4 show as passed, stage
                    // 5 as current, and stages 6–9 as locked with their buttons disabled.
                    if (j <= parserSmall)//是前面通过的小关卡
                    {
                        stageTran.Find("Icon").GetComponent<Image>().sprite = stageOver;
                        stageTran.GetComponent<Button>().enabled = true;
                    }
                    else if (j == parserSmall + 1)//这一关是正在进行的关卡
                    {
                        stageTran.Find("Icon").GetComponent<Image>().sprite = stageOK;
                        stageTran.GetComponent<Button>().enabled = true;
                    }
                    else//这些关卡是未开放的关卡
                    {
                        stageTran.Find("Icon").GetComponent<Image>().sprite = stageLock;
                        stageTran.GetComponent<Button>().enabled = false;
                    }
                }
                else//其他地图的关卡显示
                {
                    stageTran.Find("Icon").GetComponent<Image>().sprite = stageOver;
                    stageTran.GetComponent<Button>().enabled = true;
                }

                //三星制
                //总分数
                float zScore = stageData.GetStageConfig(stageID).LockScore;
                //已经分数
                int yzScore = stageData.GetStageFill(stageID);
                // yzScore is divided by a float, so this is real division: a LockScore of 200 with
                // 120 saved gives 0.6, one star, and 160 saved gives 0.8, two stars.
                float fill = yzScore / zScore;
                // A LockScore of 0 gives infinity or NaN, which fails every test and reaches the
                // three-star branch; any value above 0.99, such as 0.995, also shows three stars.
                if (fill < 0.5f)
                {

                    continue;
                }
                else if (fill >= 0.5f && fill < 0.75f)
                {
                    stageTran.Find("Star/Star01").GetComponent<Image>().sprite = spriteYellow;
                }
                else if (fill >= 0.75f && fill <= 0.99f)
                {
                    stageTran.Find("Star/Star01").GetComponent<Image>().sprite = spriteYellow;
                    stageTran.Find("Star/Star02").GetComponent<Image>().sprite = spriteYellow;
                }
                else//100%是三颗星
                {
                    stageTran.Find("Star/Star01").GetComponent<Image>().sprite = spriteYellow;
                    stageTran.Find("Star/Star02").GetComponent<Image>().sprite = spriteYellow;
                    stageTran.Find("Star/Star03").GetComponent<Image>().sprite = spriteYellow;
                }

            }
        }
        // After 0.1 seconds bigStageIndex is stepped from 1 up to parserBig, then the stage after
        // the last passed one is selected.
        TimerTool.Instance.Invoke(0.1f, () => {
            for (int i = 1; i < parserBig; i++)
            { RightBtnClick(); }
            //当所有关卡未完成时，跳转到最新关卡
            if (parserSmall != SMALLSTAGE * 5)
            {
                int _parserSmall = parserSmall + 1;
                // On map 5 the next index is clamped to the last stage: parserSmall 9 gives 10,
                // which is reset to 9, selecting 5-9.
                if (parserBig == 5&&_parserSmall>SMALLSTAGE)
                {
                    _parserSmall = SMALLSTAGE;
                }
                string stageID = parserBig + "-" + _parserSmall;
                string id = parserBig + "_" + _parserSmall;
                Transform stageTran = transform.Find("AllMap/ScrollViewMap00" + parserBig + "/Viewport/Content/Stage0" + _parserSmall);
                StageBtnClick(stageTran, stageID);

                // A guide is checked only when the selected stage is the first or the ninth of its
                // map, with guide key 1_9 for stage 1-9.
                if (_parserSmall == 1 || _parserSmall == SMALLSTAGE)
                {
                    StartCoroutine(CheckGuide(id));
                }
            }
        });
        #endregion
        

    }

    protected override void AlphaValue(bool isAct)
    {
       
    }
    public override void EnterAnim()
    {
        base.EnterAnim();
    }
    IEnumerator CheckGuide(string id)
    {
        yield return new WaitForSeconds(0.1F);
        string isFirst = guideData.GetPanelFirst(PanelType.StagePanel, id);
        if (isFirst == "OK")
        {
            guideData.SetPanelFirst(PanelType.StagePanel, id);
            uiMng.PushPanel(PanelType.GuidePanel);
            // Enum.Parse needs a GuideType member named Stage plus the ID, such as Stage1_9, and
            // throws ArgumentException when no such member exists.
            GuideType guideType = (GuideType)System.Enum.Parse(typeof(GuideType), "Stage" + id);
            uiMng.GetPanel<GuidePanel>(PanelType.GuidePanel).SetGuidePageMsg(guideType);
        }
    }

    //显示关卡信息
    private void ShowStageMsg()
    {
        //获取关卡信息
        StageModel stage = stageData.GetStageConfig(MediaTool.Instance.StageID);
        if (stage == null) { return; }
        //显示关卡信息
        stageName.text = stage.Name;
        stageDec.text = stage.Dec;
        stageIcon.sprite = Resources.Load<Sprite>("Icon/StageIcon/" + stage.Icon);
        //显示关卡奖励
        //判断关卡是否达标
        float lockScore = stage.LockScore;
        int fillValue = stageData.GetStageFill(MediaTool.Instance.StageID);

        float fill = fillValue / lockScore;

        // With Gold 100 and GoldAlpha 0.5, a stage already at full score shows x50; otherwise it
        // shows x150, the base plus the scaled part truncated to an int.
        if (fill >= 1)
        {
            awardGoldTxt.text = "x" + (int)(stage.Gold * stage.GoldAlpha);
            awardExpTxt.text = "x" + (int)(stage.Exp * stage.ExpAlpha);
        }
        else
        {
            awardGoldTxt.text = "x" + (stage.Gold + (int)(stage.Gold * stage.GoldAlpha));
            awardExpTxt.text = "x" + (stage.Exp + (int)(stage.Exp * stage.ExpAlpha));
        }
    }

    private void Refresh()
    {
        goldTxt.text = userData.GetUserGold().ToString();
        int trSnh = userData.GetUserSNH();
        string current = trSnh.ToString() + "/" + SNHSystem.snhMax;
        snhTxt.text = current;

        // The cast makes the division real, so 5 out of a maximum of 10 gives a fill of 0.5.
        float rstFill = (float)trSnh / SNHSystem.snhMax;
        snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount = rstFill;

        for (int i = 1; i <= 5; i++)
        {
            // Only the map view whose number equals MediaTool.Instance.ID stays active; an ID
            // outside 1 to 5 hides all five.
            Transform maxMap = transform.Find("AllMap/ScrollViewMap00" + i);
            if (MediaTool.Instance.ID == i)
            {
                maxMap.gameObject.SetActive(true);
            }
            else
            {
                maxMap.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 显示倒计时
    /// </summary>
    /// <param name="isActive"></param>
    /// <param name="snhText"></param>
    public void UpdateSNHTime(bool isActive,string snhText)
    {
        if (timeTxt.gameObject.activeSelf!=isActive)
        {
            timeTxt.gameObject.SetActive(isActive);
        }
        timeTxt.text = snhText;
    }
    /// <summary>
    /// 刷新图片量和量填充
    /// </summary>
    /// <param name="text"></param>
    /// <param name="fill"></param>
    public void RefreshSNH(string text,float fill)
    {
        snhTxt.text = text;
        snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount = fill;
    }

    public void StageBtnClick(Transform stageTran ,string stageID)
    {
        // StageID is stored first because ShowStageMsg reads it back from MediaTool.
        MediaTool.Instance.StageID = stageID;
        DebugTool.Debuger.Log("选择了关卡" + stageID);
        // The single UIEffect instance is moved under the clicked stage and placed 12 units above
        // its origin with no rotation.
        UIEffect.Instance.transform.SetParent(stageTran);
        UIEffect.Instance.transform.localPosition = new Vector3(0, 12, 0);
        UIEffect.Instance.transform.localRotation = Quaternion.Euler(Vector3.zero);

        ShowStageMsg();
    }

    /// <summary>
    /// SNH商店点击
    /// </summary>
    private void SnhBtnClick()
    {
        // Both shop buttons open AddPanel and differ only in the isSNHClick value written before
        // the push.
        MediaTool.Instance.isSNHClick = true;
        uiMng.PushPanel(PanelType.AddPanel);
    }
    private void GoldBtnClick()
    {
        MediaTool.Instance.isSNHClick = false;
        uiMng.PushPanel(PanelType.AddPanel);
    }

    private float SNHAnim()
    {
        Transform sNHIcon = playBtn.transform.Find("DGIcon");

        // The icon starts 1180 units above the play button and eases with overshoot to (108, 0) in
        // 0.6 seconds, then hides; the duration is returned so the caller can wait for it.
        Vector3 oVec = new Vector3(0, 1180, 0);
        Vector3 eVec = new Vector3(108, 0, 0);
        float t = 0.6f;
        sNHIcon.localPosition = oVec;
        sNHIcon.gameObject.SetActive(true);
        Tween tween = sNHIcon.DOLocalMove(eVec, t).OnComplete(() =>
        {
            sNHIcon.gameObject.SetActive(false);
        });
        tween.SetEase(Ease.InOutBack);
        return t;
    }

    /// <summary>
    /// 点击播放按钮 消耗体力
    /// </summary>
    private void PlayBtnClick()
    {
        int userSNH = userData.GetUserSNH();
        // Each play costs 2 SNH. Below that, AddPanel opens unless the SDK mask is on, and the
        // message shows either way.
        if (userSNH<2)
        {
            MediaTool.Instance.isSNHClick = true;
            //当sdk可用时屏蔽体力购买
            if (!MediaTool.Instance.IsSDKMask)
            {
                uiMng.PushPanel(PanelType.AddPanel);
            }
            MessageTool.ShowMessage("体力不足", ColorType.White, 0.2f, 1f);
            return;
        }
        // One tap starts the stage; the scene load that follows destroys this panel.
        playBtn.enabled = false;
        //显示体力扣除动效
        float t=SNHAnim();
        //动效显示完毕后扣除砖石
        string[] snhValue = snhTxt.text.Split('/');
        // The displayed cur/max text written by Refresh or RefreshSNH is parsed back here, so it
        // must keep that format or int.Parse throws.
        int cValue = int.Parse(snhValue[0]);
        int tValue = int.Parse(snhValue[1]);

        // Only the label drops by 2 now; the stored value is reduced by UseSNHAction after the
        // animation.
        snhTxt.text = (cValue - 2) + "/" + tValue;

        TimerTool.Instance.Invoke(t, () => {
            sNHSystem.UseSNHAction(2);
            //根据关卡ID切换界面和加载对应场景
            StageModel stage = stageData.GetStageConfig(MediaTool.Instance.StageID);
            // MapID selects the scene by name, so MapID 3 parses to Map003; the result is stored
            // in MediaTool.loadingScene, which Loading reads on entry.
            SceneType sceneType = (SceneType)System.Enum.Parse(typeof(SceneType), "Map00" + stage.MapID);
            MediaTool.Instance.loadingScene = sceneType;
            GameFacade.Instance.LoadingScene(sceneType, true);
        });
    }

    private void RightBtnClick()
    {
        if (bigStageIndex < 5)
        {
            bigStageIndex++;
        }
    }
    private void LeftBtnClick()
    {
        if (bigStageIndex > 1)
        {
            bigStageIndex--;
        }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Refresh();
        ShowHand(true);
    }

    public override void OnPause()
    {
        base.OnPause();
        ShowHand(false);
    }

    public override void OnResume()
    {
        base.OnResume();
        ShowHand(true);
    }

    public override void OnExit()
    {
        base.OnExit();
        ShowHand(false);
    }

    private void ShowHand(bool boo)
    {
        // The hand hides on any false call. It shows on a true call only while StageHandIndex is
        // above 0, and every true call lowers the counter. Starting at 2: OnEnter shows it (1),
        // OnPause hides it, OnResume shows it (0), and later resumes leave it hidden (-1).
        if (!boo)
        {
            handObj.SetActive(boo);
        }

        if (MediaTool.Instance.StageHandIndex > 0)
        {
            handObj.SetActive(boo);
        }
        if (boo)
        {
            MediaTool.Instance.StageHandIndex--;
        }
    }


}
