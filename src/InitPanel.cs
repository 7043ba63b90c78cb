/*
 * Adds nothing to BasePanel: its empty OnEnter skips the base enter step, while pause, resume and
 * exit pass straight to the base.
 */
using DG.Tweening;
using UnityEngine;

public class InitPanel : BasePanel
{
    protected override void Awake()
    {
        base.Awake();

    }

    public override void OnEnter()
    {

    }
    void Start()
    {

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
}
