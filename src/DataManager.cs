/*
 * Holds one instance of each data module, all created in OnInit, and forwards the init, per-frame
 * update and release hooks it receives from GameFacade to signData alone; the other modules only
 * run their constructors here.
 */
using UnityEngine;

public class DataManager :IManager {
    public SignData signData;
    public GunData gunData;
    public PartData partData;
    public UserData userData;
    public StageData stageData;
    public NodeData nodeData;
    public TargetData targetData;
    public DailyData dailyData;
    public BrushData brushData;
    public SNHData sNHData;
    public RoleData roleData;
    public RankingData rankingData;
    public GuideData guideData;

    public override void OnInit() {
        //new出数据，执行构造方法
        signData = new SignData();
        gunData = new GunData();
        partData = new PartData();
        userData = new UserData();
        stageData = new StageData();
        nodeData = new NodeData();
        targetData = new TargetData();
        dailyData = new DailyData();
        brushData = new BrushData();
        sNHData = new SNHData();
        roleData = new RoleData();
        rankingData = new RankingData();
        guideData = new GuideData();

        //调用数据模块的初始化操作
        signData.OnInit();
    }

    /// <summary>
    /// Runs each frame only after GameFacade has finished OnInit, so signData is already created
    /// when this is reached.
    /// </summary>
    public override void OnUpdate() {
        signData.OnUpdate();
    }

    public override void OnRelease() {
        signData.OnRelease();
    }
}
