/*
 * Animal tagged Fox, so config lookups and spawn placement use the Fox entries.
 */
using DebugTool;
using UnityEngine;

public class Fox : Animal
{
    protected override void Awake()
    {
        mEnemyType = EnemyType.Fox;
    }
}
