/*
 * Looks up part definitions from the XML part table by gun and part type, and stores and reads
 * each part's level through PrefsTool.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class PartData : IData
{
    /// <summary>
    /// 获取零件配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, PartModel> GetPartConfig()
    {
        return XmlTool.Instance.partConfig;
    }
    /// <summary>
    /// 获取指定枪支零件配置
    /// </summary>
    /// <param name="gunID"></param>
    /// <returns></returns>
    public Dictionary<PartType, PartModel> GetPartConfig(int gunID)
    {
        // Builds a per-type map by scanning every part. If a type appears twice for this gun, the
        // first one enumerated is kept, and the ContainsKey check stops Add from throwing on the
        // duplicate.
        Dictionary<int, PartModel> partModels = XmlTool.Instance.partConfig;
        Dictionary<PartType, PartModel> dic = new Dictionary<PartType, PartModel>();
        foreach (var part in partModels.Values)
        {
            if (part.GunID == gunID && !dic.ContainsKey(part.PartType))
            {
                dic.Add(part.PartType, part);
            }
        }
        return dic;
    }
    /// <summary>
    /// 获取指定枪支指定零件配置
    /// </summary>
    /// <param name="gunID"></param>
    /// <param name="partType"></param>
    /// <returns></returns>
    public PartModel GetPartConfig(PartType partType, int gunID)
    {
        Dictionary<int, PartModel> partModels = XmlTool.Instance.partConfig;
        PartModel partModel = null;
        // Linear scan that returns the first part matching both gun and type, or null when none
        // does.
        foreach (var part in partModels.Values)
        {
            if (part.GunID == gunID && part.PartType == partType)
            {
                partModel = part;
                break;
            }
        }
        return partModel;
    }
    /// <summary>
    /// 设置指定零件等级
    /// </summary>
    /// <param name="partType"></param>
    /// <param name="gunID"></param>
    /// <param name="level"></param>
    public void SetPartLevel(PartType partType, int gunID, int level)
    {
        // Levels are keyed by part type and gun, so the same part type on different guns levels
        // independently.
        PrefsTool.SetPartLevel(partType, gunID, level);
    }
    /// <summary>
    /// 获取零件等级
    /// </summary>
    /// <param name="partType"></param>
    /// <param name="gunID"></param>
    /// <returns></returns>
    public int GetPartLevel(PartType partType, int gunID)
    {
        return PrefsTool.GetPartLevel(partType, gunID);
    }
}
