/*
 * Panel whose lifecycle overrides are all empty and do not call the base ones, so only the base
 * Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

/// <summary>
/// 场景面板
/// </summary>
public class ShowPanel : BasePanel
{

    protected override void Awake()
    {
        base.Awake();
    }

    public override void OnEnter()
    {
    }

    public override void OnPause()
    {
    }

    public override void OnResume()
    {
    }

    public override void OnExit()
    {
    }
}
