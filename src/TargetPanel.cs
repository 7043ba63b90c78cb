using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 目标说明界面
/// </summary>
public class TargetPanel : BasePanel
{
    public Button acceptBtn;
    public Text showPassTxt;

    private void Init()
    {
        //数据内容
        StageModel stage = stageData.GetStageConfig(MediaTool.Instance.StageID);
        // The goal text is read from the stage chosen on the stage panel.
        showPassTxt.text = stage.Dec;

        //添加按钮事件
        // Init runs on every OnEnter, so the listener from an earlier opening is dropped first.
        acceptBtn.onClick.RemoveAllListeners();
        acceptBtn.onClick.AddListener(() =>
        {
            uiMng.PopPanel();
        });
    }

    /// <summary>
    /// The game pauses once the open animation ends and resumes in OnExit.
    /// </summary>
    protected override void AnimOver()
    {
        base.AnimOver();
        GameFacade.Instance.PauseGame();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Init();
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
        GameFacade.Instance.ResumeGame();
    }
}
