/*
 * Accumulates fixed-step time and fires an action once waitTime is reached, either once or
 * repeatedly.
 */
using System;
using UnityEngine;

public class Timer
{
    private float waitTime;
    private float helpWaitTime;
    private bool repeat;
    private Action action;
    private bool end;

    public Timer(float waitTime, Action action, bool repeat)
    {
        this.waitTime = waitTime;
        this.action = action;
        this.repeat = repeat;
    }

    public Action Action { get => action; }
    public bool End { get => end; }

    public void FixedUpdate(float fdt)
    {
        helpWaitTime += fdt;
        if (helpWaitTime >= waitTime)
        {
            if (repeat)
            {
                // Subtracting waitTime keeps the overshoot. For example, waitTime 1 with steps of
                // 0.3 fires at 1.2 and carries about 0.2 forward. A single call fires at most
                // once.
                helpWaitTime -= waitTime;
                action();
            }
            else
            {
                // End turns true when a one-shot timer fires.
                end = true;
                action();
            }
        }
    }
}
