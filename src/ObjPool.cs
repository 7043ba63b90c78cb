/*
 * Scene-wide singleton that keeps one Pool per key and creates the pool on the first request for
 * that key. UnSpawn finds the pool through the Token that Pool stamps on each new object, whose ID
 * is path + name. The two Spawn overloads key their pools differently: by name alone, or by path +
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using DebugTool;

/// <summary>
/// 对象缓冲池
/// </summary>
public class ObjPool : UnityInstanceBase<ObjPool>
{
    //记录对象池结构 - 哈希
    private Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();

    /// <summary>
    /// 初始化对对象池
    /// </summary>
    /// <param name="path"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject Spawn(string path, string name)
    {
        GameObject result = null;
        // Keyed by name alone, so prefabs with the same name under different paths share one pool.
        if (_pools.ContainsKey(name))
        {
            result = _pools[name].Spawn(path, name);
        }
        else
        {
            Pool pool = new Pool();
            result = pool.Spawn(path, name);
            _pools.Add(name, pool);
        }
        if (result == null)
        {
            Debuger.LogError("我是Null！");
        }
        return result;
    }

    /// <summary>
    /// 初始化对对象池(供物体池设置)
    /// </summary>
    /// <param name="path"></param>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public GameObject Spawn(string path, string name, Transform parent)
    {
        GameObject result = null;
        // Keyed by path + name, the same string Pool writes into Token.ID, e.g. "UI/" + "Coin"
        // gives "UI/Coin".
        if (_pools.ContainsKey(path + name))
        {
            result = _pools[path + name].Spawn(path, name);
        }
        else
        {
            Pool pool = new Pool();
            result = pool.Spawn(path, name);
            _pools.Add(path + name, pool);
        }
        if (result != null)
        {
            // Parent is set only on success; a failed load returns null with just a log.
            result.transform.SetParent(parent);
        }
        if (result == null)
        {
            Debuger.LogError("我是Null！");
        }
        return result;
    }
    //UnSpawn回收对象 => 返到原对象池中
    public void UnSpawn(GameObject go)
    {
        if (go != null)
        {
            // Throws if the object has no Token or if no pool is stored under its ID.
            _pools[go.GetComponent<Token>().ID].UnSpawn(go);
        }
    }

    /// <summary>
    /// 清空缓冲池
    /// </summary>
    public void Clear()
    {
        // Only empties each pool's spare list; the pools stay registered and the inactive objects
        // are not destroyed.
        foreach (Pool pool in _pools.Values)
        {
            pool.Clear();
        }
    }
}


/// <summary>
/// 令牌：接收字段对象
/// </summary>
public class Token : MonoBehaviour
{
    public string ID;

}
