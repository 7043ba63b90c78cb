/*
 * Runs one battle round from start to result screen. StartBattle resets the round's state, reads
 * the current stage's config, pushes the battle and target panels, picks Daily, Brush or Stage
 * play from the stage ID, spawns the player and enemies, and sets the target score and countdown.
 * CheckScore and BattleOver compare the player's score with curLockScore and route to BattleWin or
 * BattleFail. Both of those are guarded by isBattleOver, so only the first ending of a round takes
 * effect, and both show the cast panel after a delay. On a win, AwardBattleWin and then
 * AwardEveryState add gold and exp into curAllGold and curAllExp before ShowCastPanel displays
 * those totals and sends the score to the ranking system.
 */
using DG.Tweening;
using System;
using UnityEngine;
using DebugTool;

public class BattleSystem:ISystem
{
    //防止多余的调用
    private bool isBattleOver=false;

    public GameType gameType;
    /// <summary>
    /// Seconds added on top of the duration that SetBattleOverImg returns, before the cast panel
    /// appears.
    /// </summary>
    private const float waitTimer = 1.2f;

    /// <summary>
    /// Target score for the round, copied from the stage's LockScore by StartLockTime. A score
    /// equal to it counts as a win.
    /// </summary>
    private float curLockScore = 0;
    /// <summary>
    /// Round totals, reset in StartBattle and raised by both award methods. ShowCastPanel displays
    /// them; BattleFail adds nothing to them.
    /// </summary>
    private int curAllGold = 0;
    private int curAllExp = 0;
    /// <summary>
    /// Overwritten from the stage config on every win by AwardEveryState.
    /// </summary>
    private float goldAlpha = 1f;
    private float expAlpha = 1f;

    /// <summary>
    /// Number of hostage prefabs. Random.Range's int upper bound is exclusive, so the rescue pick
    /// is 1 or 2.
    /// </summary>
    private const int HostageCount = 2;
    /// <summary>
    /// Next enemy GlobalID. It starts at 1 each round and increases by one per spawned enemy.
    /// </summary>
    private int globalIndex = 1;
    //角色数量
    public int RoleCount = 1;
    public override void OnInit()
    {
       base.OnInit();
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
    }
    public override void OnRelease()
    {
        base.OnRelease();
    }
    public bool IsBattleOver { get { return isBattleOver; } set { isBattleOver = value; } }

    /// <summary>
    /// Ends the round only when the target is met and the clip is empty. Example: target 30, score
    /// 32, clip 0 gives a win. With score 25, or with bullets left, only the score text is
    /// refreshed.
    /// </summary>
    public void CheckScore()
    {
        //刷新分数
        battlePanel.SetScoreTxt();
        if (Player.Instance.curAttr.curScore >= curLockScore && Player.Instance.curAttr.clip <= 0)
        {
            Debuger.LogError("子弹都打光了！");
            BattleWin();
        }
    }

    /// <summary>
    /// Converts a ring count such as 8 into the points configured for that ring in the target data.
    /// Bullet uses it on each hit.
    /// </summary>
    public int ParseLoopScore(int loopCount)
    {
        return targetData.GetTargetConfig(loopCount).Score;
    }
    
    /// <summary>
    /// Unlike CheckScore, this ignores the ammo count, so it always ends the round one way or the
    /// other.
    /// </summary>
    public void BattleOver()
    {
             if (Player.Instance.curAttr.curScore >= curLockScore )
        {
            BattleWin();
        }
        else
        {
            BattleFail();
        }
    }

   

    /// <summary>
    /// A second call after the round has ended returns at the guard, which is what lets Bullet call
    /// CheckScore and BattleOver back to back.
    /// </summary>
    public void BattleWin()
    {
        if (isBattleOver)
        {
            return;
        }
        GameFacade.Instance.audioMng.PlayEffect(MusicType.Win);

        Debuger.LogError("游戏胜利-->");
        // Example: if the over image returns 0.8s, the cast panel opens after 2.0s.
        float timer = uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).SetBattleOverImg(true) + waitTimer;
        // Rewards run before the panel is built, so the panel shows totals that include both
        // awards.
        TimerTool.Instance.Invoke(timer, () =>
        {
            //进行奖励计算
            AwardBattleWin();
            //进行其他奖励计算
            AwardEveryState();
            //界面转换
            ShowCastPanel(true);
        });
        isBattleOver = true;
    }

    /// <summary>
    /// Pays the first-clear reward and advances the unlocked-stage counter. The stage ID is read as
    /// "map-stage".
    /// </summary>
    private void AwardBattleWin()
    {
        //首先进行关卡通过量更新
        string MapOfStageID = MediaTool.Instance.StageID;
        string[] parts = MapOfStageID.Split('-');
        // int.Parse throws if the ID lacks a '-' or a part is not a number.
        int mapID = int.Parse(parts[0]) ;
        int StageID = int.Parse(parts[1]) ;
        int curStageScore = mPlayer.curAttr.curScore;//玩家当前关卡得分
        int stageHistoryFill=stageData.GetStageFill(MapOfStageID);//数据库中关卡历史记录
        //根据得分进行奖励
        StageModel model = stageData.GetStageConfig(MapOfStageID);
        float curStageLockScore = model.LockScore;   //关卡目标分数
        // The reward is paid only while the stored best is still below the target, and only if
        // this score beats it. Example: target 30, best 20, score 35 stores 35 and pays. A later
        // win finds 35 ≥ 30 and pays nothing here.
        if (stageHistoryFill < curStageLockScore)
        {
            //此次得分是否大于历史记录
            if (stageHistoryFill < curStageScore)
            {
                //更新关卡记录
                stageData.SetStageFill(MapOfStageID,curStageScore);
                int gold = model.Gold;
                int exp = model.Exp;
                //玩家金币与经验增加
                userData.AddUserGold(gold);
                userData.AddUserExp(exp);
                curAllGold += gold;
                curAllExp += exp;
            }
            else
            {
            }
        }
        else
        {
        }

        //更新解锁
        int curPassStage = stageData.GetPassStageCount();
        // Linear index of this stage across maps: map 2, stage 3 gives STAGECOUNT + 3. If the
        // stored pass count already reaches it, nothing changes.
        int curHistoryPassStage = (mapID - 1) * ParserTool.STAGECOUNT + StageID; 
        if (curHistoryPassStage <= curPassStage)
        {
            //校验正常
        }
        else
        {
            //校验不正常
            if (curPassStage < 45)
            {
                // Moves forward by one stage, not to curHistoryPassStage. At 45 the count stays
                // put but is still written back.
                curPassStage++;
                
            }
            stageData.SetPassStageCount(curPassStage);
        }
        
    }
    /// <summary>
    /// Pays the per-win reward on every victory, scaled by the stage's alphas.
    /// </summary>
    private void AwardEveryState()
    {
        string curID=MediaTool.Instance.StageID;
        goldAlpha = stageData.GetStageConfig(curID).GoldAlpha;
        expAlpha = stageData.GetStageConfig(curID).ExpAlpha;
        //根据不同关卡计算
        StageModel model = stageData.GetStageConfig(curID);

        // The cast truncates. Example: Gold 100 with GoldAlpha 0.55 pays 55.
        int gold = (int)(model.Gold * goldAlpha);
        int exp= (int)(model.Exp * expAlpha);
        //进行数据更新
        userData.AddUserGold(gold);
        userData.AddUserExp(exp);
        curAllGold += gold;
        curAllExp += exp;
    }

    /// <summary>
    /// Pushes the cast panel with the round totals, then submits the player's score to the ranking
    /// queue whether the round was won or lost.
    /// </summary>
    private void ShowCastPanel(bool IsWin)
    {
        CastPanel panel = uiMng.PushPanel(PanelType.CastPanel) as CastPanel;
        if (IsWin)
        {
            panel.ShowWIN(curAllGold, curAllExp);
        }
        else
        {
            panel.ShowFAIL(curAllGold, curAllExp);
        }
        int queueScore = Player.Instance.curAttr.curScore;
        rankingSystem.AddQueueScore(queueScore);
    }

    /// <summary>
    /// Same guard and delay as BattleWin, with no reward step, so the panel shows the totals as
    /// they stand.
    /// </summary>
    public void BattleFail()
    {
        if (isBattleOver)
        {
            return;
        }
        GameFacade.Instance.audioMng.PlayEffect(MusicType.Lose);
        Debuger.LogError("游戏失败-->");
        float timer = uiMng.GetPanel<BattlePanel>(PanelType.BattlePanel).SetBattleOverImg(false) + waitTimer;
        TimerTool.Instance.Invoke(timer, () =>
        {
            ShowCastPanel(false);
        });
        

        isBattleOver = true;
    }

    /// <summary>
    /// GameFacade.StartGame runs before the per-round reset. The battle panel is pushed before
    /// StartLockTime, which uses battlePanel for the countdown.
    /// </summary>
    public void StartBattle()
    {
        //参数配置
        GameFacade.Instance.StartGame();
        isBattleOver = false;
        curAllExp = 0;
        curAllGold = 0;
        RoleCount = 1;
        globalIndex = 1;
        string StageID= MediaTool.Instance.StageID;
        // Stage ID 0 or -2 selects Daily play, 1 or -1 selects Brush play, and any other ID
        // selects Stage play.
        StageModel mStage = stageData.GetStageConfig(StageID);

        Debuger.LogError("场景地图加载完毕，我进入关卡" + StageID);
        //界面转换
        uiMng.PushPanel(PanelType.BattlePanel);
        uiMng.PushPanel(PanelType.TargetPanel);
        
        //加载不同游戏类型关卡
        if (mStage.ID==0||mStage.ID==-2)
        {
            gameType = GameType.Daily;
            StartDaily(mStage);
        }
        else if(mStage.ID==1||mStage.ID==-1)
        {
            gameType = GameType.Brush;
            StartBrush(mStage);
        }else
        {
            gameType = GameType.Stage;
            StartStage(mStage);
        }

        //音乐, 放在其他地方以防止加载时间导致的出现音乐异常
        GameFacade.Instance.audioMng.PlayBGM(mStage.BGM);

        // Banner
        Debuger.LogError("打开Banner");
        // Asks the SDK to show the banner, passing "true" as its argument.
        SDKTool.Instance.doAction.SDKAction(SDKActionType.Banner, AwardType.None, "true", PanelType.None);

    }

    public void PauseBattle()
    {
        GameFacade.Instance.PauseGame();
    }
    public void ResumeBattle()
    {
        GameFacade.Instance.ResumeGame();
    }
    public void ExitBattle()
    {
        GameFacade.Instance.ExitGame();
    }
    #region 关卡

    private void StartDaily(StageModel stageModel)
    {
        // Daily, Brush and Stage all spawn roles and then start the countdown. The spawning branch
        // inside StartCloneRole depends on the gameType passed in.
        StartCloneRole(stageModel, gameType);
        //进入计时
        StartLockTime(stageModel);
    }
    private void StartBrush(StageModel stageModel)
    {
        StartCloneRole(stageModel, gameType);
        
        //进入计时
        StartLockTime(stageModel);
    }
    private void StartStage(StageModel stageModel)
    {
        StartCloneRole(stageModel, gameType);
        //进入计时
        StartLockTime(stageModel);
    }
    //创建角色
    private void StartCloneRole(StageModel stageModel, GameType gameType = GameType.Stage)
    {
        //场景中布局参数
        NodeModel nodeModel = null;

        // Stage play uses the stage's fixed NodeID. The other modes take the number after '-' in
        // MediaTool's MapAndNodeID.
        if (gameType == GameType.Stage)
        {
            //关卡固定布局ID
            nodeModel = nodeData.GetNodeConfig(stageModel.NodeID);
        }
        else
        {
            string[] parts= MediaTool.Instance.MapAndNodeID.Split('-');
            nodeModel = nodeData.GetNodeConfig(int.Parse(parts[1]));
        }
        //玩家布局
        Vector3[] playerTrans = VectorTool.ParseNodeTran(nodeModel.PlayerTran);
        //玩家武器
        GunType gunType = gunData.GetGunConfig(userData.GetDressGunID()).GunType;
        // The prefab name is built from the GunType enum name plus "Player".
        GameObject player = Resources.Load<GameObject>("Prefabs/Player/" + gunType + "Player");
        GameObject playerBT = GameObject.Instantiate(player);
        // The first parsed vector is the position and the second holds Euler angles.
        playerBT.transform.position = playerTrans[0];
        playerBT.transform.localRotation= Quaternion.Euler(playerTrans[1].x,playerTrans[1].y,playerTrans[1].z);
        // PressCheck finds the player with GameObject.Find by this exact name.
        playerBT.name = "Player";
        //关卡内角色创建
        string[] enemys = stageModel.EnemyGroup.Split('|');

        // Stage play spawns every entry of EnemyGroup once, in order. Each entry is
        // "enemyType-bodyType", as ints.
        if (gameType != GameType.Brush && gameType != GameType.Daily)
        {
            RoleCount = enemys.Length;
            for (int j = 0; j < enemys.Length; j++)
            {
            //敌人个体
            string[] enemy = enemys[j].Split('-');
            EnemyType enemyType = (EnemyType)(int.Parse(enemy[0]));
            BodyType bodyType = (BodyType)(int.Parse(enemy[1]));
            GameObject role = Resources.Load<GameObject>("Prefabs/Role/" + bodyType);

            GameObject roleBT = GameObject.Instantiate(role);

            // The EnemyType enum name is used as the class name to look up, and an instance of
            // that class is attached as the enemy component.
            roleBT.AddComponent(System.Type.GetType(enemyType.ToString()));
            IEnemy iEnemy = roleBT.GetComponent<IEnemy>();
            // Gives each enemy an ID that is unique within the round.
            iEnemy.GlobalID = globalIndex++;
            iEnemy.bodyType = bodyType;
              
            }
            
        }
        else
        {
            
            // Runs 0.1s later. Until then RoleCount keeps the value 1 set by StartBattle.
            TimerTool.Instance.Invoke(0.1f,()=> {
                int ammoCount = Player.Instance.configAttr.clip;
                // The int upper bound is exclusive, so the count runs from 3 to the clip size. A
                // clip of 5 gives 3, 4 or 5 enemies.
                int roleCurCount=UnityEngine.Random.Range(3,(ammoCount+1));
                RoleCount = roleCurCount;

                for (int i = 0; i < roleCurCount; i++)
                {
                    // Picks an entry at random each time, so the same enemy type can repeat.
                    int index = UnityEngine.Random.Range(0, (enemys.Length));
                    //敌人个体
                    string[] enemy = enemys[index].Split('-');
                    EnemyType enemyType = (EnemyType)(int.Parse(enemy[0]));
                    BodyType bodyType = (BodyType)(int.Parse(enemy[1]));
                    GameObject role = Resources.Load<GameObject>("Prefabs/Role/" + bodyType);

                    GameObject roleBT = GameObject.Instantiate(role);

                    roleBT.AddComponent(System.Type.GetType(enemyType.ToString()));
                    IEnemy iEnemy = roleBT.GetComponent<IEnemy>();
                    iEnemy.GlobalID = globalIndex++;
                    iEnemy.bodyType = bodyType;
                }
            
            });
            
        }
        //玩法类型
        switch (stageModel.BattleType)
        {
            
            // Only Rescue adds anything to the scene: one hostage.
            case  BattleType.Board://战役关卡
                break;
            case BattleType.Survie://生存
                break;
            case BattleType.Rescue://营救

                // Produces "01" or "02".
                string HostageIndex = "0" + UnityEngine.Random.Range(1, (HostageCount + 1));
                GameObject w = Resources.Load<GameObject>("Prefabs/Role/Hostage" + HostageIndex);
                GameObject hostage = GameObject.Instantiate(w);
                hostage.AddComponent<Hostage>();
                break;
        }

    }
    //创建时间
    private void StartLockTime(StageModel stageModel)
    {
        // Sets the target that CheckScore and BattleOver compare against and starts the panel
        // countdown from the stage's LockTime.
        curLockScore = stageModel.LockScore;
        battlePanel.SetCountDownTimer(stageModel.LockTime);
    }

    #endregion
}
