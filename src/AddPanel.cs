/*
 * Shows a reward offer whose icon and amount depend on MediaTool.Instance.isSNHClick: the SNH
 * sprite with x4, or the Gold sprite with x50. Refresh runs on enter and on resume and sets
 * awardType. The watch button sends an Advert SDK action for that awardType and then pops the
 * panel. The exit button only pops it. Awake loads both sprites from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加成界面
/// </summary>
public class AddPanel : BasePanel
{
    public Image icon;

    public Text txt;

    public Button watchBtn;

    public Button exitBtn;

    private Sprite snhSprite;

    private Sprite goldSprite;

    /// <summary>
    /// Set by Refresh and read by WatchBtnClick, so the advert reward always matches the icon last
    /// shown.
    /// </summary>
    private AwardType awardType;

    /// <summary>
    /// Used only in the text label; the SDK call gets awardType, not these amounts.
    /// </summary>
    private int snhNum = 4;
    private int goldNum = 50;

    protected override void Awake()
    {
        base.Awake();

        exitBtn.onClick.AddListener(ExitBtnClick);

        watchBtn.onClick.AddListener(WatchBtnClick);

        snhSprite = Resources.Load<Sprite>("Icon/ShowIcon/SNH");

        goldSprite = Resources.Load<Sprite>("Icon/ShowIcon/Gold");
    }

    private void Refresh()
    {
        bool isClick = MediaTool.Instance.isSNHClick;
        if (isClick)
        {
            awardType = AwardType.SNH;
            icon.sprite = snhSprite;
            txt.text = "x" + snhNum;
        }
        else
        {
            awardType = AwardType.Gold;
            icon.sprite = goldSprite;
            txt.text = "x" + goldNum;
        }
    }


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

    private void WatchBtnClick()
    {
        SDKTool.Instance.doAction.SDKAction(SDKActionType.Advert, awardType,
            "true", PanelType.None);
        uiMng.PopPanel();
    }

    private void ExitBtnClick()
    {
        uiMng.PopPanel();
    }
}
