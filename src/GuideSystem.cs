/// <summary>
/// 引导系统
/// </summary>
public class GuideSystem : ISystem
{
    /// <summary>
    /// Page count of the current guide, re-read from the matching config list on every call.
    /// </summary>
    private int MAXCOUNT;

    private GuideType curType;

    /// <summary>
    /// 1-based page cursor for curType; advanced after each page is returned and reset to 1 when
    /// the guide type changes.
    /// </summary>
    private int pageIndex = 1;

    public GuideSystem()
    {
    }

    /// <summary>
    /// Returns the next page of the given guide on each call, or null once its pages run out.
    /// Asking for the same type again continues where it left off, while a different type restarts
    /// at page 1. For a 3-page guide, calls return pages 1, 2 and 3, then null. The cursor stays at
    /// 4, so later calls also return null. A type with no case leaves model null and MAXCOUNT
    /// unchanged.
    /// </summary>
    public GuideModel GetGuideModel(GuideType guideType)
    {
        GuideModel model = null;
        if (guideType != curType)
        {
            curType = guideType;
            pageIndex = 1;
        }
        switch (guideType)
        {
            case GuideType.Main0_0:
                model = guideData.GetGuide0_0Config(pageIndex);
                MAXCOUNT = guideData.GetGuide0_0Config().Count;
                break;

            case GuideType.Stage1_1:
                model = guideData.GetGuide1_1Config(pageIndex);
                MAXCOUNT = guideData.GetGuide1_1Config().Count;
                break;

            case GuideType.Stage1_9:
                model = guideData.GetGuide1_9Config(pageIndex);
                MAXCOUNT = guideData.GetGuide1_9Config().Count;
                break;

            case GuideType.Stage2_1:
                model = guideData.GetGuide2_1Config(pageIndex);
                MAXCOUNT = guideData.GetGuide2_1Config().Count;
                break;

            case GuideType.Stage2_9:
                model = guideData.GetGuide2_9Config(pageIndex);
                MAXCOUNT = guideData.GetGuide2_9Config().Count;
                break;

            case GuideType.Stage3_1:
                model = guideData.GetGuide3_1Config(pageIndex);
                MAXCOUNT = guideData.GetGuide3_1Config().Count;
                break;

            case GuideType.Stage3_9:
                model = guideData.GetGuide3_9Config(pageIndex);
                MAXCOUNT = guideData.GetGuide3_9Config().Count;
                break;

            case GuideType.Stage4_1:
                model = guideData.GetGuide4_1Config(pageIndex);
                MAXCOUNT = guideData.GetGuide4_1Config().Count;
                break;

            case GuideType.Stage4_9:
                model = guideData.GetGuide4_9Config(pageIndex);
                MAXCOUNT = guideData.GetGuide4_9Config().Count;
                break;

            case GuideType.Stage5_1:
                model = guideData.GetGuide5_1Config(pageIndex);
                MAXCOUNT = guideData.GetGuide5_1Config().Count;
                break;

            case GuideType.Stage5_9:
                model = guideData.GetGuide5_9Config(pageIndex);
                MAXCOUNT = guideData.GetGuide5_9Config().Count;
                break;

            case GuideType.Battle:
                model = guideData.GetGuideBattleConfig(pageIndex);
                MAXCOUNT = guideData.GetGuideBattleConfig().Count;
                break;
        }
        // Checked after the lookup, so the config getter has already been called with the
        // out-of-range index before null is returned.
        if (pageIndex > MAXCOUNT)
        {
            return null;
        }
        pageIndex++;
        return model;
    }

    public override void OnInit()
    {
    }

    public override void OnUpdate()
    {
    }

    public override void OnRelease()
    {
    }
}
