/*
 * Base class for UI panels. It gives subclasses read-through shortcuts to the data, system, audio
 * and tween objects held by GameFacade. It drives visibility with a CanvasGroup, where alpha and
 * raycast blocking always switch together. OnEnter shows the panel, moves it to the top of its
 * parent and plays a pop-in scale. OnPause and OnResume hide and reshow it without animating.
 * OnExit hides it and then calls HideAnim, which by default deactivates the GameObject.
 */
using UnityEngine;
using DG.Tweening;
using DebugTool;
using UnityEngine.UI;

public class BasePanel : MonoBehaviour
{
    protected CanvasGroup canvasGroup;

    protected Transform mCanvas;

    public UIManager uiMng;

    /// <summary>
    /// None of these accessors cache anything; each read goes through GameFacade.Instance again.
    /// </summary>
    protected GunData gunData {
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

    protected UserData userData
    {
        get
        {
            return GameFacade.Instance.dataMng.userData;
        }
    }

    public AudioManager audioMng
    {
        get
        {
            return GameFacade.Instance.audioMng;
        }
    }

    public StageData stageData
    {
        get
        {
            return GameFacade.Instance.dataMng.stageData;
        }
    }

    protected DailySystem dailySystem
    {
        get
        {
            return GameFacade.Instance.sysMng.dailySystem;
        }
    }

    protected DailyData dailyData
    {
        get
        {
            return GameFacade.Instance.dataMng.dailyData;
        }
    }

    protected TweenManager tweenMng
    {
        get
        {
            return GameFacade.Instance.tweenMng;
        }
    }

    protected BrushSystem brushSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.brushSystem;
        }
    }

    protected SNHSystem sNHSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.sNHSystem;
        }
    }

    protected BattleSystem battleSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.battleSystem;
        }
    }

    protected SNHData sNHData
    {
        get
        {
            return GameFacade.Instance.dataMng.sNHData;
        }
    }

    protected GuideData guideData
    {
        get
        {
            return GameFacade.Instance.dataMng.guideData;
        }
    }
    protected GuideSystem guideSystem{
        get
        {
            return GameFacade.Instance.sysMng.guideSystem;
        }
    }

    protected virtual void Awake()
    {
        // The parent is treated as the canvas holding all sibling panels; SetChildIndex reorders
        // within it.
        mCanvas = transform.parent; 
        canvasGroup = gameObject.AddComponent<CanvasGroup>();
    }

    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="isAct"></param>
    protected virtual void AlphaValue(bool isAct)
    {
        // Re-created here because AlphaValue can be called on a panel whose Awake has not run yet.
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }

        if (isAct)
        {
            canvasGroup.alpha = 1f;
        }
        else
        {
            canvasGroup.alpha = 0f;
        }

        // Raycasts follow alpha, so a hidden panel never catches clicks meant for panels beneath
        // it.
        BlocksRaycasts(isAct);
    }

    protected virtual void BlocksRaycasts(bool boo)
    {
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        canvasGroup.blocksRaycasts = boo;

    }


    /// <summary>
    /// 进入动画
    /// </summary>
    public virtual void OnEnter()
    {
        AlphaValue(true);

        BlocksRaycasts(true);

        // Activates the panel and puts it above its siblings before the pop-in tween starts.
        SetChildIndex();

        EnterAnim();
    }

    public virtual void OnPause()
    {
        // Only hides; the GameObject stays active, unlike OnExit.
        AlphaValue(false);

        BlocksRaycasts(false);
    }

    public virtual void OnResume()
    {
        AlphaValue(true);

        BlocksRaycasts(true);

        SetChildIndex();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public virtual void OnExit()
    {
        AlphaValue(false);
        BlocksRaycasts(false);

        // Subclasses can override HideAnim to animate out; the base version deactivates
        // immediately.
        HideAnim();

    }

    /// <summary>
    /// 控制弹出效果
    /// </summary>
    public virtual void EnterAnim()
    {
        // Pop-in: scale 0 to 1.1 in 0.1 s, then back to 1 in 0.1 s, so AnimOver fires about 0.2 s
        // after entering.
        transform.localScale = Vector3.zero;

        Tween tween = transform.DOScale(Vector3.one * 1.1f, 0.1f).OnComplete(() =>
        {
            transform.DOScale(Vector3.one, 0.1f).OnComplete(() =>
            {
                AnimOver();
            });
        });
    }

    /// <summary>
    /// 动画结束后做的事情
    /// </summary>
    protected virtual void AnimOver()
    {

    }

    /// <summary>
    /// 控制隐藏效果
    /// </summary>
    public virtual void HideAnim()
    {
        gameObject.SetActive(false);
    }

    void SetChildIndex()
    {
        if (mCanvas == null)
        {
            mCanvas = transform.parent;
        }

        // The last sibling index is drawn on top; e.g. with 4 children the panel moves to index 3.
        int count = mCanvas.childCount;

        transform.SetSiblingIndex(count - 1);

        gameObject.SetActive(true);
    }

    public void PlayAudioEffect(){
        audioMng.PlayEffect(MusicType.Feed01);
    }
}
