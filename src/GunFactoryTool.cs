/*
 * Assembles a gun from pooled prefabs. CreateGun takes the gun body by ID from the object pool,
 * resets it under the given parent and empties its three part slots, then calls CreatePart once
 * for each slot with the requested level. CreatePart builds the pool path from the gun ID and the
 * part type, so each gun has its own folder of part prefabs.
 */
using UnityEngine;

public class GunFactoryTool
{
    /// <summary>
    ///创建出一把枪械，由各部件组成
    /// </summary>
    /// <param name="gunId">枪械的ID</param>
    /// <param name="parent">父物体</param>
    /// <param name="clipLevel">弹夹的等级</param>
    /// <param name="stockLevel">枪托的等级</param>
    /// <param name="sightLevel">瞄具的等级</param>
    public static GameObject CreateGun(int gunId, Transform parent,
        int clipLevel, int stockLevel, int sightLevel)
    {
        GameObject gun = ObjPool.Instance.Spawn("Prefabs/Gun/", "Gun" + gunId.ToString(), parent);//通过对象池取出

        // The parent is set again and the local position, rotation and scale are reset, so a
        // reused pooled instance sits exactly at the parent's origin.
        gun.transform.SetParent(parent);
        gun.transform.localPosition = Vector3.zero;
        gun.transform.localRotation = Quaternion.Euler(0, 0, 0);
        gun.transform.localScale = Vector3.one;
        //初始化：把现有的槽位里的部件个数都清空
        Transform clipPos = gun.transform.Find("ClipPos");//槽位拿出来
        // Unity's Destroy takes effect at the end of the frame, so the children stay in place
        // while this loop indexes them and every old part is removed.
        for (int i = 0; i < clipPos.childCount; i++)
        {
            GameObject.Destroy(clipPos.GetChild(i).gameObject);
        }

        Transform stockPos = gun.transform.Find("StockPos");
        for (int i = 0; i < stockPos.childCount; i++)
        {
            GameObject.Destroy(stockPos.GetChild(i).gameObject);
        }

        Transform sightPos = gun.transform.Find("SightPos");
        for (int i = 0; i < sightPos.childCount; i++)
        {
            GameObject.Destroy(sightPos.GetChild(i).gameObject);
        }

        //创建弹夹的部分
        CreatePart(gunId, PartType.Clip, clipLevel, clipPos);
        //创建枪托的部分
        CreatePart(gunId, PartType.Stock, stockLevel, stockPos);
        //创建瞄具的部分
        CreatePart(gunId, PartType.Sight, sightLevel, sightPos);

        return gun;
    }
    
    //根据ID和部件类型和等级，在指定父物体父亲下创建部件类型
    public static GameObject CreatePart(int gunId, PartType partType,int Level, Transform parent)
    {
        // For gun 1001, part Clip and level 2, the folder is Prefabs/Parts/Part1001/Clip/ and the
        // prefab name is Clip2.
        GameObject part = ObjPool.Instance.Spawn("Prefabs/Parts/Part" + gunId + "/" + partType + "/", partType + Level.ToString());//通过对象池取出

        if (part == null)
        {
            DebugTool.Debuger.LogError("我是Null!" + partType);
        }
        part.transform.SetParent(parent);
        part.transform.localPosition = Vector3.zero;
        part.transform.localRotation = Quaternion.Euler(0, 0, 0);
        part.transform.localScale = Vector3.one;

        part.gameObject.SetActive(true);
        return part;
    }
}
