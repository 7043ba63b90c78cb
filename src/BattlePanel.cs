/*
 * Drives the in-battle HUD: score and pass-progress bar, ammo count, scope and aim fill, wind
 * indicator, pop-up messages, the countdown and the win/lose banner. Awake reads the current
 * stage's config from stageData via MediaTool.Instance.StageID to set the pass target and wind
 * display. Start then checks one-time guide state. Other code pushes updates in through the public
 * setters; the panel itself reads the score and clip values from Player.Instance. Once
 * SetCountDownTimer arms the timer, FixedUpdate counts down and calls battleSystem.BattleFail when
 * time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using DebugTool;
public class BattlePanel : BasePanel
{
    public Text passTxt;//关卡通过分数
    public Text processTxt;//目前进度
    public Button pauseBtn;//暂停按钮
    public Text scoreTxt;//分数txt
    public Text clipTxt;//子弹数
    public Image scopeImg;//准心图标
    public Image passFill;//标准分数填充
    public Image battleOverImg;//结束标
    public Text countDownTxt;//倒计时
    public Image aimFill;//追踪目标的填充
    public Transform[] showMsg;
    public GameObject windObj;
    public GameObject winImg;
    public GameObject failImg;
    /// <summary>
    /// Pass target from the stage config. SetPassText divides by it to get the progress fill.
    /// </summary>
    float configScore;
    bool isTimer;//是否开启倒计时
    float lockTimer;//关卡限定时间
    float hTimer;//记录倒计时

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    public void Start()
    {
        StartCoroutine(CheckGuide());
    }
    /// <summary>
    /// Waits 0.1 s, then shows the battle guide only when guideData reports "OK" for key "0_0". It
    /// marks that key at once, so the guide opens a single time.
    /// </summary>
    IEnumerator CheckGuide()//检测引导
    {
        yield return new WaitForSeconds(0.1f);
        string isFirst = guideData.GetPanelFirst(PanelType.BattlePanel, "0_0");
        if (isFirst == "OK")
        {
            guideData.SetPanelFirst(PanelType.BattlePanel, "0_0");

            uiMng.PushPanel(PanelType.GuidePanel);
            uiMng.GetPanel<GuidePanel>(PanelType.GuidePanel).SetGuidePageMsg(GuideType.Battle);
        }
    }
    /// <summary>
    /// Must run in Awake, so the pass target and wind labels are set before the first frame. Both
    /// depend on MediaTool.Instance.StageID already being set.
    /// </summary>
    void Init()
    {
        //关卡配置表分数
        StageModel stage = stageData.GetStageConfig(MediaTool.Instance.StageID);
        float passScore = stage.LockScore;
        SetConfigScore(passScore);
        scoreTxt.text = "0";
        pauseBtn.onClick.AddListener(PauseBtnClick);
        battleOverImg.gameObject.SetActive(false);

        float windSpeed = stageData.GetStageConfig(MediaTool.Instance.StageID).WindSpeed;
        // The wind sign picks which arrow stays visible; dir turns the speed positive for the
        // label. With windSpeed -3, dir is -1, WindRight is hidden and the label shows 3.
        int dir = 1;
        if (windSpeed > 0)
        {
            windObj.transform.Find("WindLeft").gameObject.SetActive(false);
            dir = 1;
        }
        else if (windSpeed == 0)
        {
            windObj.SetActive(false);
        }
        else
        {
            dir = -1;
            windObj.transform.Find("WindRight").gameObject.SetActive(false);
        }
        // Both labels are written even though one arrow, or the whole wind object at zero speed,
        // is hidden.
        windObj.transform
            .Find("WindRight/WindSpeedTxt")
            .GetComponent<Text>()
            .text = "风速:" + dir * windSpeed;
        windObj.transform
          .Find("WindLeft/WindSpeedTxt")
          .GetComponent<Text>()
          .text = "风速:" + dir * windSpeed;
    }


    /// <summary>
    /// Matches showMsg entries by GameObject name against the enum name. The matching one is shown
    /// and floats up; every other entry is hidden, so only one message shows at a time.
    /// </summary>
    public void SetShowType(ShowType showType)
    {
        foreach (Transform item in showMsg)
        {
            if (item.name == showType.ToString())
            {
                item.gameObject.SetActive(true);
                // Resets the start position on each call, so a repeated message replays from the
                // same spot. The 1 s tween then hides it when done.
                item.localPosition = new Vector3(160f, -200f, 0f);
                item.DOLocalMoveY(100f, 1f).OnComplete(() =>
                 {
                     item.gameObject.SetActive(false);
                 });
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置通关分数条目标值
    /// </summary>
    public void SetConfigScore(float passScore)
    {
        // Resets the progress display to 0 against the new target. Calling it mid-battle clears
        // visible progress until the next SetPassText.
        configScore = passScore;
        passTxt.text = string.Empty + passScore;
        passFill.fillAmount = 0;
        processTxt.text = "0" + "/" + configScore;
    }

    /// <summary>
    /// 设置通关条目文本
    /// </summary>
    public void SetPassText(int curScore)
    {
        //通过进度文本
        processTxt.text = curScore + "/" + configScore;
        //通过进度fill
        passFill.fillAmount = curScore / configScore;
    }

    public void UpdateAimFill(float fill)
    {
        aimFill.fillAmount = fill;
    }
    /// <summary>
    /// 设置瞄准图片
    /// </summary>
    /// <param name="sprite"></param>
    public void SetScopeSprite(Sprite sprite)
    {
        scopeImg.GetComponent<Image>().sprite = sprite;
    }

    public void SetScopeImg(bool isShow)
    {
        aimFill.transform.parent.gameObject.SetActive(isShow);
        scopeImg.gameObject.SetActive(isShow);
    }
    /// <summary>
    /// 设置总分
    /// </summary>
    public void SetScoreTxt()
    {
        int score = Player.Instance.curAttr.curScore;
        scoreTxt.text = score + "";
        // Mirrors the player's score into both the total and the progress bar. With a score of 150
        // and a target of 300, the bar reads "150/300" and the fill is 0.5.
        SetPassText(score);
    }

    public void SetClipTxt()
    {
        // Shows current ammo against the configured magazine size, for example "4/6".
        clipTxt.text = Player.Instance.curAttr.clip + "/" + Player.Instance.configAttr.clip;
    }

    /// <summary>
    /// 设置倒计时
    /// </summary>
    /// <param name="lockTime"></param>
    public void SetCountDownTimer(float lockTime)
    {
        // -1 is the sentinel for no time limit: the countdown's parent container is hidden and the
        // timer never arms.
        if (lockTime == -1)//如果不限定时间
        {
            countDownTxt.transform.parent.gameObject.SetActive(false);
            return;
        }
        countDownTxt.gameObject.SetActive(true);
        lockTimer = lockTime;
        hTimer = lockTime;
        isTimer = true;
    }

    //倒计时逻辑
    private void FixedUpdate()
    {
        if (!isTimer)
        {
            return;
        }
        // Counts in fixed-step time, so the limit follows physics steps and stops when the time
        // scale is zero.
        hTimer -= Time.fixedDeltaTime;
        if (hTimer <= 0)
        {
            isTimer = false;
            countDownTxt.text = "0";
            // Guards against failing a battle that already ended, for example one that was won
            // just before time ran out.
            if (!battleSystem.IsBattleOver)
            {
                MessageTool.ShowMessage("时间到了!", ColorType.Red);
                Debuger.LogError("倒计时结束了,游戏失败");
                battleSystem.BattleFail();
            }
            else
            {
                Debuger.LogError("游戏已经结束过了,不需要操作");
                return;
            }
        }
        // The cast truncates toward zero, so 12.7 s shows "12". A slightly negative leftover still
        // shows "0".
        countDownTxt.text = (int)hTimer + string.Empty;
    }
    /// <summary>
    /// 设置战斗结束图标
    /// </summary>
    /// <param name="isWin"></param>
    /// <returns></returns>
    public float SetBattleOverImg(bool isWin)
    {
        // The slide duration is returned, so the caller can wait for the banner to arrive before
        // acting.
        float dt = 1f;
        if (isWin)
        {
            winImg.SetActive(true);
            failImg.SetActive(false);
        }
        else
        {
            winImg.SetActive(false);
            failImg.SetActive(true);
        }
        tweenMng.SetTimeScale(0, false);
        // Starts the banner off-screen above (y 1000) and slides it to y -100 over dt seconds.
        battleOverImg.transform.localPosition = new Vector3(0, 1000f, 0);
        battleOverImg.gameObject.SetActive(true);
        battleOverImg.transform.DOLocalMoveY(-100, dt);
        return dt;
    }
    public override void OnEnter()
    {
        base.OnEnter();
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
    public override void EnterAnim()
    {

    }

    void PauseBtnClick()
    {
        // Pauses the game before pushing the pause panel on top of this one.
        GameFacade.Instance.PauseGame();
        uiMng.PushPanel(PanelType.PausePanel);
    }
}
