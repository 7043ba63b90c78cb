using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class UserData : IData
{
    /// <summary>
    /// 获取用户默认配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, UserModel> GetUserConfig()
    {
        return XmlTool.Instance.userConfig;
    }

    /// <summary>
    /// 获取用户默认配置
    /// </summary>
    /// <returns></returns>
    public UserModel GetUserConfig(int userId)
    {
        return XmlTool.Instance.userConfig[userId];
    }

    /// <summary>
    /// 获取用户金币数量
    /// </summary>
    /// <returns></returns>
    public int GetUserGold()
    {
        return PrefsTool.GetUserGold();
    }
    /// <summary>
    /// 设置用户金币数量
    /// </summary>
    /// <returns></returns>
    public void SetUserGold(int count)
    {
        PrefsTool.SetUserGold(count);
    }
    /// <summary>
    /// 获得金币
    /// </summary>
    /// <param name="count"></param>
    public void AddUserGold(int count)
    {
        int gold = GetUserGold();
        PrefsTool.SetUserGold(gold + count);
    }


    /// <summary>
    /// 获取用户经验值
    /// </summary>
    /// <returns></returns>
    public int GetUserExp()
    {
        return PrefsTool.GetUserExp();
    }
    /// <summary>
    /// 设置用户经验值
    /// </summary>
    /// <returns></returns>
    public void SetUserExp(int count)
    {
        PrefsTool.SetUserExp(count);
    }
    /// <summary>
    /// 增加经验值
    /// </summary>
    /// <param name="count"></param>
    public void AddUserExp(int count)
    {
        int exp = GetUserExp();
        PrefsTool.SetUserExp(exp + count);
    }


    /// <summary>
    /// 获取用户SNH数量
    /// </summary>
    /// <returns></returns>
    public int GetUserSNH()
    {
        return PrefsTool.GetUserSNH();
    }
    /// <summary>
    /// 设置用户SNH数量
    /// </summary>
    /// <returns></returns>
    public void SetUserSNH(int count)
    {
        PrefsTool.SetUserSNH(count);
    }
    /// <summary>
    /// 获得SNH
    /// </summary>
    /// <param name="count"></param>
    public void AddUserSNH(int count)
    {
        int snh = GetUserSNH();
        PrefsTool.SetUserSNH(snh + count);
    }
    /// <summary>
    /// 购买武器
    /// </summary>
    /// <param name="gunID"></param>
    public void SetUserGunID(int gunID)
    {
        PrefsTool.SetUserGunID(gunID);
    }
    /// <summary>
    /// 获取已经解锁的枪支数据
    /// </summary>
    /// <returns></returns>
    public List<int> GetUserGunIDs()
    {
        List<int> gunIds = new List<int>();
        string ids = PrefsTool.GetUserGunIDs();
        if (ids == "None")
        {
            return gunIds;
        }
        var arr = ids.Split('|');
        foreach (var item in arr)
        {
            gunIds.Add(int.Parse(item));
        }
        return gunIds;
    }
    /// <summary>
    /// 设置当前使用配置
    /// </summary>
    /// <param name="gunID"></param>
    public void SetDressGunID(int gunID)
    {
        PrefsTool.SetDressGunID(gunID);
    }
    /// <summary>
    /// 获取当前使用配置
    /// </summary>
    /// <returns></returns>
    public int GetDressGunID()
    {
        return PrefsTool.GetDressGunID();
    }
    /// <summary>
    /// 获取当前配置武器类型
    /// </summary>
    /// <returns></returns>
    public GunType GetDressGunType()
    {
        int gunID = PrefsTool.GetDressGunID();
        GunType gunType;
        if (gunID < 2000)
        {
            gunType = GunType.Pistol;
        }
        else if (gunID >= 2000 && gunID < 3000)
        {
            gunType = GunType.Rifle;
        }
        else
        {
            gunType = GunType.SRifle;
        }
        return gunType;
    }
}
