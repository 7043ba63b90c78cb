/*
 * SceneState defines four hooks for a scene: enter, leave, per-frame action and per-frame
 * transition check. SceneSystem keeps one SceneState per SceneID. The first scene added becomes
 * current and is entered at once. Update calls Act and then Reason on the current scene every
 * tick. PerformScene leaves the current scene and enters the one stored for the requested id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DebugTool;
using Object = UnityEngine.Object;

/// <summary>
/// 抽象场景
/// </summary>
public abstract class SceneState
{
    /// <summary>
    /// Set by subclasses; ID exposes it, and AddScene uses it as the dictionary key.
    /// </summary>
    protected SceneID sceneID;

    protected SceneSystem fsm;

    /// <summary>
    /// 在场景之前做的事情
    /// </summary>
    public abstract void DoBeforeEntering();

    /// <summary>
    /// 在场景之后做的事情
    /// </summary>
    public abstract void DoAfterLeaving();
    /// <summary>
    /// 以此场景做的，动作
    /// </summary>
    public abstract void Act();
    /// <summary>
    /// 以场景做的事情，条件转换
    /// </summary>
    public abstract void Reason();

    public SceneState(SceneSystem fsm)
    {
        this.fsm = fsm;
    }

    public SceneID ID
    {
        get { return sceneID; }
    }

    protected UIManager uiMng
    {
        get
        {
            return GameFacade.Instance.uiMng;
        }
    }

    protected BattleSystem battleSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.battleSystem;
        }
    }

}

public class SceneSystem
{
    private SceneState curScene;//当前场景

    private SceneID curSceneID;//当前场景id

    public ScenesManager mSceneMng;
 

    private Dictionary<SceneID, SceneState> scenes = new Dictionary<SceneID, SceneState>();

    public SceneSystem(ScenesManager Mng)
    {
        mSceneMng = Mng;
    }

    public void Update()
    {
        // Logs every frame until a scene has been added.
        if (curScene == null)
        {
            Debuger.LogError("我是空的");
            return;
        }
        curScene.Act();
        curScene.Reason();
    }
    public void AddScenes(params SceneState[] states)
    {
        foreach (var state in states)
        {
            AddScene(state);
        }
    }


    /// <summary>
    /// 向场景管理器中，添加状态
    /// </summary>
    /// <param name="s"></param>
    public void AddScene(SceneState s)
    {
        if (s == null)
        {
            UnityEngine.Debug.LogError("SceneState不能为空");
            return;
        }

        // Duplicate ids are rejected before any entering happens.
        if (scenes.ContainsKey(s.ID))
        {
            UnityEngine.Debug.LogError("状态" + s + "已经存在了，无法重复添加");
            return;
        }

        // Only the first scene added is entered here; later ones wait for PerformScene.
        if (curScene == null)
        {
            curScene = s;

            //初始化的位置
            curScene.DoBeforeEntering();
        }

        scenes.Add(s.ID, s);
    }

    public void DeleteScene(SceneID id)
    {
        if (id == SceneID.None)
        {
            UnityEngine.Debug.LogError("无法删除空状态");
            return;
        }
        if (!scenes.ContainsKey(id))
        {
            UnityEngine.Debug.LogError("无法删除不存在的状态");
            return;
        }
        // Does not touch curScene, so removing the current scene leaves it running.
        scenes.Remove(id);
    }

    /// <summary>
    /// 进行状态转换
    /// </summary>
    /// <param name="sceneID"></param>
    public void PerformScene(SceneID sceneID)
    {
        if (sceneID == SceneID.None)
        {
            UnityEngine.Debug.LogError("无法执行转换条件");
            return;
        }
        //判断状态中是否有该条件的有效转换。
        if (!scenes.ContainsKey(sceneID))
        {
            UnityEngine.Debug.LogError("在状态里面不存在状态" + sceneID + ",无法进行状态转换");
            return;
        }


        //有效
        SceneState state = scenes[sceneID];

        // Requesting the current id leaves and re-enters the same object.
        curScene.DoAfterLeaving();
        curScene = state;
        curSceneID = sceneID;
        curScene.DoBeforeEntering();
    }

}
