using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class TargetData : IData
{
    /// <summary>
    /// 获取靶子配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, TargetModel> GetTargetConfig()
    {
        return XmlTool.Instance.targetConfig;
    }
    /// <summary>
    /// 获取指定靶子配置
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public TargetModel GetTargetConfig(int ID)
    {
        return XmlTool.Instance.targetConfig[ID];
    }
}
