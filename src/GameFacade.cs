/*
 * Persistent game root that creates the six managers, initialises them in a fixed order, grants
 * first-run starting items, and then ticks every manager each frame once isInit is set. It also
 * wraps scene loading, forwards the level-loaded message to the scene manager, and pauses or
 * resumes through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameFacade : UnityInstanceBase<GameFacade> {
    private bool isInit;
    public DataManager dataMng;
    public UIManager uiMng;
    public SystemManager sysMng; 
    public AudioManager audioMng;
    public ScenesManager scenesMng;
    public TweenManager tweenMng;
    private AsyncOperation async;
    private int progress;

    protected override void Awake() {
        base.Awake();
        // Keeps this object, and the managers it holds, alive across scene changes.
        DontDestroyOnLoad(gameObject);
        OnInit();
    }
    public void OnInit() {
        //new出manager，自动执行缺省构造方法
        dataMng = new DataManager();
        uiMng = new UIManager();
        audioMng = new AudioManager();
        sysMng = new SystemManager();
        scenesMng = new ScenesManager();
        tweenMng = new TweenManager();
        //调用manager的初始化操作   
        dataMng.OnInit();
        uiMng.OnInit();
        audioMng.OnInit();
        sysMng.OnInit();
        scenesMng.OnInit();
        tweenMng.OnInit();

        // Runs after all managers are initialised because it reaches into dataMng.stageData.
        InitGiveUser();
        isInit = true;
    }

    private void InitGiveUser() {
        string isInitName = "IsInit";
        //第一次进入游戏赠送玩家初始枪械和20SNH
        if (!PlayerPrefs.HasKey(isInitName)) {
            PrefsTool.SetUserGold(0);
            PrefsTool.SetUserGunID(1001);
            PrefsTool.SetDressGunID(1001);
            PrefsTool.SetUserSNH(20);
            // The key is written after the grants, so its presence marks the first run as handled;
            // removing it from PlayerPrefs makes the grant run again.
            PlayerPrefs.SetInt(isInitName, 1);
            dataMng.stageData.SetPassStageCount(0);
        }
    }

    // Update is called once per frame
    public void Update() {
        // Skips ticking until OnInit has finished.
        if (!isInit) {
            return;
        }
        //调用manager的刷新操作
        dataMng.OnUpdate();
        uiMng.OnUpdate();
        audioMng.OnUpdate();
        sysMng.OnUpdate();
        scenesMng.OnUpdate();
        tweenMng.OnUpdate();
    }

    //游戏对象即将被销毁
    private void OnDestroy() {

    }
    //程序即将退出
    void OnApplicationQuit() {
        // Only sysMng receives a release call; the other managers get none here.
        OnRelease();
        StopAllCoroutines();
    }
    //释放资源
    public void OnRelease() {
        if (sysMng != null) {
            //释放系统资源
            sysMng.OnRelease();
        }
    }

    public void LoadingScene(SceneType sceneType, bool isLoad= true) {
        scenesMng.PerformScene(sceneType, isLoad);
    }

    public void OnLevelWasLoaded(int level) {
        scenesMng.OnLevelWasLoaded(level);
    }

    public void StartGame() {
        Time.timeScale = 1f;
    }
    public void PauseGame() {
        Time.timeScale = 0;
    }
    public void ResumeGame() {
        Time.timeScale = 1f;
    }
    public void ExitGame() {
        Time.timeScale = 1f;
    }

    public void LoadSceneAsync(SceneType sceneType) {
        StartCoroutine(loadScene(sceneType));
    }

    IEnumerator loadScene(SceneType sceneType) {
        yield return new WaitForEndOfFrame();
        // The scene path is "Scenes/" followed by the SceneType value's name, because
        // concatenating an enum uses its ToString.
        async = SceneManager.LoadSceneAsync("Scenes/" + sceneType);
        yield return async;
    }
}
