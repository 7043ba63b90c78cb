/*
 * Spins an enemy's Model child about its Z axis at 15 degrees per second by setting the rotation
 * directly each update, not through a tween. The spin advances only on updates where the tween
 * manager's time scale is exactly 1.
 */
using UnityEngine;

//旋转移动敌方人员组件
public class Rotate : IEnemy
{
    private Transform model;
    float roteZ = 0;
    AnimationCurve animCurve = new AnimationCurve();
    float roteAngle = 15;//旋转速度
    private float horStep = 5;//位移距离
    private float timer = 6;//移动周期


    private void Awake()
    {
        mEnemyType = EnemyType.Rotate;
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
        // Any time scale other than 1 freezes the spin rather than scaling it, so slow motion
        // stops it completely.
        if (tweenMng.TimeScale < 1 || tweenMng.TimeScale > 1)
        {
            return;
        }
        DOAnim();
    }

    //动画
    private void DOAnim()
    {
        // roteZ grows without bound; Euler accepts any angle, so 375 looks the same as 15.
        roteZ += Time.deltaTime * roteAngle;
        model.localRotation = Quaternion.Euler(new Vector3(0, 0, roteZ));
    }

    public override void OnRelease()
    {
        base.OnRelease();
    }
}
