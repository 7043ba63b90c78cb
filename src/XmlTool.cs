/*
 * Builds a set of int-keyed lookup tables, one for each named XML source, as soon as the object is
 * constructed. The constructor calls LoadAllConfigs, which passes each source name through
 * LoadingXML to XMLParser.ParserXML and stores the returned dictionary in the matching public
 * field. Callers read the fields directly after construction, and nothing in this class reloads
 * them later.
 */
using System.Collections.Generic;
using UnityEngine;
public class XmlTool : ClassInstanceBase<XmlTool>
{
    /// <summary>
    /// Each initializer runs before the constructor body, so these empty dictionaries exist only
    /// until LoadAllConfigs replaces them with the parsed results.
    /// </summary>
    public Dictionary<int, SignModel> signConfig = new Dictionary<int, SignModel>();
    public Dictionary<int, GunModel> gunConfig = new Dictionary<int, GunModel>();
    public Dictionary<int, PartModel> partConfig = new Dictionary<int, PartModel>();
    public Dictionary<int, StageModel> stageConfig = new Dictionary<int, StageModel>();
    public Dictionary<int, NodeModel> nodeConfig = new Dictionary<int, NodeModel>();
    public Dictionary<int, TargetModel> targetConfig = new Dictionary<int, TargetModel>();
    public Dictionary<int, UserModel> userConfig = new Dictionary<int, UserModel>();
    public Dictionary<int, RoleModel> roleConfig = new Dictionary<int, RoleModel>();
    /// <summary>
    /// The guide tables share the GuideModel type and differ only by the source name they are
    /// loaded from; for example, guide1_9Config is loaded from Guide1-9.
    /// </summary>
    public Dictionary<int, GuideModel> guide0_0Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide1_1Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide1_9Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide2_1Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide2_9Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide3_1Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide3_9Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide4_1Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide4_9Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide5_1Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guide5_9Config = new Dictionary<int, GuideModel>();
    public Dictionary<int, GuideModel> guideBattleConfig = new Dictionary<int, GuideModel>();

    public XmlTool()
    {
        // Loading happens here rather than lazily, so every table is filled by the time
        // construction returns. Any cost or failure of parsing falls on whoever first creates the
        // instance.
        LoadAllConfigs();
    }

    private void LoadAllConfigs()
    {
        signConfig = LoadingXML <SignModel>("Sign");
        gunConfig = LoadingXML <GunModel>("Gun");
        partConfig = LoadingXML <PartModel>("Part");
        stageConfig = LoadingXML <StageModel>("Stage");
        nodeConfig = LoadingXML <NodeModel>("Node");
        targetConfig = LoadingXML <TargetModel>("Target");
        userConfig = LoadingXML <UserModel>("User");
        roleConfig = LoadingXML < RoleModel>("Role");
        guide0_0Config = LoadingXML <GuideModel>("Guide0-0");
        guide1_1Config = LoadingXML <GuideModel>("Guide1-1");
        guide1_9Config = LoadingXML <GuideModel>("Guide1-9");
        guide2_1Config = LoadingXML <GuideModel>("Guide2-1");
        guide2_9Config = LoadingXML <GuideModel>("Guide2-9");
        guide3_1Config = LoadingXML <GuideModel>("Guide3-1");
        guide3_9Config = LoadingXML <GuideModel>("Guide3-9");
        guide4_1Config = LoadingXML <GuideModel>("Guide4-1");
        guide4_9Config = LoadingXML <GuideModel>("Guide4-9");
        guide5_1Config = LoadingXML <GuideModel>("Guide5-1");
        guide5_9Config = LoadingXML <GuideModel>("Guide5-9");
        guideBattleConfig = LoadingXML <GuideModel>("GuideBattle");
        
    }

    /// <summary>
    /// A thin generic wrapper that gives every load one call site. T selects the model type the
    /// parser produces for that source name.
    /// </summary>
    private Dictionary<int, T> LoadingXML<T>(string xmlName)
    {
        return XMLParser.ParserXML<T>(xmlName);
    }
}
