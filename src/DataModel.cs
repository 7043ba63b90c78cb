/*
 * Plain field-only records, one class per kind of entry: sign-in awards, guns, gun parts, battle
 * nodes, stages, targets, roles, user settings and guide steps. They carry no behaviour or
 * validation, several fields share their name with an enum type, and position, rotation and
 * list-like values are kept as strings.
 */
using UnityEngine;

//签到数据
public class SignModel {
    public int ID;
    public string Award;
}
//枪数据
public class GunModel {
    public int ID;
    public string Name;
    /// <summary>
    /// The field has the same name as its enum type, which C# allows; inside this class the name
    /// resolves to the field or the type as the context needs, so GunType's members stay reachable.
    /// </summary>
    public GunType GunType;
    public int StarCount;
    public int Speed;
    public int Stability;
    public int Sight;
    public int Clip;
    public int Price;
    public string Dec;
}
//配件数据
public class PartModel {
    public int ID;
    public int GunID;
    public string Name;
    public PartType PartType;
    public int SpeedAdd;
    public int StabilityAdd;
    public int SightAdd;
    public int ClipAdd;
    public int LevelPrice;
    public string Dec;
}
//节点数据
public class NodeModel {
    public int ID;
    public string NodeID;
    public BattleType BattleType;
    public string PlayerTran;
    public string EnemyTran;
    public string HostageTran;
}
//关卡数据
public class StageModel {
    public int ID;
    public string StageID;
    public string Name;
    public BattleType BattleType;
    public float WindSpeed;
    public float LockTime;
    public float LockScore;
    public string EnemyGroup;
    public int MapID;
    /// <summary>
    /// This is an int while NodeIDs here and NodeModel.NodeID are strings, so the values cannot be
    /// compared without a conversion.
    /// </summary>
    public int NodeID;
    public string NodeIDs;
    public int Gold;
    public int Exp;
    public float GoldAlpha;
    public float ExpAlpha;
    public string Icon;
    public string Dec;
    public MusicType BGM;
}
//靶子数据
public class TargetModel {
    public int ID;
    public int Score;
}
//角色数据
public class RoleModel {
    public int ID;
    public EnemyType EnemyType;
    public float HorStep;
    public float HorTimeMin;
    public float HorTimeMax;
    public float VerSpeedMin;
    public float VerSpeedMax;
}
//玩家数据
public class UserModel {
    public int ID;                      //主键
    public int MaxGrade;              //通关最高等级关卡
    public float CloneHorStep;          //复制人角色移动2
    public float CloneVerStep;          //复制人角色移动
    //电影相机
    public string MoiveCameraPos;       //电影模式下相机位置
    public string MoiveCameraRot;       //电影模式下相机角度
    //Bullet节点
    public string ClipRot;              //弹夹节点角度
    public string StockRot;             //枪托节点角度
    //Bullet节点
    public string SightRot;             //瞄准器节点角度
    //资源
    public int MAXFILL;                 //弹仓容量
    public int CLIPMAXFILL;             //弹夹容量
    public float AimTime;               //瞄准时间
}
//引导数据
public class GuideModel {
    public int ID;
    public SpeakType SpeakType;
    public string BtnPos;
    public DirType DirType;
    public string BtnPath;
    public string Icon;
    public string IconPos;
    public string SpeakDec;
}
