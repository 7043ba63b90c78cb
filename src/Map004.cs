/*
 * The fourth map's entry removes just layer 8 from the UICamera mask, leaving layer 9 untouched,
 * sets the Canvas to overlay and begins the battle.
 */
using UnityEngine;

/// <summary>
/// 地图4的状态
/// </summary>
public class Map004 : SceneState
{
    public Map004(SceneSystem sceneSystem) : base(sceneSystem) {
        sceneID = SceneID.Map004;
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
