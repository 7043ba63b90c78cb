/*
 * Converts between a count of seconds and an hour-minute-second triple, and reports the seconds
 * elapsed since local midnight. Results are kept in two static three-element arrays that are
 * reused on every call.
 */
using System;
using UnityEngine;
public class TimeTool
{
    //时.分.秒
    private static int[] timeArr = new int[3];
    //current当前
    private static int[] curTimeArr = new int[3];

    /// <summary>
    /// 秒转换成时间
    /// </summary>
    /// <param name="second"></param>
    public static int[] ParseToTime(int second)
    {
        int minute;
        int hour;
        int sec;

        // For example, 3725 s gives 62 minutes, so hour 1 and minute 2, and 3725 - 3720 = 5 s,
        // giving {1, 2, 5}.
        minute = second / 60;
        hour = minute / 60;
        minute = minute % 60;
        sec = second - (hour * 3600 + minute * 60);

        timeArr[0] = hour;
        timeArr[1] = minute;
        timeArr[2] = sec;

        // Returns the shared static array, so the next call overwrites values a caller may still
        // hold.
        return timeArr;
    }

    /// <summary>
    /// 时间转换成秒
    /// </summary>
    /// <param name="timeArr"></param>
    public static int ParseToSecond(int[] timeArr)
    {
        int second = 0;

        second += timeArr[0] * 60 * 60;
        second += timeArr[1] * 60;
        second += timeArr[2];

        return second;
    }

    /// <summary>
    /// 将今日换算成总秒数
    /// </summary>
    public static int ParseTotalSecond()
    {
        // Uses local time. For example, 13:05:10 gives 46800 + 300 + 10 = 47110.
        DateTime now = DateTime.Now;
        int hours = now.Hour;
        int minute = now.Minute;
        int sec = now.Second;

        curTimeArr[0] = hours;
        curTimeArr[1] = minute;
        curTimeArr[2] = sec;

        return ParseToSecond(curTimeArr);
    }
}
