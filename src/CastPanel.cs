/*
 * Shows the end-of-battle result screen: win or fail art, score, gold and exp rewards, a star
 * rating, and which follow-up buttons appear. Retry and Next first charge 2 stamina through
 * CheckSnh, then resume the game and load a scene. Next also advances MediaTool.Instance.StageID
 * and picks the map scene from the new stage's config. Entering the panel may trigger an SDK
 * advert unless IsSDKMask is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class CastPanel : BasePanel
{
    public Button againBtn;
    public Button nextBtn;
    public Button mainBtn;
    public Image castImg;
    public GameObject[] stars;
    public Text titleTxt;
    public Text stageTxt;
    public Text scoreTxt;
    public Text goldTxt;
    public Text expTxt;

    Sprite winImg;
    Sprite failImg;
    void Init()
    {
        againBtn.onClick.AddListener(AgainClick);
        nextBtn.onClick.AddListener(NextClick);
        mainBtn.onClick.AddListener(MainClick);

        // Both result sprites are loaded once in Awake and swapped by ShowWIN and ShowFAIL.
        winImg = Resources.Load<Sprite>("Icon/ShowIcon/Win");
        failImg = Resources.Load<Sprite>("Icon/ShowIcon/Fail");
    }

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    public override void EnterAnim()
    {
        base.EnterAnim();
    }

    public override void HideAnim()
    {
        base.HideAnim();
    }
    public override void OnEnter()
    {
        base.OnEnter();
        if (!MediaTool.Instance.IsSDKMask)
        {
            SDKTool.Instance.doAction.SDKAction(SDKActionType.Advert, AwardType.None, "true");
        }
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnResume()
    {
        base.OnResume();
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    public void ShowWIN(int gold, int exp)
    {
        castImg.sprite = winImg;

        scoreTxt.text = Player.Instance.curAttr.curScore + "";
        goldTxt.text = "x" + gold;
        expTxt.text = "x" + exp;
        // In Stage mode, stage numbers 8 and 9 (the part after '-' in IDs like "2-8") get Retry
        // instead of Next. All other modes always get Retry.
        if (battleSystem.gameType == GameType.Stage)
        {
            string[] stageSp = MediaTool.Instance.StageID.Split('-');
            int stageIndex = int.Parse(stageSp[1]);
            if (stageIndex == 8 || stageIndex == 9)
            {
                nextBtn.gameObject.SetActive(false);
                againBtn.gameObject.SetActive(true);
            }
            else
            {
                nextBtn.gameObject.SetActive(true);
                againBtn.gameObject.SetActive(false);
            }

        }
        else
        {
            nextBtn.gameObject.SetActive(false);
            againBtn.gameObject.SetActive(true);
        }

        ShowStar();
    }
    /// <summary>
    /// Rates the stored stage score against the config's LockScore: below 0.5 gives no stars, 0.5
    /// to 0.75 gives one, 0.75 to 0.99 gives two, and anything higher gives three. With LockScore
    /// 200 and 160 stored, the fill is 0.8, giving two stars. Requires at least three entries in
    /// stars.
    /// </summary>
    void ShowStar()
    {
        //关卡配置表分数
        string stageID = MediaTool.Instance.StageID;
        float passScore = stageData.GetStageConfig(stageID).LockScore;
        int curScore = stageData.GetStageFill(stageID);
        float fill = curScore / passScore;
        if (fill < 0.5f)
        {
            for (int i = 0; i < 3; i++)
            {
                stars[i].SetActive(false);
            }
        }
        else if (fill >= 0.5f && fill < 0.75f)
        {
            stars[0].SetActive(true);
            stars[1].SetActive(false);
            stars[2].SetActive(false);
        }
        else if (fill >= 0.75f && fill < 0.99f)
        {
            stars[0].SetActive(true);
            stars[1].SetActive(true);
            stars[2].SetActive(false);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                stars[i].SetActive(true);
            }
        }
    }

    public void ShowFAIL(int gold, int exp)
    {
        castImg.sprite = failImg;

        scoreTxt.text = Player.Instance.curAttr.curScore + "";
        goldTxt.text = "x" + gold;
        expTxt.text = "x" + exp;
        nextBtn.gameObject.SetActive(false);
        againBtn.gameObject.SetActive(true);
        ShowStar();
    }
    void AgainClick()
    {
        if (!CheckSnh())
        {
            return;
        }
        GameFacade.Instance.ResumeGame();
        GameFacade.Instance.LoadingScene(MediaTool.Instance.loadingScene, true);
    }

    /// <summary>
    /// Charges 2 stamina only when at least 2 are available. Otherwise it sets isSNHClick and shows
    /// a message without charging.
    /// </summary>
    bool CheckSnh()
    {
        int curSnh = userData.GetUserSNH();
        if (curSnh < 2)
        {
            MediaTool.Instance.isSNHClick = true;
            MessageTool.ShowMessage("体力不足!", ColorType.Green, 1.5f);
            return false;
        }
        sNHSystem.UseSNHAction(2);
        return true;
    }
    void NextClick()
    {
        if (!CheckSnh())
        {
            return;
        }
        GameFacade.Instance.ResumeGame();
        string[] ss = MediaTool.Instance.StageID.Split('-');
        int mapIndex = int.Parse(ss[0]);
        int stageIndex = int.Parse(ss[1]);
        // Below map 5, the last stage rolls over to the next map's first stage, so "2-STAGECOUNT"
        // becomes "3-1". From map 5 up, the last stage keeps the same ID.
        if (mapIndex < 5)
        {
            if (stageIndex < ParserTool.STAGECOUNT)
            {
                stageIndex += 1;
            }
            else
            {
                mapIndex += 1;
                stageIndex = 1;
            }
        }
        else
        {
            if (stageIndex < ParserTool.STAGECOUNT)
            {
                stageIndex += 1;
            }
        }
        string nextStageID = mapIndex + "-" + stageIndex;
        MediaTool.Instance.StageID = nextStageID;
        StageModel config = stageData.GetStageConfig(MediaTool.Instance.StageID);
        // The scene name is "Map00" plus MapID, so MapID 3 maps to SceneType.Map003. Enum.Parse
        // throws if no such member exists.
        SceneType nextScene = (SceneType)System.Enum.Parse(typeof(SceneType), "Map00" + config.MapID);
        MediaTool.Instance.loadingScene = nextScene;
        GameFacade.Instance.LoadingScene(nextScene, true);
    }
    void MainClick()
    {
        // Going home costs no stamina.
        GameFacade.Instance.ResumeGame();
        GameFacade.Instance.LoadingScene(SceneType.Main, true);
    }
}
