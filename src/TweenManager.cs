/*
 * Tracks registered tweens and a logical time scale that other code reads, such as Aim's lead-in
 * and Frie's countdown. SetTimeScale pauses every registered tween when the scale is anything but
 * 1 and plays them again at exactly 1. With isReal it also applies the scale to Unity's
 * Time.timeScale; otherwise Unity time is forced to 1 and only the logical scale changes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TweenManager : IManager
{
    List<Tween> tweenList = new List<Tween>();

    private float timeScale = 1;

    public TweenManager()
    {
    }

    public void AddTween(Tween tween)
    {
        // Adding the same tween twice has no effect.
        if (!tweenList.Contains(tween))
        {
            tweenList.Add(tween);
        }
    }

    public void RemoveTween(Tween tween)
    {
        if (tweenList.Contains(tween))
        {
            tweenList.Remove(tween);
        }
    }

    public void ClearTweenList()
    {
        tweenList.Clear();
    }

    public float TimeScale
    {
        get
        {
            return timeScale;
        }
    }

    public void SetTimeScale(float scale,bool isReal=false)
    {
        if (isReal)
        {
            Time.timeScale = scale;
        }
        else
        {
            // Non-real changes keep Unity at normal speed; only the TimeScale property reports the
            // new value.
            Time.timeScale = 1f;
        }
        
        timeScale = scale;
        // True for any value other than exactly 1, e.g. 1.32 pauses and 1 resumes.
        if (scale<1||scale>1)
        {
            foreach (var item in tweenList)
            {
                // Null entries are skipped instead of being removed.
                if (item != null)
                {
                    item.Pause();
                }
            }
        }
        else
        {
            foreach (var item in tweenList)
            {
                if (item != null)
                {
                    item.Play();
                }

            }
        }

    }
    public override void OnInit()
    {
    }

    public override void OnUpdate()
    {
    }

    public override void OnRelease()
    {
    }
}
