/*
 * Finds stage definitions in the XML stage table by their string StageID, and persists the
 * passed-stage count and per-stage scores through PrefsTool.
 */
using System.Collections.Generic;
using DebugTool;
using DG.Tweening;
using UnityEngine;
public class StageData : IData
{
    /// <summary>
    /// 获取关卡配置表数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, StageModel> GetStageConfig()
    {
        return XmlTool.Instance.stageConfig;
    }
    /// <summary>
    /// 获取指定关卡配置表数据
    /// </summary>
    /// <param name="stageID"></param>
    /// <returns></returns>
    public StageModel GetStageConfig(string stageID)
    {
        Dictionary<int, StageModel> stages = XmlTool.Instance.stageConfig;
        // Matches on the StageID field, not the dictionary key, and returns the first stage that
        // matches; otherwise it logs an error and returns null.
        foreach (KeyValuePair<int, StageModel> item in stages)
        {
            if (item.Value.StageID == stageID)
            {
                return item.Value;
            }
        }
        Debuger.LogError("关卡ID" + stageID + "配置表不存在", null);
        return null;
    }
    /// <summary>
    /// 获取当前已经通过的关卡数量
    /// </summary>
    public int GetPassStageCount()
    {
        return PrefsTool.GetPassStageCount();
    }
    /// <summary>
    /// 修改当前已经通过的关卡数量
    /// </summary>
    public void SetPassStageCount(int count)
    {
        PrefsTool.SetPassStageCount(count);
    }
    /// <summary>
    /// 设置当前关卡已通过
    /// </summary>
    /// <param name="stageID"></param>
    /// <param name="score"></param>
    public void SetStageFill(string stageID, int score)
    {
        // The score is stored under the stage ID, so GetStageFill with the same ID reads it back.
        PrefsTool.SetStageFill(stageID, score); 
    }
    public int GetStageFill(string stageID)
    {
        return PrefsTool.GetStageFill(stageID);
    }
}
