using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
/// <summary>
/// Thin wrapper over the loaded guide tables and the on-device record of which panels have already
/// been used during a guide.
/// </summary>
public class GuideData : IData
{
    /// <summary>
    /// 存储在手机上哪些功能已经在引导中使用了
    /// </summary>
    /// <param name="panelType"></param>
    /// <param name="unit"></param>
    public void SetPanelFirst(PanelType panelType, string unit = "0_0")
    {
        PrefsTool.SetPanelFirst(panelType, unit);
    }
    /// <summary>
    /// 获取手机上哪些功能已经在引导中使用了
    /// </summary>
    /// <param name="panelType"></param>
    /// <param name="unit"></param>
    public string GetPanelFirst(PanelType panelType, string unit = "0_0")
    {
        return PrefsTool.GetPanelFirst(panelType, unit);
    }
    /// <summary>
    /// 获取0-0引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide0_0Config()
    {
        return XmlTool.Instance.guide0_0Config;
    }
    /// <summary>
    /// 获取指定0-0引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide0_0Config(int id)
    {
        int count = XmlTool.Instance.guide0_0Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide0_0Config[id];
    }
    /// <summary>
    /// 获取1-1引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide1_1Config()
    {
        return XmlTool.Instance.guide1_1Config;
    }
    /// <summary>
    /// 获取指定1-1引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide1_1Config(int id)
    {
        int count = XmlTool.Instance.guide1_1Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide1_1Config[id];
    }
    /// <summary>
    /// 获取1-9引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide1_9Config()
    {
        return XmlTool.Instance.guide1_9Config;
    }
    /// <summary>
    /// 获取指定1-9引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide1_9Config(int id)
    {
        int count = XmlTool.Instance.guide1_9Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide1_9Config[id];
    }
    /// <summary>
    /// 获取2-1引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide2_1Config()
    {
        return XmlTool.Instance.guide2_1Config;
    }
    /// <summary>
    /// 获取指定2-1引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide2_1Config(int id)
    {
        int count = XmlTool.Instance.guide2_1Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide2_1Config[id];
    }
    /// <summary>
    /// 获取2-9引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide2_9Config()
    {
        return XmlTool.Instance.guide2_9Config;
    }
    /// <summary>
    /// 获取指定2-9引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide2_9Config(int id)
    {
        int count = XmlTool.Instance.guide2_9Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide2_9Config[id];
    }
    /// <summary>
    /// 获取3-1引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide3_1Config()
    {
        return XmlTool.Instance.guide3_1Config;
    }
    /// <summary>
    /// 获取指定3-1引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide3_1Config(int id)
    {
        int count = XmlTool.Instance.guide3_1Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide3_1Config[id];
    }
    /// <summary>
    /// 获取3-9引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide3_9Config()
    {
        return XmlTool.Instance.guide3_9Config;
    }
    /// <summary>
    /// 获取指定3-9引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide3_9Config(int id)
    {
        int count = XmlTool.Instance.guide3_9Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide3_9Config[id];
    }
    /// <summary>
    /// 获取4-1引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide4_1Config()
    {
        return XmlTool.Instance.guide4_1Config;
    }
    /// <summary>
    /// 获取指定4-1引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide4_1Config(int id)
    {
        int count = XmlTool.Instance.guide4_1Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide4_1Config[id];
    }
    /// <summary>
    /// 获取4-9引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide4_9Config()
    {
        return XmlTool.Instance.guide4_9Config;
    }
    /// <summary>
    /// 获取指定4-9引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide4_9Config(int id)
    {
        int count = XmlTool.Instance.guide4_9Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide4_9Config[id];
    }
    /// <summary>
    /// 获取5-1引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide5_1Config()
    {
        return XmlTool.Instance.guide5_1Config;
    }
    /// <summary>
    /// 获取指定5-1引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide5_1Config(int id)
    {
        int count = XmlTool.Instance.guide5_1Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide5_1Config[id];
    }
    /// <summary>
    /// 获取5-9引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuide5_9Config()
    {
        return XmlTool.Instance.guide5_9Config;
    }
    /// <summary>
    /// 获取指定5-9引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuide5_9Config(int id)
    {
        int count = XmlTool.Instance.guide5_9Config.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guide5_9Config[id];
    }
    /// <summary>
    /// 获取战斗中引导配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GuideModel> GetGuideBattleConfig()
    {
        return XmlTool.Instance.guideBattleConfig;
    }
    /// <summary>
    /// 获取指定战斗中引导配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GuideModel GetGuideBattleConfig(int id)
    {
        int count = XmlTool.Instance.guideBattleConfig.Count;
        if (count < id)
        {
            return null;
        }
        return XmlTool.Instance.guideBattleConfig[id];
    }
}
