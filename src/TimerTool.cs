using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs delayed and repeating actions on Timer, ticked in FixedUpdate. It stays across scene loads,
/// so a timer started in one scene goes on in the next.
/// </summary>
public class TimerTool : UnityInstanceBase<TimerTool>
{
    private List<Timer> timers = new List<Timer>();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    public void Invoke(float delay, Action action, bool repeat = false)
    {
        timers.Add(new Timer(delay, action, repeat));
    }

    /// <summary>
    /// Drops every timer that runs this action.
    /// </summary>
    public void Remove(Action action)
    {
        timers.RemoveAll(timer => timer.Action == action);
    }

    private void FixedUpdate()
    {
        foreach (Timer timer in timers.ToArray())
        {
            // A timer removed by an earlier action in this pass does not run.
            if (!timers.Contains(timer))
            {
                continue;
            }
            try
            {
                timer.FixedUpdate(Time.fixedDeltaTime);
            }
            finally
            {
                // A one-shot timer is dropped once it ends.
                if (timer.End)
                {
                    timers.Remove(timer);
                }
            }
        }
    }
}
