/*
 * Tracks stamina (SNH) in sNHData. Spending starts a once-per-second timer that adds 2 every 120
 * seconds until the cap of 20. A new calendar day refills the count to the cap. On release the
 * local hour, minute and second are saved. The first timer tick afterwards credits 2 for each
 * whole 120 seconds since then within the same day, and shortens the countdown. hUnitSecond is the
 * shared countdown, and isUpdating marks the timer as running.
 */
using System;
using UnityEngine;

/// <summary>
/// 体力系统
/// </summary>
public class SNHSystem : ISystem
{
    private const int unitSecond = 120;

    public const int snhMax = 20;

    /// <summary>
    /// Seconds left until the next +2; it starts at 120.
    /// </summary>
    private int hUnitSecond;

    private bool isUpdating;
    private int[] useTimeArr = new int[3];

    public SNHSystem()
    {
        hUnitSecond = unitSecond;
    }

    public int HUnitSecond { get => hUnitSecond; set => hUnitSecond = value; }
    public bool IsUpdating { get => isUpdating; set => isUpdating = value; }

    public void Test()
    {
        Debug.Log("W now  " + DateTime.Now);
        Debug.Log("W utc  " + DateTime.UtcNow);
        Debug.Log("W year  " + DateTime.Now.Year);
        Debug.Log("W month   " + DateTime.Now.Month);
        Debug.Log("W day   " + DateTime.Now.Day);
        Debug.Log("W h    " + DateTime.Now.Hour);
        Debug.Log("W min   " + DateTime.Now.Minute);
        Debug.Log("W second   " + DateTime.Now.Second);
    }

    /// <summary>
    /// SubSNHCount has no lower clamp, so the count can go below zero. Only a call made while the
    /// timer is idle registers UpdateSNHTime; later calls just spend.
    /// </summary>
    public void UseSNHAction(int count = 2)
    {
        SubSNHCount(count);
        if (isUpdating == false)
        {
            isUpdating = true;
            if (hUnitSecond <= 0)
            {
                hUnitSecond = unitSecond;
            }
            // Repeating 1-second callback, removed in UpdateSNHTime once the cap is reached.
            TimerTool.Instance.Invoke(1f, UpdateSNHTime, true);
        }
    }

    private bool isCheck;

    //减去系统运行时间
    private void CheckSecondCount()
    {
        if (isCheck)
        {
            return;
        }
        // Set before the null check, so when no time was saved the timer still counts as running,
        // isCheck stays false, and this runs again on the next tick.
        isUpdating = true;
        int[] timeArr = sNHData.GetUseTimeArr();
        if (timeArr == null)
        { return; }

        DateTime now = DateTime.Now;
        int hour = now.Hour;
        int minute = now.Minute;
        int second = now.Second;

        int elapsedTicks = 0;
        // Compares clock minutes within one day only. For example, saved 10:15 and now 10:20 gives
        // 5 minutes, which is 300/120 = 2 ticks, or +4. An earlier clock time, as after midnight,
        // gives 0.
        int elapsedMinute = (hour * 60 + minute) - (timeArr[0] * 60 + timeArr[1]);
        if (elapsedMinute > 0)
        {
            elapsedTicks = elapsedMinute * 60 / unitSecond;
        }

        // Each whole 120-second tick while away gives 2, as a tick does while the game runs.
        AddSNHCount(elapsedTicks * 2);
        // Removes the current second from the countdown, e.g. second 45 leaves 75. It may reach 0
        // or below, and the next tick then treats the countdown as due.
        hUnitSecond -= second;
        isCheck = true;
    }

    public void UpdateSNHTime()
    {
        CheckSecondCount();
        if (isUpdating == false)
        { return; }
        hUnitSecond--;
        // When due: add 2 and refresh the main panel, then either stop the timer at the cap or
        // restart the 120-second countdown.
        if (hUnitSecond <= 0)
        {
            AddSNHCount(2);
            //添加体力之后刷新界面
            MainPanel p 
                = uiMng.GetPanel<MainPanel>(PanelType.MainPanel);
            if (p != null)
            {
                p.Refresh();
            }
            //如果到达上限,就关闭恢复体力计时器
            int count = userData.GetUserSNH();
            if (count >= snhMax)
            {
                isUpdating = false;
                TimerTool.Instance.Remove(UpdateSNHTime);
            }
            else
            {
                hUnitSecond = unitSecond;
            }
        }
    }

    /// <summary>
    /// 检查体力刷新
    /// </summary>
    public void CheckRefresh()
    {
        // Refills to the cap once per calendar day, because AddSNHCount(20) clamps, and stores
        // today's date string so later calls the same day do nothing.
        bool isTo = IsToDay();
        if (isTo == false)
        {
            AddSNHCount(snhMax);
            PrefsTool.SetSNHTodayTime(DateTime.Now.Date.ToString());
            MainPanel p = uiMng.GetPanel<MainPanel>(PanelType.MainPanel);
            if (p != null)
            {
                p.Refresh();
            }
        }
        else
        {
            return;
        }
    }

    //检查是不是合乎时间
    private bool IsToDay()
    {
        // "None" means no date has been stored yet. Otherwise the stored DateTime.Date string is
        // compared with today's in the same format.
        string time = PrefsTool.GetSNHTodayTime();
        if (time == "None")
        {
            return false;
        }
        string toDate = DateTime.Now.Date.ToString();
        if (toDate != time)
        {
            return false;
        }
        return true;
    }

    //减去体力
    private void SubSNHCount(int count = 2)
    {
        int sNHCount = sNHData.GetSNHCount();
        int realCount = sNHCount - count;
        sNHData.SetSNHCount(realCount);
    }

    //添加体力
    public void AddSNHCount(int count = 1)
    {
        // Clamped to snhMax, e.g. 19 + 2 stores 20.
        int sNHCount = sNHData.GetSNHCount();
        int realCount = sNHCount + count;
        if (realCount > snhMax)
        {
            realCount = snhMax;
        }
        sNHData.SetSNHCount(realCount);
    }

    public override void OnInit()
    {
        base.OnInit();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void OnRelease()
    {
        base.OnRelease();
        // Saves the exit time so CheckSecondCount can credit the recovery that happened offline on
        // the next run.
        SaveSNHSystem();
    }

    //如果这段时间落下,从快速运行切换进程,那么计时器就会落下,暂停,程序就会早一步退出,快速保存
    private void SaveSNHSystem()
    {
        //记录退出时的时间
        DateTime now = DateTime.Now;
        int h = now.Hour;
        int m = now.Minute;
        int s = now.Second;
        // Only the hour, minute and second are kept, with no date, which is why the offline credit
        // works only within one day.
        useTimeArr[0] = h;
        useTimeArr[1] = m;
        useTimeArr[2] = s;
        sNHData.SetUseTimeArr(useTimeArr);
    }
}
