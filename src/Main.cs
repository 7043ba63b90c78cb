/*
 * Home scene state. On entry it adds layers 8 and 9 to the UICamera's culling mask, which the map
 * states clear again, switches the Canvas to camera space, and pushes SaberPanel before MainPanel.
 */
using UnityEngine;

/// <summary>
/// 主页场景状态
/// </summary>
public class Main : SceneState
{
    public Main(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Main;
    }

    public override void DoBeforeEntering()
    {
        Camera mainCamera = GameObject.Find("UICamera").GetComponent<Camera>();
        mainCamera.cullingMask |= 1 << 8;
        mainCamera.cullingMask |= 1 << 9;
        GameObject.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        //按顺序加载UI
        uiMng.PushPanel(PanelType.SaberPanel);
        uiMng.PushPanel(PanelType.MainPanel);
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {
    }

    public override void Reason()
    {
    }
}
