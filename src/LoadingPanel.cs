/*
 * Passes every lifecycle call to BasePanel unchanged, and its empty EnterAnim override replaces
 * the base version with nothing.
 */
using DG.Tweening;
using UnityEngine;

public class LoadingPanel : BasePanel
{
    protected override void Awake()
    {
        base.Awake();

    }

    public override void OnEnter()
    {
        base.OnEnter();
    }
    public override void OnPause()
    {
        base.OnPause();
    }
    public override void OnResume()
    {
        base.OnResume();
    }
    public override void OnExit()
    {
        base.OnExit();
    }

    public override void EnterAnim()
    {
    }
}
