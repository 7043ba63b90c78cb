/*
 * Carries one raycast result; Refresh clears the flag, the collider and the target, but leaves
 * RaycastHit as it was.
 */
using UnityEngine;

public class HitData
{
    public bool isTarget;
    public Collider hitCollider;
    public int Target;
    public RaycastHit RaycastHit;
    public HitData()
    {
    }

    public void Refresh()
    {
        isTarget = false;
        hitCollider = null;
        Target = 0;
    }
}
