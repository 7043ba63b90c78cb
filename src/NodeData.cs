using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class NodeData : IData
{
    /// <summary>
    /// 获取节点配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, NodeModel> GetNodeConfig()
    {
        return XmlTool.Instance.nodeConfig;
    }
    /// <summary>
    /// 获取指定节点配置
    /// </summary>
    /// <param name="nodeID"></param>
    /// <returns></returns>
    public NodeModel GetNodeConfig(int nodeID)
    {
        return XmlTool.Instance.nodeConfig[nodeID];
    }
}
