/*
 * Holds the spare instances for one prefab. Spawn reuses the first spare, or loads and
 * instantiates the prefab and tags it with a Token. UnSpawn parks the object far away, deactivates
 * it and adds it back to the spares.
 */
using System.Collections.Generic;
using UnityEngine;
using DebugTool;
public class Pool
{
    private List<GameObject> _availables = new List<GameObject>();

    /// <summary>
    /// 从对象池中获得对象资源
    /// </summary>
    /// <param name="path"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject Spawn(string path, string name)
    {
        GameObject result = null;
        if (_availables.Count <= 0)
        {
            // path and name are joined with nothing between them, so path must end with its
            // separator, e.g. "Prefabs/" + "Bullet".
            GameObject obj = Resources.Load(path + name) as GameObject;
            if (obj == null)
            {
                Debuger.LogError("要克隆的物体为空！路径为:" + path + "***" + name);
                return null;
            }
            result = GameObject.Instantiate(obj);
            // The Token lets ObjPool.UnSpawn route the object back to its pool.
            result.AddComponent<Token>().ID = path + name;
            result.name = name;
        }
        else
        {
            // Reused objects come back at the parking position, so callers must place them.
            result = _availables[0];
            result.SetActive(true);
            _availables.Remove(result);
        }
        return result;
    }

    /// <summary>
    /// 收回对象到缓冲池中
    /// </summary>
    /// <param name="go"></param>
    public void UnSpawn(GameObject go)
    {
        // Parked at (-100, -1000, -100) before being deactivated.
        go.transform.position = new Vector3(-100, -1000, -100);
        go.SetActive(false);

        _availables.Add(go);
    }

    /// <summary>
    /// 清空缓冲池
    /// </summary>
    public void Clear()
    {
        // Forgets the spares without destroying them; they stay in the scene, inactive.
        _availables.Clear();
    }
}
