using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// 广告的工具类
/// </summary>
public class AdvertTool
{
}
