/*
 * Entry to the second map hides layers 8 and 9 from the UICamera, puts the Canvas in screen-space
 * overlay and calls battleSystem.StartBattle; leaving, acting and reasoning do nothing.
 */
using UnityEngine;

/// <summary>
/// 地图2的状态
/// </summary>
public class Map002 : SceneState
{
    public Map002(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Map002;
    }

    public override void DoBeforeEntering()
    {
        Camera mainCamera = GameObject.Find("UICamera").GetComponent<Camera>();
        mainCamera.cullingMask &= ~(1 << 8);           //去除渲染3D层
        mainCamera.cullingMask &= ~(1 << 9);           //去除渲染UI层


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
