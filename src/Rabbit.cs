/*
 * Sets the Rabbit enemy type on Awake, overriding Animal's Awake.
 */
using UnityEngine;

//兔子组件
public class Rabbit : Animal
{

    protected override void Awake()
    {
        mEnemyType = EnemyType.Rabbit;
    }
}
