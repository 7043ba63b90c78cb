/// <summary>
/// 关卡系统
/// </summary>
public class StageSystem : ISystem
{
    /// <summary>
    /// Holds no state; each lifecycle override only forwards to the ISystem base implementation.
    /// </summary>
    public StageSystem()
    {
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
