/*
 * Computes a gun's attribute values by adding bonuses from its bullet, clip, sight and stock parts
 * to the gun's base stats from the XML gun table. Part definitions and their saved levels come
 * from PartData, reached through GameFacade, so the data manager must be set up before any
 * attribute is requested. GetGunAttrValue is the one place that combines them; the config getters
 * only read the shared table.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class GunData : IData
{
    /// <summary>
    /// Resolved through GameFacade on every access rather than cached, so it reflects the data
    /// manager's current PartData.
    /// </summary>
    private PartData partData { get { return GameFacade.Instance.dataMng.partData; } }
    /// <summary>
    /// 获取枪支配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GunModel> GetGunConfig()
    {
        return XmlTool.Instance.gunConfig;
    }
    /// <summary>
    /// 获取指定枪支配置
    /// </summary>
    /// <param name="gunId"></param>
    /// <returns></returns>
    public GunModel GetGunConfig(int gunId)
    {
        // Uses the dictionary indexer, so an id absent from the table throws KeyNotFoundException
        // instead of returning null.
        return XmlTool.Instance.gunConfig[gunId];
    }
    /// <summary>
    /// 获取枪支属性 默认强化等级为4
    /// </summary>
    /// <param name="gunID"></param>
    /// <param name="attrType"></param>
    /// <param name="isConfig">是否需要读取成初始配置</param>
    /// <returns></returns>
    public int GetGunAttrValue(int gunID, AttrType attrType, bool isConfig = false)
    {
        int value = 0;
        GunModel gunModel = GetGunConfig(gunID);
        // Every attribute branch below dereferences all four part models, so the gun needs a
        // bullet, clip, sight and stock entry in the part table.
        PartModel bulletModel = partData.GetPartConfig(PartType.Bullet, gunID);
        PartModel clipModel = partData.GetPartConfig(PartType.Clip, gunID);
        PartModel sightModel = partData.GetPartConfig(PartType.Sight, gunID);
        PartModel stockModel = partData.GetPartConfig(PartType.Stock, gunID);
        // Saved levels are read up front even when isConfig is true, where they go unused.
        int bulletLevel = partData.GetPartLevel(PartType.Bullet, gunID);
        int clipLevel = partData.GetPartLevel(PartType.Clip, gunID);
        int sightLevel = partData.GetPartLevel(PartType.Sight, gunID);
        int stockLevel = partData.GetPartLevel(PartType.Stock, gunID);
        switch (attrType)
        {
            case AttrType.Speed:
                value += gunModel.Speed;
                // The result is the base stat plus each part's per-level bonus times that part's
                // level. For example, Speed 10 with bullet SpeedAdd 2 at level 3, and the other
                // parts adding 0, gives 10 + 2*3 = 16.
                if (!isConfig)
                {
                    value += bulletModel.SpeedAdd * bulletLevel;
                    value += clipModel.SpeedAdd * clipLevel;
                    value += sightModel.SpeedAdd * sightLevel;
                    value += stockModel.SpeedAdd * stockLevel;
                }
                else
                {
                    // With isConfig every part counts as level 4, so the same example yields 10 +
                    // 2*4 = 18 whatever the saved levels are.
                    value += bulletModel.SpeedAdd * 4;
                    value += clipModel.SpeedAdd * 4;
                    value += sightModel.SpeedAdd * 4;
                    value += stockModel.SpeedAdd * 4;
                }
                return value;
            case AttrType.Stability:
                value += gunModel.Stability;
                if (!isConfig)
                {
                    value += bulletModel.StabilityAdd * bulletLevel;
                    value += clipModel.StabilityAdd * clipLevel;
                    value += sightModel.StabilityAdd * sightLevel;
                    value += stockModel.StabilityAdd * stockLevel;
                }
                else
                {
                    value += bulletModel.StabilityAdd * 4;
                    value += clipModel.StabilityAdd * 4;
                    value += sightModel.StabilityAdd * 4;
                    value += stockModel.StabilityAdd * 4;
                }
                return value;
            case AttrType.Sight:
                value += gunModel.Sight;
                if (!isConfig)
                {
                    value += bulletModel.SightAdd * bulletLevel;
                    value += clipModel.SightAdd * clipLevel;
                    value += sightModel.SightAdd * sightLevel;
                    value += stockModel.SightAdd * stockLevel;
                }
                else
                {
                    value += bulletModel.SightAdd * 4;
                    value += clipModel.SightAdd * 4;
                    value += sightModel.SightAdd * 4;
                    value += stockModel.SightAdd * 4;
                }
                return value;
            case AttrType.Clip:
                value += gunModel.Clip;
                if (!isConfig)
                {
                    value += bulletModel.ClipAdd * bulletLevel;
                    value += clipModel.ClipAdd * clipLevel;
                    value += sightModel.ClipAdd * sightLevel;
                    value += stockModel.ClipAdd * stockLevel;
                }
                else
                {
                    value += bulletModel.ClipAdd * 4;
                    value += clipModel.ClipAdd * 4;
                    value += sightModel.ClipAdd * 4;
                    value += stockModel.ClipAdd * 4;
                }
                return value;
            // Attribute types other than Speed, Stability, Sight and Clip get 0 without using the
            // looked-up data.
            default:
                return 0;
        }
    }
}
