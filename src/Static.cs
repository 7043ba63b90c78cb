/*
 * Marks an enemy as the Static type and adds no motion; each lifecycle call only defers to the
 * base class.
 */
using UnityEngine;

//静止敌方人员组件
public class Static : IEnemy
{

    private void Awake()
    {
        mEnemyType = EnemyType.Static;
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
