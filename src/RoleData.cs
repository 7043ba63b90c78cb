/*
 * Reads the role table and finds the role for an enemy type by scanning its entries, returning the
 * first match.
 */
using System.Collections.Generic;
using DebugTool;
using DG.Tweening;
using UnityEngine;
public class RoleData : IData
{
    /// <summary>
    /// 获取角色配置
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, RoleModel> GetRoleConfig()
    {
        return XmlTool.Instance.roleConfig;
    }
    /// <summary>
    /// 获取角色配置
    /// </summary>
    /// <param name="enemyType"></param>
    /// <returns></returns>
    public RoleModel GetRoleConfig(EnemyType enemyType)
    {
        Dictionary<int, RoleModel> roles = XmlTool.Instance.roleConfig;
        if (roles != null)
        {
            foreach (KeyValuePair<int, RoleModel> item in roles)
            {
                if (item.Value.EnemyType == enemyType)
                {
                    return item.Value;
                }
            }
        }
        // Reached when the table is null or no role has this enemy type; it logs an error and
        // returns null.
        Debuger.LogError("沒有找到指定的配置表數據", null);
        return null;
    }
}
