/*
 * Animal tagged Deer, so Anim skips the looping sway on its Model.
 */
using DebugTool;
using UnityEngine;

public class Deer : Animal
{
    protected override void Awake()
    {
        mEnemyType = EnemyType.Deer;
    }

}
