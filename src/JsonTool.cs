/*
 * Exercises JsonUtility both ways: an empty AdvertJson is serialized, then the JsonTest text asset
 * in Resources is parsed into AdvertJson and its ID, name and description are logged. The nested
 * classes carry [Serializable] so that JsonUtility can fill the Data field.
 */
using System;
using UnityEngine;

/// <summary>
/// Json用法测试工具
/// </summary>
public class JsonTool
{
    private void Start()
    {
        AdvertJson advert = new AdvertJson();
        string json = JsonUtility.ToJson(advert);       //对象转为Json格式

        string jsonConfig = Resources.Load<TextAsset>("JsonTest").text;  //读取Json配置文件
        AdvertJson advertJson = JsonUtility.FromJson<AdvertJson>(jsonConfig);
        DebugTool.Debuger.LogError(advertJson.FucID + "--->");
        DebugTool.Debuger.LogError(advertJson.Data.Name + "--->");
        DebugTool.Debuger.LogError(advertJson.Data.Dec + "--->");
    }

    [Serializable]
    public class AdvertJson
    {
        public int FucID;
        public AdvertData Data;
    }

    [Serializable]
    public class AdvertData
    {
        public int ID;
        public string Name;
        public string Dec;
        public bool HaveAdvert;
        public bool AdvertOver;
    }
}
