/*
 * Turns an enemy's Model child about its Y axis at 90 degrees per second, one full turn every 4
 * seconds. The angle is set directly on each update and advances only while the tween manager's
 * time scale is exactly 1.
 */
using UnityEngine;

//双枪人顺时针旋转
public class Scarecrow : IEnemy
{


    private Transform model;
    float roteY = 0;
    AnimationCurve animCurve = new AnimationCurve();
    float roteAngle = 90;//旋转速度
    private float horStep = 5;//位移距离
    private float timer = 6;//移动周期

    private void Awake()
    {
        mEnemyType = EnemyType.Scarecrow;
    }

    public override void OnInit()
    {
        base.OnInit();
        model = transform.Find("Model");
        RoleModel roleConfig = roleData.GetRoleConfig(mEnemyType);
        horStep = roleConfig.HorStep;
        timer = Random.Range(roleConfig.HorTimeMin, roleConfig.HorTimeMax);
        DOAnim();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // Any time scale other than 1 pauses the turn outright instead of slowing it.
        if (tweenMng.TimeScale < 1 || tweenMng.TimeScale > 1)
        {
            return;
        }
        DOAnim();
    }

    public override void OnRelease()
    {
        base.OnRelease();
    }

    //动画
    private void DOAnim()
    {
        // roteY only increases, so the turn is always in one direction; for example, after 4.5
        // seconds it is 405, shown as 45.
        roteY += Time.deltaTime * roteAngle;
        model.localRotation = Quaternion.Euler(new Vector3(0, roteY, 0));
    }
}
