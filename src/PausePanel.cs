/*
 * Pause menu: resume restarts the game and pops the panel, exit resumes and loads the Main scene,
 * and two buttons toggle sound effects and music with ok/no icons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class PausePanel : BasePanel
{
    public Button effectBtn;
    public Button bgmBtn;
    public Button resumeBtn;
    public Button exitBtn;

    private Sprite okSprite;
    private Sprite noSprite;

    #region Audio 音乐
    /// <summary>
    /// Each flag is the value passed to the audio manager on the next click. A click swaps the
    /// icon, passes the flag, then flips it, so the first click shows AudioNO and passes false, and
    /// the second shows AudioOK and passes true.
    /// </summary>
    private bool effect = false;
    private bool bgm = false;
    #endregion

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    private void Init()
    {
        effectBtn.onClick.AddListener(EffectClick);
        bgmBtn.onClick.AddListener(BgmClick);
        resumeBtn.onClick.AddListener(ResumeClick);
        exitBtn.onClick.AddListener(ExitClick);

        okSprite = Resources.Load<Sprite>("Icon/BtnIcon/AudioOK");
        noSprite = Resources.Load<Sprite>("Icon/BtnIcon/AudioNO");

    }

    private void EffectClick()
    {

        if (effect)
        {
            effectBtn.GetComponent<Image>().sprite = okSprite;
        }
        else
        {
            effectBtn.GetComponent<Image>().sprite = noSprite;
        }
        audioMng.SetSound(effect);
        effect = !effect;
    }

    private void BgmClick()
    {
        if (bgm)
        {
            bgmBtn.GetComponent<Image>().sprite = okSprite;
        }
        else
        {
            bgmBtn.GetComponent<Image>().sprite = noSprite;
        }
        audioMng.SetBGM(bgm);
        bgm = !bgm;
    }

    private void ResumeClick()
    {
        GameFacade.Instance.ResumeGame();
        uiMng.PopPanel();
    }

    public override void EnterAnim()
    {

    }

    private void ExitClick()
    {
        // Resumes first, so the game is no longer paused when the Main scene load starts.
        GameFacade.Instance.ResumeGame();
        GameFacade.Instance.LoadingScene(SceneType.Main);
    }
}
