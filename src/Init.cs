using UnityEngine;

/// <summary>
/// First scene state. It persists the Canvas, starts the SDK, then moves to Main.
/// </summary>
public class Init : SceneState
{
    private bool IsInitOK;

    public Init(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Init;
    }

    public override void DoBeforeEntering()
    {
        //得到一个当前场景的Canvas引用
        //标记为不随场景销毁的对象
        //场景销毁的时候传入参数的物体不销毁

        //设置当前设备为震动模式
        Handheld.Vibrate();

        Canvas _canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        //场景切换的时候，UI无法销毁
        GameObject.DontDestroyOnLoad(_canvas.gameObject);

        //初始化广告效果...进行广告初始化，并要求显示开屏广告
        SDKTool.Instance.doAction.SDKAction(SDKActionType.Init,AwardType.None,"true",PanelType.None,0,0);
        //表现结束后跳转到MainState的场景状态
        TimerTool.Instance.Invoke(0, () => { IsInitOK = true; });
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {
    }

    public override void Reason()
    {
        if (IsInitOK)
        {
            fsm.mSceneMng.PerformScene(SceneType.Main, true);
            // Cleared after the switch, as Loading does, so the load is asked for once.
            IsInitOK = false;
        }
    }
}
