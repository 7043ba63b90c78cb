/*
 * Stationary enemy: base OnInit places it at the enemy spawn point with the hostage rotation and
 * no clone offset.
 */
using UnityEngine;

public class Hostage : IEnemy
{
    private void Awake()
    {
        mEnemyType = EnemyType.Hostage;
    }

    public override void OnInit()
    {
        base.OnInit();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

    }

    public override void OnRelease()
    {
        base.OnRelease();
    }
}
