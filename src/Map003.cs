/*
 * Entry to the third map clears only layer 8 from the UICamera's culling mask and leaves layer 9
 * as it was, then switches the Canvas to overlay and starts the battle.
 */
using UnityEngine;

/// <summary>
/// 地图3的状态
/// </summary>
public class Map003 : SceneState
{
    public Map003(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Map003;
    }

    public override void DoBeforeEntering()
    {
        Camera mainCamera = GameObject.Find("UICamera").GetComponent<Camera>();    //获取当前场景UI摄像机
        mainCamera.cullingMask &= ~(1 << 8);           //去除渲染3D层

        //根据配置文件修改其类型
        GameObject.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        battleSystem.StartBattle();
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
