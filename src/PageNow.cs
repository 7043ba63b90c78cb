/// <summary>
/// 当前页
/// </summary>
public class PageNow : UnityInstanceBase<PageNow>
{
    /// <summary>
    /// Adds no members beyond what UnityInstanceBase provides.
    /// </summary>
    public PageNow()
    {
    }
}
