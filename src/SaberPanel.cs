/*
 * Panel with no behaviour of its own; its lifecycle overrides are empty and skip the base
 * versions.
 */
using UnityEngine;

public class SaberPanel : BasePanel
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
