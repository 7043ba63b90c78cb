/*
 * Stateless wrapper that forwards the daily index and its timestamp to PrefsTool. The index is
 * written as an int but read back as a string.
 */
using UnityEngine;

public class DailyData : IData
{
    public DailyData()
    {
    }

    public string GetDailyIndex()
    {
       return PrefsTool.GetDailyIndex();
    }

    public void SetDailyIndex(int dailyIndex)
    {
        PrefsTool.SetDailyIndex(dailyIndex);
    }

    public void SetDailyIndexTime(string time)
    {
        PrefsTool.SetDailyIndexTime(time);
    }

    public string GetDailyIndexTime()
    {
        return PrefsTool.GetDailyIndexTime();
    }
}
