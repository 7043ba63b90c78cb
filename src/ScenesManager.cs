/*
 * Builds the SceneSystem with eight scene states and ticks it on every OnUpdate. A scene change
 * clears TweenManager's list, resets time to 1 and asks GameFacade to load asynchronously. By
 * default the change goes through the Loading scene and stores the real target in MediaTool. When
 * Unity reports the loaded level, the build index is converted straight into a SceneID and the
 * matching state is entered.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScenesManager : IManager
{
    private SceneSystem sceneSystem;

    public SceneType sceneType;
    public SceneState curScene;

    /// <summary>
    /// Stays -100 until the first OnLevelWasLoaded.
    /// </summary>
    int mBuildIndex = -100;

    public ScenesManager()
    {
        sceneSystem = new SceneSystem(this);
        // Init is listed first, so it becomes current and is entered during construction.
        sceneSystem.AddScenes(new Init(sceneSystem), new Loading(sceneSystem),

            new Main(sceneSystem),new Map001(sceneSystem),new Map002(sceneSystem), new Map003(sceneSystem),
            new Map004(sceneSystem), new Map005(sceneSystem));
    }

    UIManager uiMng
    {
        get
        {
            return GameFacade.Instance.uiMng;
        }
    }

    public override void OnInit()
    {
       
    }

    public override void OnUpdate()
    {
        if(sceneSystem!=null){
            sceneSystem.Update();
        }
    }

    public override void OnRelease()
    {

    }

    /// <summary>
    /// 场景加载完成
    /// </summary>
    /// <param name="level"></param>
    public void OnLevelWasLoaded(int level)
    {
        mBuildIndex = level;
        // Build index n is cast to the members with value n in SceneType and SceneID; an index
        // with no registered SceneID is only logged by PerformScene.
        sceneType = (SceneType)level;

        sceneSystem.PerformScene((SceneID)level);
    }

    public void PerformScene(SceneType sceneType,bool isload=true)
    {
        GameFacade.Instance.tweenMng.ClearTweenList();
        // The list is already empty here, so no tweens are resumed, but Unity time returns to 1.
        GameFacade.Instance.tweenMng.SetTimeScale(1f, true);

        LoadingScene(sceneType, isload);
    }

    public void LoadingScene(SceneType sceneType,bool isload=true)
    {
        if (isload)
        {
            LoadingSceneLoad(sceneType);
        }
        else
        {
            LoadingSceneReal(sceneType);
        }
        
    }

    private void LoadingSceneLoad(SceneType sceneType)
    {
        // Read later by the Loading scene; this.sceneType is immediately overwritten with Loading
        // by LoadingSceneReal.
        MediaTool.Instance.loadingScene = sceneType;
        this.sceneType = sceneType;
        LoadingSceneReal(SceneType.Loading);
    }

    private void LoadingSceneReal(SceneType sceneType)
    {
        // Existing UI is destroyed before the asynchronous load starts.
        uiMng.DestroyUI();
        this.sceneType = sceneType;
        GameFacade.Instance.LoadSceneAsync(sceneType);
    }
}
