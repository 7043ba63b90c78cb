/*
 * Scene state shown between scenes. On entry it clears the tweens and pooled objects, opens the
 * loading panel and reads the target scene from MediaTool. Act fills the bar over a fixed time,
 * and once that time has passed, Reason switches to the target scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载场景的状态
/// </summary>
public class Loading : SceneState
{
    public SceneType loadingScene;
    private Image fill;

    private const float loadingTIME = 3.2f;

    //第一部分功能：读条时间显示
    private float htimer = 0;//读条计时
    private bool isCanLoad = false;

    public Loading(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Loading;
    }

    public override void DoBeforeEntering()
    {
        
        //清空之前的所有UITween
        GameFacade.Instance.tweenMng.ClearTweenList();
        ObjPool.Instance.Clear();

        fill = uiMng.PushPanel(PanelType.LoadingPanel).transform.Find("FillImg/Fill").GetComponent<Image>();
        fill.fillAmount = 0;

        loadingScene = MediaTool.Instance.loadingScene;  //获取加载场景
        // The timer and flag are reset on every entry, so each load starts with an empty bar and
        // waits the full 3.2 seconds.
        htimer = 0;
        isCanLoad = false;
        //界面的背景音乐
        GameFacade.Instance.audioMng.SetBGM(false);
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {
        //优化加载，如果游戏对象为空直接返回
        if (fill == null)
        {
            return;
        }
        //读条
        htimer += Time.deltaTime;
        // The bar fills linearly with time: after 1.6 of the 3.2 seconds it is half full.
        fill.fillAmount = htimer / loadingTIME;
        if (htimer >= loadingTIME)
        {
            isCanLoad = true;
        }
    }

    public override void Reason()
    {
        if (isCanLoad)
        {
            GameFacade.Instance.audioMng.SetBGM(true);
            fill.fillAmount = 1;
            fsm.mSceneMng.PerformScene(loadingScene, false);
            isCanLoad = false;
        }
    }
}
