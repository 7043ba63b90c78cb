/*
 * Persists the SNH count, an updating flag and a three-part time value through PrefsTool. Both
 * count getter/setter pairs read and write the same stored value.
 */
using DG.Tweening;
using UnityEngine;
public class SNHData : IData
{
    public int GetSNHCount()
    {
        return PrefsTool.GetUserSNH();
    }
    public void SetSNHCount(int count)
    {
        PrefsTool.SetUserSNH(count);
    }
    public void SetUserSNH(int count)
    {
        PrefsTool.SetUserSNH(count);
    }
    public int GetUserSNH()
    {
        return PrefsTool.GetUserSNH();
    }
    public bool GetIsUpdating()
    {
        // bool.Parse accepts only "True" or "False" (case-insensitive), which is what
        // SetIsUpdating writes via ToString.
        return bool.Parse(PrefsTool.GetIsUpdating());
    }
    public void SetIsUpdating(bool isUpdating)
    {
        PrefsTool.SetIsUpdating(isUpdating.ToString());
    }
    public void SetUseTimeArr(int[] timeArr)
    {
        // Needs at least three elements; {1, 2, 3} is stored as "1-2-3".
        PrefsTool.SetUseTimeArr(timeArr[0] + "-" + timeArr[1] + "-" + timeArr[2]);
    }
    public int[] GetUseTimeArr()
    {
        int[] timeArr = new int[3];
        string time = PrefsTool.GetUseTimeArr();
        // "None" marks that no value is stored and yields null; otherwise the three dash-separated
        // parts are parsed back.
        if (time != "None")
        {
            string[] arr = time.Split('-');
            timeArr[0] = int.Parse(arr[0]);
            timeArr[1] = int.Parse(arr[1]);
            timeArr[2] = int.Parse(arr[2]);
            return timeArr;
        }
        return null;
    }
    public void ClearUseTimeArr()
    {
        PrefsTool.ClearUseTimeArr();
    }
}
