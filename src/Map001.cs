/*
 * Scene state for the first map. On entry it clears layers 8 and 9 from the UICamera's culling
 * mask, which Main sets again, switches the Canvas to overlay mode and starts the battle; its
 * other hooks are empty.
 */
using UnityEngine;

/// <summary>
/// 地图1的状态
/// </summary>
public class Map001 : SceneState
{
    public Map001(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Map001;
    }

    public override void DoBeforeEntering()
    {
        Camera mainCamera = GameObject.Find("UICamera").GetComponent<Camera>();    //获取当前场景UI摄像机
        mainCamera.cullingMask &= ~(1 << 8);           //去除渲染3D层
        mainCamera.cullingMask &= ~(1 << 9);           //去除渲染UI层


        //根据配置文件修改其类型
        GameObject.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;  //Canvas 类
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
